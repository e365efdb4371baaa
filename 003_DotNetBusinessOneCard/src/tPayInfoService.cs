/*
 * Serves the tPayInfo table to callers as a set of service methods. Each public method opens a
 * user-center connection, which it uses for audit entries and exception logs, and inside it opens
 * a business connection. On the business connection a tPayInfoManager, DbLogic or a sibling
 * manager does the actual read or write. Most methods are timed by
 * BaseBusinessLogic.StartDebug/EndDebug and write a LogUtil text line. Several multi-row writes
 * open a transaction on the business connection, commit after their loop and roll back in the
 * catch. The collection-upload Add overloads at the end store a bill, its payment ways, a pay
 * record, details, identity and print rows, and session stock claims in one transaction, using
 * version-checked conditional UPDATEs.
 */
using System;
using System.Data;
using DotNet.Utilities;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data.OleDb;
using DotNet.Business;
using System.ServiceModel;
using System.Reflection;

namespace DotNet.Business.OneCard
{
	/// <summary>
    /// tPayInfo
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tPayInfoService: MarshalByRefObject, ItPayInfoService, ItPayInfoServiceAuto
	{
        #region    方法

        #region  get

        #region  GetDataTable

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <returns>数据表，若为 null 则表示异常</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes at the end. EndDebug only runs
            // when the call succeeds, because every catch below rethrows before control reaches
            // it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The log line expands the array with string.Join, e.g. fieldName "Code" with values
            // {"A","B"} logs "Code in (A,B)". A null values array makes string.Join throw, and a
            // null userInfo fails on RealName; either happens before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Created up front with the entity's table name. The manager's result replaces it on
            // success, so this empty table is never what a successful call returns.
            DataTable dt = new DataTable(tPayInfoEntity.TableName);
            // The user-center helper is opened first and stays open for the whole call. The audit
            // entry and every exception log go through it, including failures that happen on the
            // business connection.
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be opened before BaseLogManager and BaseExceptionManager use it. If
                    // this Open throws, the outer catch logs through a helper whose connection
                    // never opened.
                    dbHelperUC.Open(UserCenterDbConnection);

                    // The audit row is written before the query runs, so a read is recorded even
                    // if the business query fails afterwards.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // The business helper is nested inside the user-center one, so both
                    // connections are open together. The inner finally closes the business
                    // connection before the outer finally closes the user-center one.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Every manager created below shares this one opened business
                            // connection. The manager does not open its own connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Each call builds a fresh manager bound to the current helper and
                            // user. No manager instance is kept between calls.
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // Asks the manager for rows whose fieldName column is one of values,
                            // ordered by the entity's sort-code field. This overload has no
                            // caller-chosen sort.
                            dt = tPayInfoManager.GetDataTable(fieldName, values, tPayInfoEntity.FieldSortCode);
                            // The table name is set again after the manager returns. Callers
                            // therefore always receive a table named tPayInfoEntity.TableName,
                            // whatever name the manager's table carried.
                            dt.TableName = tPayInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure through the user-center helper, then rethrows. The
                            // outer catch receives the same exception and logs it again before
                            // rethrowing it to the caller.
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on both success and failure, so the business connection is
                            // closed before control leaves the using block that disposes the
                            // helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches both failures from the user-center side (opening, auditing) and the
                    // exception rethrown by the inner catch.
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last, after the business connection has
                    // already been closed.
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <returns>数据表，若为 null 则表示异常</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Logs the raw select list, where clause and sort exactly as the caller passed them,
            // before the sort default is applied below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code field. Calling
            // GetDataTable(userInfo) with every optional argument left out therefore sends null
            // selectField and whereSql but a real sort to the manager.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPayInfoEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tPayInfoEntity.TableName);
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);

                    // The audit label distinguishes this overload from the others.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // selectField and whereSql reach the manager unchanged. Only sort has
                            // been replaced, and only when it was empty.
                            dt = tPayInfoManager.GetDataTable(selectField, whereSql, sort);
                            // The table is renamed here, as in the first overload.
                            dt.TableName = tPayInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <returns>数据表，若为 null 则表示异常</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString only formats the key/value list for the log text. The
            // list itself reaches the manager untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same sort default as the where-string overload: an empty sort becomes the sort-code
            // field.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPayInfoEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tPayInfoEntity.TableName);
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // The manager overload takes selectField before the parameter list,
                            // which is the reverse of this method's own parameter order. Swapping
                            // them here would pass the list where a column string is expected.
                            dt = tPayInfoManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tPayInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region  分页取数据

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="recordCount">返回的记录总数</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Unlike the non-paged overloads, sort is used exactly as given; an empty sort is not
            // replaced by the sort-code field.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dt = new DataTable(tPayInfoEntity.TableName);

            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Paging follows the same two-connection layout: the user-center connection is
                    // used for auditing and the business connection for the query.
                    dbHelperUC.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // Paging goes through the generic DbLogic helper rather than
                            // tPayInfoManager. It receives the table name and the Id field
                            // explicitly, together with sort, page index, page size, select list,
                            // where clause and group. recordCount is filled by this call with the
                            // total number of matching rows, not the number of rows on the page.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tPayInfoEntity.TableName, tPayInfoEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // DbLogic's table is renamed too, so paged and non-paged results share
                            // one table name.
                            dt.TableName = tPayInfoEntity.TableName;
                        }                     
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // recordCount, as an out parameter, has to be assigned on every normal return. The
            // DbLogic call is the only place that assigns it, and every failure path rethrows
            // instead of returning.
            return dt;
        }

        #endregion

        #region GetEntity

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">实体代码</param>
        /// <returns>实体</returns>
        public tPayInfoEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The id is logged as text; the lookup itself happens only after both connections are
            // open.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Starts as null. The manager's result for the id is returned exactly as it comes
            // back, so the manager decides what an unknown id yields.
            tPayInfoEntity entity = null;

            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // Loads the record by its Id through the manager, on the business
                            // connection.
                            entity = tPayInfoManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 获取实体表
        /// </summary>
        /// <returns></returns>
        public tPayInfoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The log names GetEntityByCode, while the audit entry below uses its own label for
            // the same lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tPayInfoEntity entity = null;

            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // Loads by the Code column. Which record is returned when several
                            // share a code is up to the manager.
                            entity = tPayInfoManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        #endregion
        
        #region GetIdByCode

        /// <summary>
        /// 根据 Code 获取 Id
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value. The return compiles because the only path that reaches it
            // assigns result inside the inner try, and every failing path rethrows.
            string result;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    // The audit label is fixed text and is the same for every code looked up.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // Filters on the Code column and reads back the Id column. For
                            // example, code "P01" yields the Id of the row whose Code is "P01".
                            // GetProperty returns a single string, so only one row's Id comes back
                            // even if several rows match.
                            result = tPayInfoManager.GetProperty(new KeyValuePair<string, object>(tPayInfoEntity.FieldCode, code), tPayInfoEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region GetNameByCode

        /// <summary>
        /// 根据 Code 获取 Name
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Same pattern as GetIdByCode, but the value read back is the Name column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string result;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // Filters on Code and reads FieldName. Only the filter column and the
                            // target column differ from GetIdByCode.
                            result = tPayInfoManager.GetProperty(new KeyValuePair<string, object>(tPayInfoEntity.FieldCode, code), tPayInfoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
       
        #region GetNameById

        /// <summary>
        /// 根据 Id 获取 Name
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Note the parameter is named Id with a capital I; it is the value matched against the
            // Id column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string result;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // Filters on the Id column and reads FieldName. It is the counterpart
                            // of GetNameByCode, keyed by Id.
                            result = tPayInfoManager.GetProperty(new KeyValuePair<string, object>(tPayInfoEntity.FieldId, Id), tPayInfoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
        
        #region  GetProperty

        /// <summary>
        /// 获取单一属性
        /// </summary>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // targetField is logged as given. Any column name the caller supplies is read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // The filter is fixed to the Id column, and the caller chooses which
                            // column to read. For example, (id "5", targetField "Name") reads Name
                            // from the row with Id 5.
                            result = tPayInfoManager.GetProperty(new KeyValuePair<string, object>(tPayInfoEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 获取单一属性
        /// </summary>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null, so
            // a null-valued condition fails here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // Passes the caller's single key/value condition straight through to
                            // the manager.
                            result = tPayInfoManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 获取单一属性
        /// </summary>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // A list condition is only formatted here for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // The list of pairs forms the condition; the manager combines them
                            // into one filter and returns a single value of targetField.
                            result = tPayInfoManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region  SetProperty

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <returns>响应结果</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The id and the formatted parameter list are logged before any work is done.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, the update overloads do not audit at the start.
                    // Their audit entry is written after the write so that it can carry the change
                    // description.
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // GetUpdateLog is called before SetProperty on the same connection.
                            // Anything it reads from the row therefore sees the values as they
                            // were before this update.
                            string log = tPayInfoManager.GetUpdateLog(id, parameters);
                            // Returns the manager's affected-row count. No transaction is opened,
                            // so this single update is not grouped with anything else.
                            result = tPayInfoManager.SetProperty(id, parameters);

                            // Written only after the update returns. If the update throws, there
                            // is no audit entry for it, only the exception logs.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <returns>属性</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // whereParameter and parameters are formatted separately so the log shows the
            // condition and the new values apart.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // Resolves a single Id from the where pair first, then updates only
                            // that Id. Rows that also match whereParameter but are not the one
                            // GetProperty returned are left unchanged.
                            string id = tPayInfoManager.GetProperty(whereParameter, tPayInfoEntity.FieldId);
                            // The change description is built for the resolved Id before the
                            // write, as in SetProperty01.
                            string log = tPayInfoManager.GetUpdateLog(id, parameters);
                            // The value returned is the count reported for the one resolved Id.
                            result = tPayInfoManager.SetProperty(id, parameters);

                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <returns>属性</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // GetProperties returns every matching Id, and each row is updated and
                            // audited on its own. result adds the per-row counts, so three
                            // matching Ids that each update one row give 3.
                            string[] ids = tPayInfoManager.GetProperties(whereParameters, tPayInfoEntity.FieldId);
                            // There is no transaction here. If an update fails partway, rows
                            // updated earlier in this loop keep their new values while the
                            // exception propagates.
                            foreach( string id in ids)
                            {
                                string log = tPayInfoManager.GetUpdateLog(id, parameters);
                                result += tPayInfoManager.SetProperty(id, parameters);

                                // One audit entry per row, each carrying that row's change
                                // description.
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <returns>属性</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // string.Join over Object[] calls ToString on each element for the log text. A null
            // values array throws here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",",values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction covers the Id lookup and every per-row update, so
                            // either all matched rows receive the new value or, on exception, none
                            // do. Audit rows go over the user-center connection, which is outside
                            // this transaction.
                            dbHelper.BeginTransaction();
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // name is a column and values its accepted values. For example, name
                            // "Code" with {"A","B"} returns the Ids of the rows whose Code is A or
                            // B.
                            string[] ids = tPayInfoManager.GetProperties(name, values, tPayInfoEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This overload changes one column, so the change description and
                                // the update both use the single-pair manager methods.
                                string log = tPayInfoManager.GetUpdateLog(id, parameter);
                                // result adds up the affected rows across all resolved Ids.
                                result += tPayInfoManager.SetProperty(id, parameter);

                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Committed after the loop, so a failure on any row undoes every
                            // earlier row of this call.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the business work before logging. Audit entries already
                            // written for earlier rows stay in the user-center database.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <returns>属性</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Same log format as SetProperty04, but the update part lists several column/value
            // pairs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",",values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // As in SetProperty04, the transaction spans the Id resolution and all
                            // per-row updates.
                            dbHelper.BeginTransaction();

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // 根据编号置状态时，通过编号取 id；根据 ID 置状态时则直接取 values[i]
                            string[] ids = null;
                            // Compared through ToLower, so "Id", "ID" and "id" all take the direct
                            // path. Any other column name is resolved to Ids through the database
                            // first.
                            if (name.ToLower() != "id")
                            {
                                // Non-Id columns are translated into Ids with the same
                                // GetProperties lookup SetProperty04 uses.
                                ids = tPayInfoManager.GetProperties(name, values, tPayInfoEntity.FieldId);
                            }
                            else
                            {
                                // With the Id column named, the values are turned into their
                                // string forms without a database lookup. For example, {5, "7"}
                                // becomes {"5","7"}. Null elements stay null and are still passed
                                // to GetUpdateLog and SetProperty.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }

                            // Each id is updated in order inside the transaction. An empty values
                            // array gives no iterations, commits an empty transaction and returns
                            // 0.
                            foreach (string id in ids)
                            {
                                string log = tPayInfoManager.GetUpdateLog(id, parameters);
                                // Every column in parameters is set on this id; result sums the
                                // counts across ids.
                                result += tPayInfoManager.SetProperty(id, parameters);

                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commits only after every id has been processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure inside the loop, including one in the Id lookup, undoes
                            // all the updates of this call.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量对应更新
        /// </summary>
        /// <returns>属性</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Both arrays are joined into the log text, so a null ids or updateValues array throws
            // here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接
                    // A start marker is audited before any work begins, and per-row entries follow
                    // inside the loop. A failure after this point leaves the start marker without
                    // matching row entries.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // ids and updateValues are paired by position, so their lengths must
                            // be equal. For example, ids {"1","2"} with values {"A"} is refused
                            // here, before any update and before the transaction starts.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch is reported as an ordinary Exception. It is logged
                                // here and then passes through the inner and outer catch blocks on
                                // its way to the caller.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                                throw ex;
                            }

                            // The transaction only starts once the arrays are known to match in
                            // length.
                            dbHelper.BeginTransaction();

                            // i walks alongside the foreach so that ids[n] is paired with
                            // updateValues[n]. For example, ids {"1","2"}, updateField "Status",
                            // values {"A","B"} sets Status=A on id 1 and Status=B on id 2.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each row gets a change description for its own new value, built
                                // before that row's update.
                                string log = tPayInfoManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Uses the single-pair SetProperty overload; result totals the
                                // affected rows.
                                result += tPayInfoManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                // Advanced at the end of each pass, so it always equals the index
                                // of the id just handled.
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量对应更新
        /// </summary>
        /// <returns>属性</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Logged before any check. This method has no length comparison between codes and
            // updateValues.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // updateValues is indexed by the loop position with no length check. A
                            // shorter updateValues array throws IndexOutOfRangeException partway
                            // through, which sends control to the catch and rolls back the earlier
                            // updates.
                            dbHelper.BeginTransaction();

                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by Code through the manager's where-pair SetProperty.
                                // Ids are not resolved and no change description is built.
                                result += tPayInfoManager.SetProperty(new KeyValuePair<string, object>(tPayInfoEntity.FieldCode, code) , new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // Because no change description exists, the audit text records the
                                // code, the field and the new value directly.
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code("+code+")，字段（"+updateField+"）：" + updateValues[i]);
                                i++;
                            }
                            // All code-based updates are committed together after the loop.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region  GetProperties

        /// <summary>
        /// 获取单一属性
        /// </summary>
        /// <returns>属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The accepted values are joined into the log text, so a null values array throws
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            
            string[] result;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // Returns the targetField values of the rows whose fieldName is in
                            // values. Order and duplicates are whatever the manager returns.
                            result = tPayInfoManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取单一属性
        /// </summary>
        /// <returns>属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The where list is formatted only for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
          

            string[] result;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // Every pair in whereParameters narrows the rows, and the method
                            // returns their targetField values as an array.
                            result = tPayInfoManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #endregion

        #region  add

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>新增记录 Id</returns>
        public string Add(BaseUserInfo userInfo, tPayInfoEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // result starts empty and is replaced by the new Id on success.
            string result = string.Empty;
            // statusCode is assigned up front. statusMessage is assigned only on the success path,
            // which is enough for C#'s out rule because every other path throws.
            statusCode = string.Empty;

            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // AddEntity returns the new record's Id as a string. That string is
                            // both the return value and part of the audit text.
                            result = tPayInfoManager.AddEntity(entity);
                            // The status code is the text form of the OKAdd enum member.
                            // GetStateMessage maps it to the message handed back to the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tPayInfoManager.GetStateMessage(statusCode);
                            // Audited after the insert so that the entry can include the new Id. A
                            // failed insert leaves only the exception log.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");                        
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region update

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tPayInfoEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            // As in Add, statusCode starts empty and statusMessage is assigned only on success.
            statusCode = string.Empty;
            // Receives the manager's change description, which is built before UpdateEntity runs.
            string strChangeInfo = string.Empty;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            
                            // Must run before UpdateEntity so that the description is produced
                            // from the state before the write.
                            strChangeInfo = tPayInfoManager.GetUpdateLog(entity);
                            // result is the count UpdateEntity reports. There is no transaction
                            // because this is a single update.
                            result=tPayInfoManager.UpdateEntity(entity);
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tPayInfoManager.GetStateMessage(statusCode);
							// The audit line combines the entity Id with the change description
							// and is written only after the update succeeded.
							BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strChangeInfo);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
			}
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

        #endregion

        #region  delete

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The delete methods only mark rows through the manager's SetDeleted; none of them
            // issues a DELETE statement itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    // The audit entry is written before the flag is set, so it exists even if the
                    // update fails afterwards.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // Marks the row with this Id, passing false as the second argument,
                            // the same value the list and array overloads pass.
                            result = tPayInfoManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws on a null value, both here and in the audit text
            // below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    // Audited up front with the condition text, before the business connection is
                    // opened.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // This manager overload takes only the condition pair and no extra
                            // flag, unlike the Id and list forms.
                            result = tPayInfoManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    // The whole parameter list is recorded in the audit text before the update.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // Every pair in the list narrows which rows are marked; false is
                            // passed as in SetDeleted01.
                            result = tPayInfoManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据code置删除状态
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // This method audits after the work, unlike the other SetDeleted overloads.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // Builds a Code condition and reuses the pair overload of the
                            // manager's SetDeleted, with no transaction.
                            result = tPayInfoManager.SetDeleted(new KeyValuePair<string, object>(tPayInfoEntity.FieldCode, code));

                            // Written only once the update has returned without error, so a failed
                            // delete leaves no audit entry here.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
        
        #region  batch

        /// <summary>
        /// 批量新增实体表
        /// </summary>
        /// <returns>影响行数</returns>
        public string BatchAdd(BaseUserInfo userInfo, tPayInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // Holds the Id of the most recent insert. Each pass overwrites it, so the method
            // returns only the last entity's Id.
            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction covers every insert, so one failing entity undoes
                            // all inserts from this call. Audit rows already written over the
                            // user-center connection are not part of it.
                            dbHelper.BeginTransaction();
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // An empty array skips the loop, commits an empty transaction and
                            // still reports OKAdd with an empty result.
                            foreach (tPayInfoEntity entity in entities)
                            {
                                result = tPayInfoManager.AddEntity(entity);

                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）"); 
                            }
                            // The status is set once, after all inserts have succeeded and before
                            // the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tPayInfoManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tPayInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int result = 0;
            // As in Update, statusMessage is set only after every entity has been written.
            statusCode = string.Empty;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // result sums the UpdateEntity counts across all entities. For
                            // example, three entities that each update one row return 3.
                            foreach (tPayInfoEntity entity in entities)
                            {
                                // Each entity's change description is built just before its own
                                // update, so entities processed earlier in the loop are already
                                // updated by then.
                                string changeInfo = tPayInfoManager.GetUpdateLog(entity);
                                result += tPayInfoManager.UpdateEntity(entity);

                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id  + "，" + changeInfo);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tPayInfoManager.GetStateMessage(statusCode);
						    // Commits all entity updates at once.
						    dbHelper.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
						    dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
			}
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",",ids));

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    // The full id list goes into the audit text before any update, so it is
                    // recorded even if marking fails.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // The whole id array is handed to the manager in one call, and the
                            // transaction wraps that single call.
                            dbHelper.BeginTransaction();
                            result = tPayInfoManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据多编号批量设置删除状态
        /// </summary>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
            // Declared outside the using blocks, although the only code that reads it is the audit
            // call inside the try.
            string[] ids = null;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection); //多个库开启连接

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // Codes are translated into Ids before the transaction starts. The
                            // array overload then marks those Ids.
                            ids = tPayInfoManager.GetProperties(tPayInfoEntity.FieldCode, codes, tPayInfoEntity.FieldId);

                            dbHelper.BeginTransaction();
                            result = tPayInfoManager.SetDeleted(ids, false);
                            // Committed before the audit entry is written, so the entry exists
                            // only for a delete that has been committed.
                            dbHelper.CommitTransaction();

                            // The audit lists the resolved Ids rather than the codes the caller
                            // passed.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
 
            return result;
        }

        #endregion

        #region 执行ＳＱＬ

        /// <summary>
        /// 根据ＳＱＬ结果集取ＤａｔａＴａｂｌｅ结果集
        /// </summary>
        public DataTable GetDataTableBySql(BaseUserInfo userInfo, string sSQL)
        {
            // Unlike the other methods, this one writes no LogUtil line and no audit entry. Only
            // the timing and the exception log remain.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());        
            DataTable dt = null;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);

                    // The manager is built on the user-center helper, so sSQL runs against the
                    // user-center database. No business connection is opened in this method.
                    tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelperUC, userInfo);
                    // The SQL text is handed to the manager unchanged, and its result table is
                    // returned as is.
                    dt = tPayInfoManager.GetDataTableBySql(sSQL);
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion
        #endregion

        #region 人工收款 add 线下线上提交为一个事务

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>新增记录 Id</returns>
        public string Add(BaseUserInfo userInfo, tPayInfoEntity entity, ticketpaywayEntity ticketpaywayEntity, out string statusCode, out string statusMessage)
        {
            // This overload skips StartDebug/EndDebug, the LogUtil line and all audit and
            // exception logging. The user-center connection is opened but nothing uses it.
            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened to keep the same two-connection shape as the other methods, although
                    // only the business connection does work here.
                    dbHelperUC.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            //开启事务
                            dbHelper.BeginTransaction();

                            // The payment-way row is inserted first because its new Id becomes the
                            // pay record's Payid. Both inserts share the transaction opened just
                            // above.
                            ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(dbHelper, userInfo);
                            string ticketpaywayId = ticketpaywayManager.AddEntity(ticketpaywayEntity);

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);

                            // Convert.ToInt32 parses the returned Id string, e.g. "42" becomes 42.
                            // A non-numeric Id throws FormatException and rolls back the
                            // payment-way insert as well.
                            entity.Payid = Convert.ToInt32(ticketpaywayId);
                            // The pay record is inserted last, already carrying the link to its
                            // payment way.
                            result = tPayInfoManager.AddEntity(entity);

                            // Both inserts become visible together here. The status is computed
                            // only after the commit.
                            dbHelper.CommitTransaction();

                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tPayInfoManager.GetStateMessage(statusCode);
                            
                        }
                        catch (Exception ex)
                        {
                            //回滚事务
                            dbHelper.RollbackTransaction();
                            // The exception is rethrown without logging, and the outer catch
                            // rethrows it unchanged.
                            throw ex;
                        }
                        finally
                        {
                            // Rolls back only if a transaction is still open when the block exits.
                            // Once the commit or the catch's rollback has ended it, this does
                            // nothing.
                            if (dbHelper.InTransaction) dbHelper.RollbackTransaction();
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {

                    dbHelperUC.Close();
                }
            }
            return result;
        }

        #endregion

        #region 人工收款 add 线下线上提交为一个事务

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>新增记录 Id</returns>
        public string Add(BaseUserInfo userInfo, tPayInfoEntity entity, tPayInfoEntity tPayInfoEntityOld, out string statusCode, out string statusMessage)
        {
            // Like the payment-way overload, this one has no timing, text log, audit or exception
            // logging.
            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            //开启事务
                            dbHelper.BeginTransaction();

                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                            // The new record is inserted, then tPayInfoEntityOld is written back
                            // with Update on the same manager. The insert and the change to the
                            // existing record therefore commit or roll back together.
                            result = tPayInfoManager.AddEntity(entity);

                            //线上线下处理
                            tPayInfoManager.Update(tPayInfoEntityOld);

                            // Commits the insert and the update of the existing record as one
                            // unit.
                            dbHelper.CommitTransaction();

                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tPayInfoManager.GetStateMessage(statusCode);

                        }
                        catch (Exception ex)
                        {
                            //回滚事务
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Same guard as the payment-way overload: it acts only if a
                            // transaction is still open when the block exits.
                            if (dbHelper.InTransaction) dbHelper.RollbackTransaction();
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {

                    dbHelperUC.Close();
                }
            }
            return result;
        }

        #endregion

        #region 代收上报 增加主从表同一事物测试方法
        /// <summary>
        /// Shortcut for a single payment-way entity. It wraps the entity in a one-element list and
        /// forwards with null print records and a null HotelLogin, so every output comes from the
        /// full overload.
        /// </summary>
        public string Add(BaseUserInfo userInfo, tPayInfoEntity entity, ticketpaywayEntity ticketpaywayEntity, tMobileBillMainEntity tMobileBillMainEntity, List<tMobileBillDetailEntity> tMobileBillDetailEntityLst, List<tMobileBillDetailIDMsgEntity> tMobileBillDetailIDMsgEntityLst, List<tActivitySessionAll> list, out string statusCode, out string statusMessage)
        {
            List<ticketpaywayEntity> ticketpaywayEntityLst = new List<ticketpaywayEntity>();
            ticketpaywayEntityLst.Add(ticketpaywayEntity);
            return Add(userInfo, entity, ticketpaywayEntityLst, tMobileBillMainEntity, tMobileBillDetailEntityLst, tMobileBillDetailIDMsgEntityLst, list, null,null, out statusCode, out statusMessage);
        }

        /// <summary>
        /// Stores one collection upload in a single business transaction: main bill, payment-way
        /// rows, optional pay record, detail rows, optional cloud-print rows, session stock claims
        /// and identity rows. A failed stock claim does not throw; it sets an Error status and
        /// message and rolls everything back. list, the detail list and the identity list must not
        /// be null, because their Count is read. The return value is the pay record Id, or empty
        /// when entity is null.
        /// </summary>
        public string Add(BaseUserInfo userInfo, tPayInfoEntity entity, List<ticketpaywayEntity> ticketpaywayEntityLst, tMobileBillMainEntity tMobileBillMainEntity, List<tMobileBillDetailEntity> tMobileBillDetailEntityLst, List<tMobileBillDetailIDMsgEntity> tMobileBillDetailIDMsgEntityLst,
            List<tActivitySessionAll> list, List<CloudPrintRecordEntity> CloudPrintRecordEntityLst, HotelLogin HotelLogin, out string statusCode, out string statusMessage)
        {
            string result = string.Empty;
            statusCode = string.Empty;
            // On success statusMessage stays empty; only a failed stock claim gives it text.
            statusMessage = "";
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            //开启事务
                            dbHelper.BeginTransaction();

                            //保存主单
                            tMobileBillMainManager tMobileBillMainManager = new tMobileBillMainManager(dbHelper, userInfo);
                            // The main bill is inserted first because its Id (MainID) is the link
                            // written into the payment-way, detail, identity and print rows below.
                            // The Id is also copied back into the caller's entity.
                            string MainID = tMobileBillMainManager.Add(tMobileBillMainEntity);
                            tMobileBillMainEntity.Id = Convert.ToInt32(MainID);

                            ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(dbHelper, userInfo);
                            // Each payment-way row gets OperateOrder = MainID and receives its new
                            // Id back, so callers see the stored Ids on their own list entries
                            // after the call.
                            foreach (ticketpaywayEntity Item in ticketpaywayEntityLst)
                            {
                                //保存ticketpayway 表
                                Item.OperateOrder = Convert.ToInt32(MainID);
                                string payWayId = ticketpaywayManager.AddEntity(Item);
                                Item.Id = Convert.ToInt32(payWayId);

                                // The pay record is tied to the payment-way item whose Code equals
                                // entity.Code: it takes that item's Id as Payid and MainID as
                                // MobilePayID. If several items share the code, the last one wins.
                                // If none matches, Payid and MobilePayID keep the values the
                                // caller set.
                                if (entity != null && entity.Code == Item.Code)
                                {
                                    entity.Payid = Convert.ToInt32(payWayId);
                                    entity.MobilePayID = Convert.ToInt32(MainID);
                                }
                            }


                            // A null entity skips the pay record entirely and leaves result empty;
                            // the rest of the upload still proceeds.
                            if (entity != null)
                            {
                                //线上线下处理
                                tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                                result = tPayInfoManager.AddEntity(entity);
                                // The new Id is written back into the caller's entity as well as
                                // being returned.
                                entity.Id = Convert.ToInt32(result);
                            }

                            //增加代售网单竖屏明细表数据
                            tMobileBillDetailManager tMobileBillDetailManager = new tMobileBillDetailManager(dbHelper, userInfo);

                            // Every detail row gets MainID and its new Id. For each detail, every
                            // identity row whose Enabled equals the detail's Enabled takes that
                            // detail's Id as BillDetailID. For example, details with Enabled 1 and
                            // 2 and identity rows with Enabled 2, 2, 1 link to detail 2, detail 2
                            // and detail 1. A later detail with the same Enabled overwrites an
                            // earlier link.
                            for (int i = 0; i < tMobileBillDetailEntityLst.Count; i++)
                            {
                                tMobileBillDetailEntityLst[i].MainID = DotNet.Utilities.ConvertUtil.ToInt32(MainID);
                                string detailid = tMobileBillDetailManager.Add(tMobileBillDetailEntityLst[i]);
                                tMobileBillDetailEntityLst[i].Id = Convert.ToInt32(detailid);
                                for (int k = 0; k < tMobileBillDetailIDMsgEntityLst.Count; k++)
                                {
                                    int? DetailEnabled = tMobileBillDetailEntityLst[i].Enabled;
                                    int? IDMsgEnabled = tMobileBillDetailIDMsgEntityLst[k].Enabled;

                                    if (DetailEnabled == IDMsgEnabled)
                                    {
                                        tMobileBillDetailIDMsgEntityLst[k].BillDetailID = Convert.ToInt32(detailid);
                                    }
                                }
                            }

                            // Print records are optional; the single-payment-way overload passes
                            // null. Each one gets MainID written into its Enabled field before the
                            // insert.
                            if (CloudPrintRecordEntityLst != null)
                            {
                                CloudPrintRecordManager cloudPrintRecordManager = new CloudPrintRecordManager(dbHelper, userInfo);
                                for (int i = 0; i < CloudPrintRecordEntityLst.Count; i++)
                                {
                                    CloudPrintRecordEntityLst[i].Enabled =
                                      DotNet.Utilities.ConvertUtil.ToInt32(MainID);
                                    cloudPrintRecordManager.Add(CloudPrintRecordEntityLst[i]);
                                }
                            }
                            // 根据场次占用库存
                            if (list.Count > 0)
                            {
                                
                                tActivitySessionManager tActivitySessionManager = new tActivitySessionManager(dbHelper, userInfo);

                                tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                                tActivitySessionSeatAllManager tActivitySessionSeatAllManager = new tActivitySessionSeatAllManager(dbHelper, userInfo);
                                tActivitySessionLockManager tActivitySessionLockManager = new tActivitySessionLockManager(dbHelper, userInfo);
                                // Each session claim changes counters with a conditional UPDATE.
                                // It succeeds only if enough capacity remains and the row's
                                // iVersion still equals the value just read. A concurrent change
                                // between the read and the update makes it affect zero rows, which
                                // fails the whole upload.
                                for (int i = 0; i < list.Count; i++)
                                {
                                    #region 优化库存占用操作--仅适用于SQL Server 2005 or SQL Server 2008 start

                                    string strUpdate = "";
                                    // The session is reloaded by Id so that IVersion reflects the
                                    // current row. The UPDATE's iVersion condition compares
                                    // against this freshly read value.
                                    list[i].tActivitySession = tActivitySessionManager.GetEntity(list[i].tActivitySession.Id);
                                    // isyuliu 0 claims the offline counters. Any other value
                                    // claims the reserved (yuliu) counters and uses lockcount
                                    // only.
                                    if (list[i].isyuliu  ==0)
                                    {
                                        // Both counts are positive. For example, lockcount 2 and
                                        // seatlockcount 3 add 5 to SeatUse, 3 to offlinesaleCount
                                        // and 2 to noseatofflinesaleCount, and bump iVersion. This
                                        // happens only if ValidCount >=
                                        // offlinesaleCount+saleCount+3 and noseatnum >=
                                        // noseatofflinesaleCount+noseatsaleCount+2.
                                        if (list[i].lockcount > 0 && list[i].seatlockcount > 0)
                                        {
                                            int InCreaseCount = list[i].lockcount+list[i].seatlockcount;
                                            // Text values such as the session Id pass through
                                            // SqlQuote before being placed between quotes. Counts
                                            // and IVersion are concatenated as numbers.
                                            strUpdate = "update tActivitySession set SeatUse=SeatUse+" + InCreaseCount + ", offlinesaleCount =offlinesaleCount+" + list[i].seatlockcount + ",noseatofflinesaleCount =noseatofflinesaleCount+" + list[i].lockcount + ",iVersion=iVersion+1 where id ='" + SqlQuote(list[i].tActivitySession.Id) + "' and ValidCount>=offlinesaleCount+saleCount+" + list[i].seatlockcount + " and noseatnum>=noseatofflinesaleCount+noseatsaleCount+" + list[i].lockcount + "  and iVersion =" + list[i].tActivitySession.IVersion;
                                        }
                                        else if (list[i].lockcount > 0 && list[i].seatlockcount == 0)
                                        {
                                            // Only lockcount is positive: SeatUse and the noseat
                                            // counters change, and only the noseatnum capacity is
                                            // checked.
                                            strUpdate = "update tActivitySession set SeatUse=SeatUse+" + list[i].lockcount + ", noseatofflinesaleCount =noseatofflinesaleCount+" + list[i].lockcount + ",iVersion=iVersion+1 where id ='" + SqlQuote(list[i].tActivitySession.Id) + "' and noseatnum>=noseatofflinesaleCount+noseatsaleCount+" + list[i].lockcount + "  and iVersion =" + list[i].tActivitySession.IVersion;
                                        }

                                        // Only seatlockcount is positive: SeatUse and
                                        // offlinesaleCount change, and only the ValidCount
                                        // capacity is checked. The three conditions exclude one
                                        // another, so at most one of them builds the statement.
                                        if (list[i].seatlockcount > 0 && list[i].lockcount == 0)
                                        {
                                            strUpdate = "update tActivitySession set SeatUse=SeatUse+" + list[i].seatlockcount + ",offlinesaleCount =offlinesaleCount+" + list[i].seatlockcount + ",iVersion=iVersion+1 where id ='" + SqlQuote(list[i].tActivitySession.Id) + "' and ValidCount>=offlinesaleCount+saleCount+" + list[i].seatlockcount + " and iVersion =" + list[i].tActivitySession.IVersion;
                                        }


                                    }
                                    else
                                    {
                                        //状态为1 线上预留占用
                                        strUpdate = "update tActivitySession set SeatUse=SeatUse+" + list[i].lockcount + ", yuliusaleCount =yuliusaleCount+" + list[i].lockcount  + ",iVersion=iVersion+1 where id ='" + SqlQuote(list[i].tActivitySession.Id) + "' and yuliuCount>=yuliusaleCount+yuliuOnlinesaleCount+" + list[i].lockcount + "  and iVersion =" + list[i].tActivitySession.IVersion;


                                    }
                                    #endregion

                               
                                    // ExecuteNonQuery returns the number of affected rows. Zero
                                    // means capacity ran short or iVersion moved, so the Error
                                    // status and message are set and the session loop stops. The
                                    // rollback happens later, at the final status check.
                                    if (dbHelper.ExecuteNonQuery(strUpdate) == 0)
                                    {
                                        statusCode = StatusCode.Error.ToString();
                                        statusMessage = "占用库存失败";
                                        break;
                                    }
                                    else
                                    {
                                        // Cleared after each successful claim so that only a
                                        // failure leaves a non-empty status.
                                        statusCode = string.Empty;
                                        statusMessage = "";
                                    }


                                    // Sessions with Activitytype 1 also claim individual rows in
                                    // tActivitySessionSeat after the counter update.
                                    if (list[i].tActivitySession.Activitytype == 1)
                                    {
                                        string isSeat = "0";
                                        int InCreaseCount = 0;
                                        // An exact match of isSeat with this literal selects
                                        // IsUseSeat '1'. Any other text selects '0'.
                                        if (list[i].isSeat == "有座")
                                        {
                                            isSeat = "1";
                                        }
                                        // The statement takes the first N free (bUsed=0), enabled
                                        // seats of this session and SeatType, ordered by PlaceArea
                                        // then SortCode. It sets them to bUsed=3 with the bill's
                                        // Timelimitid as stockCode, plus its Paidtype, terminal
                                        // and current time. When seatlockcount is positive it is
                                        // N; otherwise lockcount is.
                                        if (list[i].seatlockcount > 0)
                                        {
                                            InCreaseCount = list[i].seatlockcount;
                                            //坐标门票
                                            strUpdate = "update tActivitySessionSeat set bUsed =3,stockCode='" + SqlQuote(tMobileBillMainEntity.Timelimitid) + "',paidtype=" + tMobileBillMainEntity.Paidtype + " ,bUsedTime=getdate() ,LockTerminal='" + SqlQuote(tMobileBillMainEntity.Terminal) + "',LockTime=getdate() ,iVersion=iVersion+1 where id in(select top " + list[i].seatlockcount + " id from tActivitySessionSeat where ActivitySessionID ='" + SqlQuote(list[i].tActivitySession.Id) + "' and SeatType='" + SqlQuote(list[i].PriceID) + "' and IsUseSeat='" + isSeat + "' and bUsed=0 and Enabled =1 order by PlaceArea,SortCode )";

                                        }
                                        else if (list[i].lockcount > 0)
                                        {
                                            InCreaseCount = list[i].lockcount;
                                            strUpdate = "update tActivitySessionSeat set bUsed =3,stockCode='" + SqlQuote(tMobileBillMainEntity.Timelimitid) + "',paidtype=" + tMobileBillMainEntity.Paidtype + " ,bUsedTime=getdate() ,LockTerminal='" + SqlQuote(tMobileBillMainEntity.Terminal) + "',LockTime=getdate()  ,iVersion=iVersion+1 where id in(select top " + list[i].lockcount + " id from tActivitySessionSeat where ActivitySessionID ='" + SqlQuote(list[i].tActivitySession.Id) + "' and SeatType='" + SqlQuote(list[i].PriceID) + "' and IsUseSeat='" + isSeat + "' and bUsed=0 and Enabled =1 order by PlaceArea,SortCode )";
                                        }
                                        

                                        // Zero rows here means no free matching seat was found.
                                        // The same Error status and break apply as for the counter
                                        // update.
                                        if (dbHelper.ExecuteNonQuery(strUpdate) == 0)
                                        {
                                            statusCode = StatusCode.Error.ToString();
                                            statusMessage = "占用库存失败";
                                            break;
                                        }
                                        else
                                        {
                                            statusCode = string.Empty;
                                            statusMessage = "";
                                        }

                                    }

                                    // Lock records are inserted for every claim that reached this
                                    // point. A lock entity without an Id takes its Code as its Id.
                                    foreach (tActivitySessionLockEntity tActivitySessionLockEntity in list[i].locklist)
                                    {
                                        if (string.IsNullOrEmpty(tActivitySessionLockEntity.Id))
                                            tActivitySessionLockEntity.Id = tActivitySessionLockEntity.Code;
                                        tActivitySessionLockManager.AddEntity(tActivitySessionLockEntity);
                                    }
                             
                                    if (!string.IsNullOrEmpty(statusCode))
                                    {
                                        break;
                                    }


                                }
                            }




                            //增加证件号码记录
                            tMobileBillDetailIDMsgManager tMobileBillDetailIDMsgManager = new tMobileBillDetailIDMsgManager(dbHelper, userInfo);
                            // Identity rows are inserted after the stock loop, carrying MainID and
                            // the BillDetailID set in the detail loop. They are also inserted when
                            // a stock claim failed, since that failure only ends the session loop,
                            // and the rollback below then undoes them.
                            for (int i = 0; i < tMobileBillDetailIDMsgEntityLst.Count; i++)
                            {
                                tMobileBillDetailIDMsgEntityLst[i].MainID = DotNet.Utilities.ConvertUtil.ToInt32(MainID);
                                string idmsgid = tMobileBillDetailIDMsgManager.Add(tMobileBillDetailIDMsgEntityLst[i]);
                                tMobileBillDetailIDMsgEntityLst[i].Id = Convert.ToInt32(idmsgid);

                            }

                            // An empty statusCode means every stock claim succeeded, so the
                            // transaction is committed and OKAdd is set. Otherwise it is rolled
                            // back and the method returns normally with the Error status and
                            // message, while result still carries the Id AddEntity returned
                            // earlier.
                            if (string.IsNullOrEmpty(statusCode))
                            {
                                dbHelper.CommitTransaction();
                                statusCode = StatusCode.OKAdd.ToString();
                            }
                            else
                            {
                                dbHelper.RollbackTransaction();
                            }
                        }
                        catch (Exception ex)
                        {
                            //回滚事务
                            dbHelper.RollbackTransaction();
                            // Exceptions, as opposed to stock failures, roll back and propagate
                            // without any logging.
                            throw ex;
                        }
                        finally
                        {
                            // Unlike the two transactional Add overloads above, this finally only
                            // closes the connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {

                    dbHelperUC.Close();
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 转义 SQL 字符串值中的单引号
        /// </summary>
        private static string SqlQuote(object value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
            // a'b becomes a''b. A null value becomes an empty string, and values that are not
            // strings go through ToString first.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// The service label written into every audit entry this class produces.
        /// </summary>
        private string serviceName = "tPayInfo";
        /// <summary>
        /// The connection strings are read from BaseSystemInfo when an instance is created. A later
        /// change to BaseSystemInfo is not seen by an instance that already exists.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

    }
}
