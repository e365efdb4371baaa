/*
 * Exposes the tDebtPerson table as a WCF service in which every operation follows the same
 * sequence. It starts a debug timer and writes a text log line. It then opens a helper on the
 * user-center database and, inside it, a second helper on the business database. The business
 * helper and the caller's BaseUserInfo go to a new tDebtPersonManager, or to DbLogic for paging,
 * after which both helpers are closed and the timer stops. The user-center helper carries the
 * operation log entries and the exception log, so it is opened first and closed last.
 * SetProperty04 and 05, both batch property updates, BatchAdd, BatchUpdate and both batch deletes
 * run their business writes in one transaction; every other method runs without one. The only
 * instance state is the service label and the two connection strings, and no method changes them.
 */
namespace DotNet.Business.OneCard
{
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using tDebtPerson = tDebtPersonEntity;

    /// <summary>
    /// tDebtPerson
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tDebtPersonService : MarshalByRefObject, ItDebtPersonService, ItDebtPersonServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager entry and embedded in most text
        /// log lines. No method in this class assigns it, so it stays the same for the life of the
        /// instance.
        /// </summary>
        private string serviceName = "tDebtPerson";

        /// <summary>
        /// Both connection strings are read from BaseSystemInfo when the service object is
        /// constructed, so a later change to BaseSystemInfo is not seen by an instance that already
        /// exists. This one backs the helper that records operation and exception log entries.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the database that holds the tDebtPerson rows. The helper type used
        /// with it comes from BaseSystemInfo.BusinessDbType, which is read at each call rather than
        /// stored here.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 据表名和排序字段取数据集
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列值集</param>
        /// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned by StartDebug is handed back to EndDebug just before the return.
            // When an exception escapes, EndDebug is skipped because every catch below rethrows,
            // so only successful calls are timed to completion.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join runs before any connection opens, so a null values array throws
            // ArgumentNullException here and nothing reaches the operation or exception log.
            // Elements are joined with commas: fieldName "Code" with values {"A","B"} is written
            // as Code in (A,B). This is the only text log line in the class that omits the service
            // label.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Placeholder carrying the table name; on success it is replaced by the table the
            // manager returns.
            DataTable dataTable = new DataTable(tDebtPerson.TableName);
            // The helper implementation is picked from the configured user-center database type.
            // The using block disposes it after the finally block below has already closed it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The operation log entry is written before the business query runs, so the
                    // request is recorded even when the query later fails. The label string given
                    // here is what appears in that log to tell this overload apart from the
                    // others.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the user-center block so that its
                    // exceptions can still be logged through the user-center helper, which is open
                    // at that point.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // The sort column is fixed to tDebtPerson.FieldSortCode; this overload
                            // gives the caller no way to choose the order.
                            dataTable = manager.GetDataTable(fieldName, values, tDebtPerson.FieldSortCode);
                            // The name is reset to the entity's table name whatever name the
                            // manager produced. A DataTable without a name cannot be serialized in
                            // a WCF reply, and callers get one fixed name from every read method.
                            dataTable.TableName = tDebtPerson.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception from the business side is logged here and, after the
                            // rethrow, logged again by the outer catch, so one failure produces
                            // two exception log entries.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection before the outer
                            // finally closes the user-center one, so the connections close in the
                            // reverse order of opening.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached both by failures on the user-center side (opening, writing the log
                    // entry) and by anything rethrown from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs whether or not an exception occurred; the enclosing using then disposes
                    // the helper.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="selectField">要返回的列</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序</param>
        /// <returns>数据集</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are concatenated as given, so a null argument (the
            // default for all three) appears as an empty segment in the text line rather than
            // throwing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to the sort-code column. For example, sort ""
            // becomes tDebtPerson.FieldSortCode, while sort "Name DESC" is passed through
            // unchanged.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tDebtPerson.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tDebtPerson.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // selectField and whereSql are forwarded exactly as received. Null,
                            // their default, is left for the manager to interpret as all columns
                            // or no condition.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tDebtPerson.TableName;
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="selectField">要返回的列</param>
        /// <param name="parameters">条件集(Key:列名,value:列值)</param>
        /// <param name="sort">排序</param>
        /// <returns>数据集</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition pairs into text for this log line
            // only; the list itself is passed to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Uses the same empty-sort fallback as the where-string overload, so both overloads
            // order by the sort-code column unless told otherwise.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tDebtPerson.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tDebtPerson.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // The manager's argument order differs from this method's own
                            // parameter order: selectField comes first, then the condition pairs,
                            // then sort.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tDebtPerson.TableName;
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 分页取数据表
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">要返回的列</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组</param>
        /// <returns>数据集</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group are left out of it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dataTable = new DataTable(tDebtPerson.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Paging bypasses tDebtPersonManager and calls DbLogic directly,
                            // passing the table name and the Id column along with the sort. Unlike
                            // the other reads, a null or empty sort is forwarded as is and not
                            // replaced by the sort-code column. recordCount is assigned only by
                            // this call. The compiler accepts this because any path that skips it
                            // ends in a rethrow.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tDebtPerson.TableName, tDebtPerson.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = tDebtPerson.TableName;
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="id">编号</param>
        /// <returns>实体</returns>
		public tDebtPerson GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is set only by the manager call; whatever the manager returns for
            // the given id is passed back unchanged.
            tDebtPerson entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // The lookup uses the id string alone; this method adds no deletion
                            // flag or other filter.
                            entity = manager.GetEntity(id);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
		public tDebtPerson GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Starts as null and is set only by the manager call; a caller gets exactly what the
            // manager's code lookup produced.
            tDebtPerson entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // The code lookup is left entirely to the manager's GetEntityByCode,
                            // including how it treats a code held by no row or by several rows.
                            entity = manager.GetEntityByCode(code);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }

        /// <summary>
        /// 按Code取Id
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>字符值</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The final return compiles because the only assignment lies
            // on the path that does not throw.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // Equivalent to GetProperty with the condition Code = code and the Id
                            // column as target. For example, code "A01" yields the Id string of
                            // the row whose code column holds "A01".
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tDebtPerson.FieldCode, code), tDebtPerson.FieldId);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 按Code取Name
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>字符值</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // Same lookup as GetIdByCode but returns the Name column. A caller
                            // needing both values makes two calls, each opening its own pair of
                            // connections.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tDebtPerson.FieldCode, code), tDebtPerson.FieldName);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="Id">编号</param>
        /// <returns>字符值</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // Here the condition key is the Id column, making this GetProperty by
                            // Id with the target fixed to the Name column.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tDebtPerson.FieldId, Id), tDebtPerson.FieldName);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 取属性值
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>对象</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The Id and the requested column both appear in the text log, so a single line
            // identifies which value was read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // targetField is any column name chosen by the caller and is forwarded
                            // unchanged; the condition is always the Id column.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tDebtPerson.FieldId, id), targetField);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 取属性值
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字符串</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens, so a pair whose value
            // is null throws NullReferenceException here and is not recorded in the exception log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // The single condition pair is passed through unchanged, so callers
                            // may filter on any column, not only Id or Code.
                            returnValue = manager.GetProperty(parameter, targetField);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 取属性值
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字符串</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // All pairs are handed over together. How they combine into one
                            // condition, and which value comes back when several rows match, is
                            // decided by the manager.
                            returnValue = manager.GetProperty(parameters, targetField);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds the affected-row count reported by the manager; stays 0 only if the manager
            // reports 0.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // In the property setters the operation log entry is written only after the
                    // update succeeds, so it can carry the change log. A failed update leaves only
                    // exception log entries.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // The change log is built before SetProperty runs, while the row still
                            // holds its prior values. Swapping the two calls would hand
                            // GetUpdateLog a row that is already changed.
                            string changeLog = manager.GetUpdateLog(id, parameters);
                            // No transaction is begun around this single update.
                            returnValue = manager.SetProperty(id, parameters);
                            // The entry text combines the Id with the change log built before the
                            // update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + changeLog);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新集</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // The condition is first resolved to one Id string through
                            // GetProperty. Only that Id is then logged and updated, following the
                            // same steps as the Id-based overload instead of updating by the
                            // condition directly.
                            string id = manager.GetProperty(whereParameter, tDebtPerson.FieldId);
                            // As in the Id-based overload, the change log must be taken before the
                            // update below.
                            string changeLog = manager.GetUpdateLog(id, parameters);
                            returnValue = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + changeLog);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新集</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // Every Id matching the list of conditions is collected first. Each
                            // row is then logged and updated on its own, and the counts add up:
                            // three matching Ids each reporting one row give 3, and no match gives
                            // 0.
                            string[] ids = manager.GetProperties(whereParameters, tDebtPerson.FieldId);
                            // No transaction is begun in this overload. If one update throws
                            // partway through, rows updated earlier in the loop keep their new
                            // values while the error propagates.
                            foreach (string id in ids)
                            {
                                string changeLog = manager.GetUpdateLog(id, parameters);
                                returnValue += manager.SetProperty(id, parameters);
                                // One operation log entry is written per Id, right after that Id's
                                // update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + changeLog);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="name">名</param>
        /// <param name="values">值</param>
        /// <param name="parameter">更新集</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over object[] calls ToString on each element for the log text only. A
            // null values array throws ArgumentNullException here, before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values)
                + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction covers the Id lookup and all updates on the business
                            // helper, so either every matched row takes the new value or, on an
                            // exception, none does. Operation log entries go through the
                            // user-center helper and are outside this transaction.
                            dbHelper.BeginTransaction();
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // Rows are matched on the named column against the given values, and
                            // only their Ids are kept for the loop.
                            string[] ids = manager.GetProperties(name, values, tDebtPerson.FieldId);
                            foreach (string id in ids)
                            {
                                // This overload takes one update pair, so the single-pair forms of
                                // GetUpdateLog and SetProperty are used.
                                string changeLog = manager.GetUpdateLog(id, parameter);
                                returnValue += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + changeLog);
                            }
                            // Commit happens only after every Id has been updated and logged.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs first; the exception is then logged and rethrown.
                            // Operation log entries already written for this call are not part of
                            // this rollback.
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="name">名</param>
        /// <param name="values">值</param>
        /// <param name="parameters">更新集</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log line shows the match column, its values and the update pairs; as in
            // SetProperty04, a null values array throws here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction covers the optional Id lookup and every update, so
                            // the whole call succeeds or is rolled back as one unit.
                            dbHelper.BeginTransaction();
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);

                            string[] ids = null;
                            // When the lower-cased name equals "id", the values are used as Ids
                            // directly and no lookup runs: values {5, 7} become Ids {"5","7"}. For
                            // any other name, such as "Code", the matching Ids are looked up
                            // first. A null name throws here, inside the try, and leads to the
                            // rollback.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tDebtPerson.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each Id gets its own change log, update and operation log entry, and
                            // the affected counts are summed into returnValue.
                            foreach (string id in ids)
                            {
                                string changeLog = manager.GetUpdateLog(id, parameters);
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + changeLog);
                            }

                            // Both the lookup path and the direct-Id path end in this single
                            // commit.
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="ids">源ID</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新ID</param>
        /// <returns>影响记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined into the text line before anything else, so a null ids or
            // updateValues array throws ArgumentNullException here, before the length check below
            // can run.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids "
                + " in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 "+ string.Join(",", updateValues) +"）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // A start entry is logged before any work, in addition to the one entry per
                    // updated Id written inside the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);

                            // The lengths must match because the two arrays are paired by
                            // position. The check runs before the transaction begins, so a
                            // mismatch updates nothing. The exception is logged here and again by
                            // each enclosing catch as it is rethrown.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }

                            dbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. For example,
                            // ids {"x","y"} with values {"1","2"} set x's column to 1 and y's to
                            // 2.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The same one-pair update is built twice, once for the change log
                                // before the update and once for the update itself, so both see
                                // the same column and value.
                                string changeLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + changeLog);
                                // Incremented after the log entry, so i always matches the
                                // position of the current id when the pair is built.
                                i++;
                            }
                            // All paired updates commit together; if any single update throws, the
                            // catch rolls back the whole batch.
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 按编号批量更新
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="codes">源编号</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>影响记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code "
                + " in (" + string.Join(",", codes) + "），对应更新（列"+ updateField +"的值 "+ string.Join(",", updateValues) +"）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start entry is written here; operation log entries appear only per code
                    // inside the loop.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);

                            // The transaction begins before the loop. Unlike SetBatchProperties,
                            // this method does no length check. A shorter updateValues array
                            // throws IndexOutOfRangeException once i passes its end, and the catch
                            // rolls back every update made so far. Extra trailing values are never
                            // read.
                            dbHelper.BeginTransaction();
                            // i pairs codes and updateValues by position. For example, codes
                            // {"A","B"} with values {"1","2"} set the column to 1 where the code
                            // is A and to 2 where it is B.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Rows are updated by matching the code column directly, without
                                // resolving Ids first, and no change log is built. The log entry
                                // records only the code, the column and the new value.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(tDebtPerson.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Advanced after logging so the entry shows the same value that
                                // was just written.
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 取属性数组
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列值集</param>
        /// <param name="targetField">目标值</param>
        /// <returns>字符数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // As in the first GetDataTable overload, the text log renders the condition as
            // fieldName in (values), and a null values array throws before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件："+ fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // SetProperty04, SetProperty05 and BatchSetDeleteByCodes use the same
                            // manager call with the Id column as target, to turn a column
                            // condition into Ids.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 取属性数组
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="whereParameters">条件集</param>
        /// <param name="targetField">目标值</param>
        /// <returns>字符数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件："+ ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // The list-of-pairs counterpart; SetProperty03 calls the same manager
                            // method with the Id column to gather the rows it then updates one by
                            // one.
                            returnValue = manager.GetProperties(whereParameters, targetField);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="entity">数据实体</param>
        /// <returns>新生成的编号，如出错，返回空字符串</returns>
		public string Add(BaseUserInfo userInfo, tDebtPersonEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            string returnValue = string.Empty;
            // statusCode is set to empty up front, but statusMessage has no initial value. The
            // method compiles because every path that reaches the return has passed the
            // GetStateMessage call.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // The new Id comes straight from AddEntity. The status code is then
                            // fixed to OKAdd without inspecting that returned value.
                            returnValue = manager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text is looked up by the manager from the status code
                            // string.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written after the insert and carrying the new Id, so a failed insert
                            // leaves only exception log entries.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="entity">数据实体</param>
        /// <returns>大于或等于1:成功,小于1失败</returns>
		public int Update(BaseUserInfo userInfo, tDebtPersonEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int returnValue = 0;
            // statusCode starts empty, while statusMessage is assigned only on the success path,
            // as in Add.
            statusCode = string.Empty;
            string changeLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);

                            // The change log is built before UpdateEntity writes the entity, while
                            // the stored row still has its old values.
                            changeLog = manager.GetUpdateLog(entity);
                            // returnValue is whatever count UpdateEntity reports, and statusCode
                            // becomes OKUpdate without that count being examined.
                            returnValue = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // entity.Id is read after the update, so the log line uses the Id the
                            // entity holds at that point.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + changeLog);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="id">唯一键</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // For this delete method the operation log entry, with the Id, is written
                    // before the change, so the request is recorded even if marking the row fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // Passes false as the manager's second argument, the same value the
                            // list-based and Id-array overloads pass.
                            returnValue = manager.SetDeleted(id, false);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="parameter">条件式子</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called here and again in the operation log entry
            // below, so a pair with a null value throws NullReferenceException before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // This manager overload takes the pair alone, with no second argument,
                            // unlike the Id and list forms.
                            returnValue = manager.SetDeleted(parameter);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="parameters">条件式子</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The conditions are rendered into the operation log entry before the change
                    // is made.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // All conditions go to the manager as one list. No transaction is
                            // begun, since this manager call is the only write.
                            returnValue = manager.SetDeleted(parameters, false);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // Delegates to the single-pair SetDeleted with the condition Code =
                            // code, so every row the manager matches on that code is affected.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>(tDebtPerson.FieldCode, code));
                            // Unlike the other single delete methods, this entry is written after
                            // the change, so it appears only when the delete call returned
                            // normally.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="entities">数据实体集合</param>
        /// <returns>最后新增的编号</returns>
		public string BatchAdd(BaseUserInfo userInfo, tDebtPersonEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            // Overwritten on each insert, so the method returns the Id of the last entity added.
            // For example, three entities return the third Id, and an empty array returns the
            // empty string with status OKAdd.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // One transaction spans all inserts, so either every entity is added
                            // or, if any insert throws (a null entities array included), none is.
                            dbHelper.BeginTransaction();
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            foreach (tDebtPersonEntity entity in entities)
                            {
                                returnValue = manager.AddEntity(entity);
                                // One operation log entry per inserted entity, each carrying that
                                // entity's new Id.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set before the commit. If the commit itself throws,
                            // the catch rolls back and the exception propagates, so the caller
                            // never receives these status values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="entities">数据实体集合</param>
        /// <returns>大于或等于1:成功,小于1失败</returns>
		public int BatchUpdate(BaseUserInfo userInfo, tDebtPersonEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // Each entity's change log is built before its update, and the
                            // affected counts are summed. Two entities each reporting 1 give 2; an
                            // empty array gives 0, still with status OKUpdate.
                            foreach (tDebtPersonEntity entity in entities)
                            {
                                string changeLog = manager.GetUpdateLog(entity);
                                returnValue += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + changeLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit comes after all updates, so any failing entity rolls back the
                            // whole batch.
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量设置删除状态(通过编号)
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="ids">多个编号</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The whole Id array is joined into the text line; a null array throws
            // ArgumentNullException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："+ string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The full Id list is recorded once, before the change, rather than as one
                    // entry per Id.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id："+ string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // The transaction begins after the manager is created and wraps a
                            // single manager call that receives the whole Id array at once.
                            dbHelper.BeginTransaction();
                            // returnValue is the count reported by that one call, not a sum built
                            // in a loop.
                            returnValue = manager.SetDeleted(ids, false);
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 通过编号批量设置删除状态
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="codes">多个编号</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tDebtPersonManager manager = new tDebtPersonManager(dbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction begins; only the
                            // delete itself runs inside it.
                            ids = manager.GetProperties(tDebtPerson.FieldCode, codes, tDebtPerson.FieldId);

                            dbHelper.BeginTransaction();
                            // Same manager call as BatchSetDelete, fed with the resolved Ids
                            // rather than with caller-supplied ones.
                            returnValue = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Written after the commit, and it lists the resolved Ids rather than
                            // the codes the caller sent, so the log ties the deletion to row Ids.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
    }
}
