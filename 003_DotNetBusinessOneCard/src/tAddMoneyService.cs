/*
 * Exposes read, write and deletion operations on the tAddMoney records as a service class. Most
 * public methods follow one pattern: write a text log line, create and open a helper on the
 * user-center database for audit and exception logging, create and open a second helper on the
 * business database, and hand the real work to a tAddMoneyManager or to DbLogic built on that
 * business helper. Because the two helpers are separate connections, audit rows written through
 * BaseLogManager are never part of a business-side transaction and remain even when that
 * transaction is rolled back. The multi-row writes wrap their loop in a business-database
 * transaction, while the single-row writes, the id-based reads and the overload logged as
 * SetProperty03 do not. Each call creates and closes its own helpers, so an instance holds no
 * state between calls beyond the service name and the two connection strings.
 */
using System;
using System.ServiceModel;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 增值机充值表
    /// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tAddMoneyService : MarshalByRefObject, ItAddMoneyService, ItAddMoneyServiceAuto
    {
        /// <summary>
        /// Passed as the service name to every BaseLogManager.Add call and embedded in most text
        /// log lines, so audit rows written by this class carry the same service label.
        /// </summary>
        private string serviceName = "tAddMoney";

        /// <summary>
        /// Both connection strings are read from BaseSystemInfo once, when an instance is built,
        /// and kept in readonly fields; a later change to the values in BaseSystemInfo does not
        /// reach an instance that already exists.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Every method opens the business database with this string, and all tAddMoney reads and
        /// writes go through the helper opened on it; the user-center connection above is used only
        /// by BaseLogManager.Add and BaseExceptionManager.LogException.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Does no work; the fields are set by their initializers, and no connection is opened
        /// until a method runs.
        /// </summary>
        public tAddMoneyService()
        {
        }

        #region 获取数据表DataTable
        /// <summary>
        /// 获取数据表DataTable
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件列值</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug and EndDebug bracket the method: the value returned here is handed back
            // to EndDebug just before the return. EndDebug is not in a finally block, so it is
            // skipped whenever an exception leaves the method.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined into the log text before anything else runs, so a null array makes
            // string.Join throw ArgumentNullException before either database is opened. Example:
            // fieldName Code with values {"A1","A2"} logs the condition as Code in (A1,A2).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table carrying the entity table name and is replaced by the
            // manager's result; if the manager throws, the exception propagates and this table is
            // never returned.
            DataTable dt = new DataTable(tAddMoneyEntity.TableName);

            // The user-center helper is created first and closed last, so it is still open when
            // LogException needs it for a failure at any later step, including opening the
            // business database.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit row for a read is written before the business query runs, so the
                    // read is recorded even when the query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper lives inside the user-center block; its own finally
                    // closes it before control goes back to the outer block, and the using
                    // statement then disposes it.
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // This overload takes no sort argument, so rows are always ordered by
                            // tAddMoneyEntity.FieldSortCode; fieldName and values become the
                            // column and the set of values it is matched against.
                            dt = manager.GetDataTable(fieldName, values, tAddMoneyEntity.FieldSortCode);
                            // The name is set again on the returned table so every GetDataTable
                            // result carries the entity table name whatever name the manager gave
                            // it; a DataTable without a name cannot be written to XML, which
                            // matters when it is returned from a service call.
                            dt.TableName = tAddMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The user-center helper is still open here, so the failure is logged
                            // through it and then thrown on to the caller.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and failure alike, so the business connection is
                            // closed even when the query throws.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection and from the audit
                    // write, as well as anything thrown on by the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closing the user-center helper last keeps it usable by every catch block
                    // above.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表DataTable
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回的数据列</param>
        /// <param name="whereSql">过滤条件，无需where关键字</param>
        /// <param name="sort">排序列</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same shape as the first GetDataTable, but the caller supplies the column list, a raw
            // condition and the sort.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort go into the log text as given, so nulls appear as
            // empty text; whereSql is condition text without the where keyword and is passed on to
            // the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode so callers that give none still get
            // a fixed order. Example: sort "" becomes FieldSortCode, while a non-empty sort such
            // as "Name desc" is kept as written.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tAddMoneyEntity.FieldSortCode;
            }
            // Placeholder table; the manager's table replaces it on success.
            DataTable dt = new DataTable(tAddMoneyEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the query, labelled as the second table reader.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // selectField may still be null here; the manager receives it as is
                            // and decides what a null column list means.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first GetDataTable: the result
                            // must carry the entity table name.
                            dt.TableName = tAddMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The failure is logged through the still-open user-center helper
                            // before it is thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether or not the query threw.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached by failures of the user-center open or the audit write, and by
                    // anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when an exception leaves the method, since it is not in a finally block.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 根据多个条件取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数数组</param>
        /// <param name="selectField">返回的数据列</param>
        /// <param name="sort">排序列</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Variant of GetDataTable whose condition is a list of column/value pairs instead of
            // raw SQL text.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pair list for the text log only; the list
            // itself reaches the manager untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the whereSql overload: an empty sort becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tAddMoneyEntity.FieldSortCode;
            }
            // Placeholder table, replaced by the manager's result on success.
            DataTable dt = new DataTable(tAddMoneyEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the query runs, labelled as the third table reader.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The manager receives the select list, the pair list and the sort;
                            // note that its argument order differs from this method's own
                            // parameter order.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            // Renamed so the returned table always has the entity table name.
                            dt.TableName = tAddMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, which is still open at this
                            // point, then thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closes the business connection, success or failure.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures of the user-center side and anything thrown on from the
                    // inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 根据排序从第几条开始取指定数量
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回的数据列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组条件</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Reads one page of rows and reports through recordCount the count that DbLogic sets.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unlike the other table readers, this one does not replace an empty sort with
            // FieldSortCode; sort reaches DbLogic exactly as received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort+ "，页：" + pageIndex);
            // Placeholder table; DbLogic's result replaces it.
            DataTable dt = new DataTable(tAddMoneyEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the paged query, labelled as the first paged
                    // reader.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging goes straight to DbLogic on the business helper rather than
                            // through tAddMoneyManager; it receives the table name, FieldId as the
                            // key column, the sort, the page arguments, the column list, the
                            // condition and the group clause. recordCount is assigned only by this
                            // call, so when the call throws the caller gets the exception instead
                            // of a count.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tAddMoneyEntity.TableName, tAddMoneyEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so the page carries the entity table name like the other
                            // readers' results.
                            dt.TableName = tAddMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper before being thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also catches failures of the user-center open and the audit write.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped if an exception leaves the method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public tAddMoneyEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Reads one record by its Id through the manager.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id goes into the text log as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager returns; whatever the manager returns, including for an
            // id that matches no row, goes back to the caller unchanged.
            tAddMoneyEntity entity = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the lookup, labelled as the first entity read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The whole entity is built by the manager from the business database.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, then thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on success and failure.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures on the user-center side and anything thrown on from the
                    // inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns></returns>
        public tAddMoneyEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same as GetEntity, but the record is found by its Code instead of its Id.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager returns; its result is passed back unchanged.
            tAddMoneyEntity entity = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the lookup, labelled as a read by code.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The manager does the Code lookup; this method adds only connections,
                            // logging and error handling around it.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper before being thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped if an exception leaves the method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region 获取单个属性
        /// <summary>
        /// 按编号取id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Turns a Code into the Id of the matching row.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value; the compiler accepts this because the only path that
            // reaches the return assigns it in the inner try, and every other path throws.
            string value;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the lookup; its label text is a fixed string and
                    // does not depend on the arguments.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // A single condition FieldCode = code selects the row and FieldId is
                            // the column read back. Example: code "1001" becomes the condition
                            // FieldCode = "1001", and the Id of that row comes back as text.
                            value = manager.GetProperty(new KeyValuePair<string, object>(tAddMoneyEntity.FieldCode, code), tAddMoneyEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, then thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Turns a Code into the Name of the matching row.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only in the inner try; every other path throws, so the return always sees a
            // value.
            string value;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the lookup; the label is a fixed string.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // Same lookup shape as GetIdByCode, with FieldName as the column read
                            // back instead of FieldId.
                            value = manager.GetProperty(new KeyValuePair<string, object>(tAddMoneyEntity.FieldCode, code), tAddMoneyEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper before being thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether or not the lookup threw.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped if an exception leaves the method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads the Name of the row with the given Id; the parameter is named Id with a
            // capital I, unlike the id parameter of GetProperty01.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only on the success path; all other paths throw.
            string value;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The condition column is FieldId and the target is FieldName, the
                            // reverse direction of GetIdByCode.
                            value = manager.GetProperty(new KeyValuePair<string, object>(tAddMoneyEntity.FieldId, Id), tAddMoneyEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, then thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when an exception leaves the method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据Id取列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">返回的列</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any single column of the row with the given Id.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Assigned only in the inner try; other paths throw.
            string value;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the lookup, labelled as the first property read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // targetField is passed straight to the manager, so the caller chooses
                            // the column; the condition is always FieldId = id. Example: id "5"
                            // with targetField Name returns the Name of row 5.
                            value = manager.GetProperty(new KeyValuePair<string, object>(tAddMoneyEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper before being thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether or not the read threw.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据条件取列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">返回的列</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column of the row matching a single column/value condition chosen by the
            // caller.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called while building the log text, so a pair whose
            // Value is null throws NullReferenceException here, before any database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Assigned only in the inner try.
            string value;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the lookup, labelled as the second property read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The caller's pair is passed on unchanged as the condition, and the
                            // manager reads targetField from the match.
                            value = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, then thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when an exception leaves the method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据条件取列值-第一个值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">待返回的列（第一个）</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads one column using several column/value pairs that together form the condition.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The pair list is rendered only for the log; the manager gets the list itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Assigned only on the success path.
            string value;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the lookup, labelled as the third property read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The manager returns one string even when the condition is met by
                            // several rows; GetProperties with the same list returns every value
                            // instead.
                            value = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper before being thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped if an exception leaves the method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region 设置单个属性
        /// <summary>
        /// 根据Id设置指定列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数数组</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Writes one or more column/value pairs to the row with the given Id, without a
            // transaction.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds what manager.SetProperty returns; it stays 0 only if that call returns 0,
            // because any failure throws instead of reaching the return.
            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit row is written when the user-center helper opens; write methods
                    // like this one log after the change so the entry can carry the update log.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, while the row still holds its
                            // old values; swapping the two calls would make the log describe the
                            // row after the change.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // A single manager call with no transaction around it.
                            returnValue = manager.SetProperty(id, parameters);
                            // The audit entry is written only after the update returns, so a
                            // failed update leaves an exception log and no 设置属性01 entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, which is still open, then
                            // thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据给定的一个条件来更新所有符合条件的一个或多个值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">要更新的内容，一个或多个</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Applies the update pairs to the row found through a single where pair.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the update pairs are rendered for the log; a pair is accepted
            // by ParametersToString in both its single and list form.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Holds the manager's return value for the one update below.
            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The condition is resolved with GetProperty, which returns a single
                            // string, and only that one Id is then updated; SetProperty03 instead
                            // uses GetProperties and loops over every matching Id.
                            string Id = manager.GetProperty(whereParameter, tAddMoneyEntity.FieldId);
                            // Update log for the resolved Id taken before the write, while the row
                            // still has its old values.
                            string updateLog = manager.GetUpdateLog(Id, parameters);
                            // Whatever Id came back from the lookup, it is passed to the update as
                            // is; no transaction wraps the lookup and the write.
                            returnValue = manager.SetProperty(Id, parameters);
                            // The audit entry names the resolved Id rather than the caller's
                            // condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + Id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper before being thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when an exception leaves the method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据给定的多个条件来更新所有符合条件的一个或多个值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">要更新的内容，一个或多个</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Applies the update pairs to every row that meets all the where pairs.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Sum of the manager's results over the loop below; stays 0 when no Id matches.
            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // GetProperties returns every Id meeting all of whereParameters; the
                            // loop below updates them one by one.
                            string[] Ids = manager.GetProperties(whereParameters, tAddMoneyEntity.FieldId);

                            // No transaction surrounds this loop, so each SetProperty stands
                            // alone: if the third of five updates throws, the first two stay
                            // applied. Example: five matching Ids each returning 1 give
                            // returnValue 5.
                            foreach (var Id in Ids)
                            {
                                // Each Id gets its own update log, taken before its own write.
                                string updateLog = manager.GetUpdateLog(Id, parameters);
                                returnValue += manager.SetProperty(Id, parameters);
                                // One audit entry per updated Id, each with its own update log.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + Id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, then thrown on; updates done
                            // before the failure stay in place.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据IN后添加多个值来更新数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">IN后添加值的列名</param>
        /// <param name="values">IN后添加的多个值</param>
        /// <param name="parameter">其它更新条件</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column/value pair on every row whose column name holds one of the given
            // values, all inside one business transaction.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined for the log, so a null array throws ArgumentNullException before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Sum of the manager's results over all matched Ids.
            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);


                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // update run in the same transaction on this business helper.
                            dbHelper.BeginTransaction();
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // values are matched against column name, as in an IN list, and
                            // FieldId is read back for each match. Example: name Code with values
                            // {"A","B"} gives the Ids of the rows whose Code is A or B.
                            string[] Ids = manager.GetProperties(name, values, tAddMoneyEntity.FieldId);

                            foreach (var Id in Ids)
                            {
                                // This overload sets a single column/value pair per Id;
                                // GetUpdateLog and SetProperty both take the pair form here.
                                string updateLog = manager.GetUpdateLog(Id, parameter);
                                // Each result is added, so three matched Ids each returning 1 give
                                // 3.
                                returnValue += manager.SetProperty(Id, parameter);
                                // Audit entries go through the user-center helper, which is
                                // outside the business transaction, so they remain even if a later
                                // update rolls back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + Id + ")：" + updateLog);
                            }
                            // Committed only after every Id is updated; an exception anywhere in
                            // the loop skips the commit and reaches the rollback below.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes before the exception is logged and thrown on, undoing
                            // every update this call made on the business side.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after either the commit or the
                            // rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据IN后添加多个值来更新数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">IN后添加值的列名</param>
        /// <param name="values">IN后添加的多个值</param>
        /// <param name="parameters">其它更新条件</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the previous overload, but sets several pairs per row and can take the values
            // as Ids directly.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Sum of the manager's results over all Ids handled.
            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the Ids are worked out, so the lookup
                            // and all updates share it.
                            dbHelper.BeginTransaction();
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // Filled by one of the two branches below; never left null on a path
                            // that reaches the loop.
                            string[] Ids = null;
                            // When name lowercases to "id", the values are taken as the Ids
                            // themselves and no lookup is made; otherwise they are matched against
                            // column name and turned into Ids. Example: name "Id" with values {3,
                            // 8} gives Ids {"3","8"}, while name "Code" with values {"A"} gives
                            // the Ids of rows whose Code is A. A null name throws at ToLower,
                            // which lands in the catch below and rolls back.
                            if (name.ToLower() != "id")
                                Ids = manager.GetProperties(name, values, tAddMoneyEntity.FieldId);
                            else
                                Ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());


                            // In the direct-Id branch, a null entry in values becomes a null Id
                            // and is passed on to GetUpdateLog and SetProperty as such.
                            foreach (var Id in Ids)
                            {
                                // Update log for this Id taken before its write, so it describes
                                // the row before the change.
                                string updateLog = manager.GetUpdateLog(Id, parameters);
                                // The list form of SetProperty writes every pair in parameters to
                                // this Id.
                                returnValue += manager.SetProperty(Id, parameters);
                                // Audit rows are outside the business transaction and stay after a
                                // rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + Id + ")：" + updateLog);
                            }
                            // Commits all updates at once, after the last Id is handled.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update of this call before the failure is logged and
                            // thrown on.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after either outcome.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量对应更新数据（注意：这是循环对应更新）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">源Id数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">与源Id数组对应更新列的值组</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets updateField on each Id to the value at the same position in updateValues, all
            // inside one business transaction.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log, so a null ids or updateValues throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Sum of the manager's results across the pairs.
            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the other write methods, this one writes an opening audit row marked
                    // as the start of the batch before any update, and then one row per updated
                    // Id.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The two arrays are paired by position, so their lengths must match.
                            // With 3 ids and 2 values the exception is raised here, before the
                            // transaction begins and before any row changes.
                            if (!(ids.Length == updateValues.Length))
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction begins only after the length check has passed.
                            dbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. Example: ids
                            // {"a","b"} with values {"1","2"} sets updateField to 1 on a and to 2
                            // on b.
                            int i = 0;
                            foreach (var Id in ids)
                            {
                                // The same single pair is built twice, once for the update log and
                                // once for the write, so both describe the same change; the log is
                                // taken first, while the row still holds its old value.
                                string updateLog = manager.GetUpdateLog(Id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each result is added to the running total.
                                returnValue += manager.SetProperty(Id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One audit row per Id; these rows stay even if a later pair fails
                                // and the business transaction is rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + Id + ")：" + updateLog);
                                // Advanced after each Id so the next Id reads the next value.
                                i++;
                            }
                            // Commits all pairs together once the loop finishes.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every pair updated before the failure.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量对应更新数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">源Code数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">与源Code数组对应更新列的值组</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Sets updateField on each row found by Code to the value at the same position in
            // updateValues, all inside one business transaction.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Sum of the manager's results across the codes.
            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The transaction begins after the manager is built and before the
                            // loop, so all code-based updates commit or roll back together.
                            dbHelper.BeginTransaction();
                            // No length check is made here: if updateValues is shorter than codes,
                            // updateValues[i] throws IndexOutOfRangeException inside the loop and
                            // the rollback below undoes the updates made so far; values beyond
                            // codes.Length are ignored.
                            int i = 0;
                            foreach (var Code in codes)
                            {
                                // Each code becomes the where pair FieldCode = code and the
                                // manager updates by that condition directly, with no Id lookup
                                // and no update log.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(tAddMoneyEntity.FieldCode, Code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Because no update log is built, the audit text records the code,
                                // the field and the new value exactly as given.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + Code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Keeps the value index in step with the current code.
                                i++;
                            }
                            // Commits every code-based update at once.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the updates of this call before the failure is logged and
                            // thrown on.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after either outcome.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 获取列值数组
        /// <summary>
        /// 根据IN后添加比如IDS值来批量取返回序列的值
        /// </summary>
        /// <param name="fieldName">要查询的字段名</param>
        /// <param name="values">限序列值比如ID的字段值数组</param>
        /// <param name="targetField">返回的列</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Reads one column from every row whose fieldName holds one of the given values.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined for the log, so a null array throws ArgumentNullException before
            // any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Assigned only in the inner try; other paths throw.
            string[] value;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the read, labelled as the first multi-value read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The array comes back from the manager unchanged; SetProperty04 and
                            // SetProperty05 make the same manager call with FieldId as the target
                            // to turn values into Ids.
                            value = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper before being thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据多个条件取列值-返回多个值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">参数数组</param>
        /// <param name="targetField">返回的列</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Reads one column from every row meeting all the given pairs.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Assigned only on the success path.
            string[] value;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the read, labelled as the second multi-value read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // Every pair in whereParameters is part of the condition; unlike
                            // GetProperty03, which takes the same list, all matching values come
                            // back as an array. SetProperty03 calls the manager the same way to
                            // collect Ids.
                            value = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, then thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region 增加记录
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public string Add(BaseUserInfo userInfo, tAddMoneyEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity without a transaction and reports the result through the two out
            // parameters.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Holds the value AddEntity returns, which is both returned and written into the audit
            // text.
            string strV = string.Empty;
            // statusCode starts empty and is set only after the insert succeeds; statusMessage has
            // no initial value, because the only path that returns sets it and every other path
            // throws.
            statusCode = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // A single manager call does the insert; its return value is kept as
                            // the new record's key.
                            strV = manager.AddEntity(entity);

                            // Status is StatusCode.OKAdd turned into text, and the manager maps
                            // that code to the message the caller receives.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit row is written after the insert, so it can name the new
                            // Id; a failed insert leaves only an exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + strV + ")");
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper before being thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strV;
        }
        #endregion

        #region 更新
        /// <summary>
        /// 根据Id判断是否存在更新，存在则更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, tAddMoneyEntity entity, out string statusCode, out string statusMessage)
        {
            // Writes one entity back through the manager without a transaction and reports the
            // result through the out parameters.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Holds what UpdateEntity returns.
            int intV = 0;
            // Empty until the update succeeds; the failure paths throw instead of setting a
            // status.
            statusCode = string.Empty;
            // Filled before the write so it can describe the row's old values.
            string updateLog = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The update log is taken before UpdateEntity, while the stored row
                            // still holds its old values; after the write it would describe the
                            // new state.
                            updateLog = manager.GetUpdateLog(entity);
                            // Which row is written is decided by the entity and the manager; this
                            // method passes the entity through unchanged.
                            intV = manager.UpdateEntity(entity);

                            // Status becomes StatusCode.OKUpdate as text, and the manager turns it
                            // into the message.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit text combines the entity's Id with the update log taken
                            // before the write.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString()+ "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, then thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intV;
        }
        #endregion

        #region 删除记录
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks a single record by Id as deleted through the manager.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Holds what manager.SetDeleted returns.
            int intV = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the deletion runs, so it exists even when
                    // the deletion later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The id overload of manager.SetDeleted is called with false as its
                            // second argument, the same value the list and batch overloads below
                            // pass.
                            intV = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper before being thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intV;
        }

        /// <summary>
        /// 根据单个条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks as deleted the rows matching one column/value pair.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in the single-pair GetProperty, a null parameter.Value throws
            // NullReferenceException here, before any connection opens; the same ToString call
            // appears again in the audit text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Holds the manager's return value.
            int intV = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the deletion, naming the condition.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array so the array form
                            // of manager.SetDeleted handles it; that call takes no second
                            // argument, unlike the id and list forms.
                            intV = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, then thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intV;
        }

        /// <summary>
        /// 根据多个条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数数组</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks as deleted the rows meeting all the given pairs.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Holds the manager's return value.
            int intV = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the deletion, with the pair list rendered as text.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The list form is called with false as its second argument, the same
                            // value the id form uses.
                            intV = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper before being thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intV;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks as deleted the rows whose Code equals code.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Holds the manager's return value.
            int intV = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // Builds the condition FieldCode = code and uses the same
                            // one-element-array call as the single-pair SetDeleted.
                            intV = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tAddMoneyEntity.FieldCode, code) });
                            // Unlike the other SetDeleted methods, the audit row is written after
                            // the change, so a failed deletion leaves only an exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, then thrown on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intV;
        }
        #endregion

        #region 批量增加记录
        /// <summary>
        /// 批量增加记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, tAddMoneyEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in the array inside one business transaction.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each insert, so it ends as the key of the last entity added.
            string strV = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers every insert: if the fourth of ten entities
                            // fails, the three already inserted are rolled back too.
                            dbHelper.BeginTransaction();
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            foreach (tAddMoneyEntity entity in entities)
                            {
                                // With an empty array the loop does not run, strV stays empty, and
                                // the method still sets OKAdd and commits an empty transaction.
                                strV = manager.AddEntity(entity);
                                // One audit row per inserted entity; these stay in the user-center
                                // database even when the business transaction is rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + strV + "）");
                            }

                            // The status is set before the commit, so if CommitTransaction throws,
                            // the exception still reaches the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all inserts at once.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert of this call before the failure is logged and
                            // thrown on.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strV;
        }
        #endregion

        #region 批量更新记录
        /// <summary>
        /// 批量更新记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, tAddMoneyEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Writes back every entity in the array inside one business transaction.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Running sum of UpdateEntity results.
            int intV = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is built and covers every
                            // update in the loop.
                            dbHelper.BeginTransaction();
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            foreach (tAddMoneyEntity entity in entities)
                            {
                                // Each entity's update log is taken before its own UpdateEntity,
                                // so it describes that row before the change.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Results are added: three entities each returning 1 give 3; an
                                // empty array gives 0 and still commits.
                                intV += manager.UpdateEntity(entity);
                                // One audit row per entity, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }

                            // Status set once after the loop, not per entity.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all updates together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update of this call before the failure is logged and
                            // thrown on.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intV;
        }
        #endregion

        #region 批量置删除记录
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">要处理的Id数组</param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks every Id in the array as deleted with one manager call inside a transaction.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids is joined for the log, so a null array throws ArgumentNullException before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int intV = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A single audit row lists all the ids and is written before the deletion,
                    // outside the business transaction.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The transaction begins after the manager is built and wraps the
                            // single deletion call.
                            dbHelper.BeginTransaction();
                            // The whole array goes to the manager in one call, with the same false
                            // second argument as the single-id form.
                            intV = manager.SetDeleted(ids, false);
                            // Committed only if the deletion call returned without throwing.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the deletion before the failure is logged and thrown on.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intV;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">要处理的编码数组</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Marks as deleted the rows whose Code is in the array, by first turning the codes
            // into Ids.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int intV = 0;
            // Declared outside the blocks but used only inside the inner try.
            string[] Ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // Codes are turned into Ids before the transaction begins, so this
                            // lookup is not part of it; GetProperties matches FieldCode against
                            // the codes and reads back FieldId.
                            Ids = manager.GetProperties(tAddMoneyEntity.FieldCode, codes, tAddMoneyEntity.FieldId);
                            // The transaction begins only after the lookup.
                            dbHelper.BeginTransaction();
                            // Deletion uses the same id-array call as BatchSetDelete, with the Ids
                            // just resolved.
                            intV = manager.SetDeleted(Ids, false);
                            dbHelper.CommitTransaction();
                            // The audit row is written after the commit and lists the resolved Ids
                            // rather than the codes the caller sent.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", Ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the deletion before the failure is logged and thrown on.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when the method ends in an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intV;
        }
        #endregion

        #region 双重验证增加记录
        /// <summary>
        /// 增加记录带名称验证，编号自动生成
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public string AddByCheck(BaseUserInfo userInfo, tAddMoneyEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts an entity after giving it a computed code and checking its name; unlike Add,
            // this method has no StartDebug/EndDebug pair and no text log line.
            string strV = string.Empty;
            // Stays empty on the duplicate-name path, which returns without setting it.
            statusCode = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the code is computed, so the code
                            // lookup, the name check and the insert all run in it.
                            dbHelper.BeginTransaction();
                            // Common.GetValidMaxCodeUnDel returns an int for table t_AddMoney and
                            // column Code, and that number, as text, becomes the new record's
                            // code.
                            int n = Common.GetValidMaxCodeUnDel(dbHelper, "t_AddMoney", "Code");
                            // Any Code the caller put on the entity is replaced, and because this
                            // happens before the name check, a rejected call still leaves the
                            // computed value in the caller's entity.Code.
                            entity.Code = n.ToString();
                            // A positive CheckName result for column name rejects the insert: the
                            // transaction is rolled back, statusMessage becomes 名称已重复, statusCode
                            // stays empty and an empty string is returned. The return passes
                            // through both finally blocks, so the two helpers are still closed.
                            if (Common.CheckName(dbHelper, "t_AddMoney", entity.Name, "name") > 0) { dbHelper.RollbackTransaction(); statusMessage = "名称已重复"; return ""; }
                            // The manager is created only after the name check passes.
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The returned key becomes the method's result.
                            strV = manager.AddEntity(entity);
                            // Commits right after the insert; the status and the audit row follow
                            // the commit.
                            dbHelper.CommitTransaction();
                            // Status set only on the success path after the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit row names the new Id and is written outside the business
                            // transaction.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + strV + ")");
                        }
                        catch (Exception ex)
                        {
                            // Undoes the code lookup's effects and the insert before the failure
                            // is logged and thrown on.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every path, including the early
                            // return.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Empty when the name check rejected the entity; otherwise the key AddEntity returned.
            return strV;
        }
        #endregion

        #region 双重验证更新
        /// <summary>
        /// 根据Id判断是否存在更新，带名称验证
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public int UpdateByCheck(BaseUserInfo userInfo, tAddMoneyEntity entity, out string statusCode, out string statusMessage)
        {
            // Writes an entity back after checking that its name is not used by another record;
            // like AddByCheck, this method has no StartDebug/EndDebug pair and no text log line.
            int intV = 0;
            // Stays empty on the duplicate-name path.
            statusCode = string.Empty;
            string updateLog = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tAddMoneyManager manager = new tAddMoneyManager(dbHelper, userInfo);
                            // The name check and the update run in one transaction that begins
                            // here.
                            dbHelper.BeginTransaction();
                            // CheckName looks up the entity's name in column name of t_AddMoney,
                            // and its int result is compared with entity.Id below.
                            int nameId = Common.CheckName(dbHelper, "t_AddMoney", entity.Name, "name");
                            // A result of zero passes, and so does a result equal to entity.Id,
                            // which lets a record keep its own name; any other value rejects.
                            // Example: with entity.Id 9, a result of 9 goes on to the update,
                            // while a result of 4 rolls back and returns 0 with 名称已重复.
                            if (nameId != 0 && nameId != entity.Id)
                            { dbHelper.RollbackTransaction(); statusMessage = "名称已重复"; return 0; }
                            // Update log taken before the write, while the row still holds its old
                            // values.
                            updateLog = manager.GetUpdateLog(entity);
                            // The manager writes the entity inside the transaction opened above.
                            intV = manager.UpdateEntity(entity);
                            // Commits the update right after the write; status and audit follow.
                            dbHelper.CommitTransaction();

                            // Status set only after the commit succeeded.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit text pairs the entity's Id with the update log taken
                            // before the write.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Undoes the update before the failure is logged and thrown on.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every path, including the early
                            // return.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and anything thrown on from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // 0 when the name check rejected the entity; otherwise what UpdateEntity returned.
            return intV;
        }
        #endregion
    }
}
