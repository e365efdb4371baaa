/*
 * Exposes read, paging, insert, update, property-update and deletion-flag operations on tCardnoLog
 * entities as a WCF service, and every public method is built from one template. The method opens
 * a user-center connection first and keeps it open while a second, nested connection to the
 * business database does the work. That work goes through a short-lived tCardnoLogManager, or
 * through DbLogic for paging. The user-center connection carries only the operation log
 * (BaseLogManager) and the exception log (BaseExceptionManager), so audit records and business
 * rows go to different databases. Each call is wrapped in StartDebug/EndDebug timing plus a
 * LogUtil text line, and failures are logged and rethrown. Transactions are opened only by
 * SetProperty04/05, the SetBatch* methods and the Batch* methods.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using System.Collections.Generic;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    ///<summary>
    ///tCardnoLog服务服务接口实现。
    ///</summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tCardnoLogService : MarshalByRefObject, ItCardnoLogService, ItCardnoLogServiceAuto
    {
        /// <summary>
        /// Written as the service name into every operation-log entry this class records through
        /// BaseLogManager.Add, next to a short action label that differs per method.
        /// </summary>
        private string serviceName = "tCardnoLog";
        /// <summary>
        /// Connection string for the user-center database, read from BaseSystemInfo when the
        /// instance is created. Every method opens it on dbHelper and uses that connection only for
        /// operation-log and exception-log writes, never for tCardnoLog data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the tCardnoLog rows, also
        /// captured at construction. Every method opens it on dbHelperBusin and hands that helper
        /// to the manager or to DbLogic.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region 获取数据对象DataTable
        ///<summary>
        ///根据条件获取数据对象DataTable。
        ///</summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Timing starts before any other work and is closed by EndDebug just before the
            // return. When an exception escapes, EndDebug is skipped, so a failed call leaves no
            // end-of-timing call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join throws ArgumentNullException when values is null, so a null array fails
            // here, before any connection is opened and before any exception logging is possible.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Named empty table used as the starting value. It is replaced by the manager's table
            // on success, and it is never returned on failure because every catch rethrows.
            DataTable dtTable = new DataTable(tCardnoLogEntity.TableName);
            // The outer helper targets the user-center database. It is created and opened first
            // and closed last, so it stays available to record exceptions raised by the business
            // work nested inside it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Readers write their operation-log entry before touching business data, so
                    // the entry exists even when the query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // A separate factory call with BusinessDbType is used because the business
                    // database may be of a different type from the user-center one.
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            // The manager is bound to the business connection and the calling
                            // user, and lives only for this call.
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // Selects rows whose fieldName column holds one of values, ordered by
                            // the entity's sort-code column. For example, fieldName "Id" with
                            // values {"3","8"} returns at most the two matching rows.
                            dtTable = manager.GetDataTable(fieldName, values, tCardnoLogEntity.FieldSortCode);
                            // A DataTable without a TableName cannot be serialized in a WCF reply,
                            // so the name is reset here whatever the manager returned.
                            dtTable.TableName = tCardnoLogEntity.TableName;

                        }
                        catch (Exception ex)
                        {
                            // Failures from the business side are recorded through the user-center
                            // connection, which is still open at this point because its block
                            // encloses this one.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed on success and on failure before
                            // control goes back to the outer block.
                            dbHelperBusin.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures of the user-center open and log call, as well as exceptions
                    // rethrown from the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after all logging that could need it has run.
                    dbHelper.Close();
                }
            }
            // Reached only when no exception escaped. It pairs with the StartDebug value taken at
            // entry.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtTable;
        }

        ///<summary>
        ///根据条件获取数据对象DataTable。
        ///</summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // selectField, whereSql and sort are concatenated into the text log exactly as given;
            // null arguments appear as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort is replaced by the entity's sort-code column, so callers that
            // give no order still get rows in sort-code order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tCardnoLogEntity.FieldSortCode;
            }
            DataTable dtTable = new DataTable(tCardnoLogEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The action label distinguishes this overload from the other two table
                    // readers in the operation log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // whereSql is handed to the manager as a raw condition string, and a
                            // null selectField is left for the manager to interpret.
                            dtTable = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same serialization reason as in the first overload.
                            dtTable.TableName = tCardnoLogEntity.TableName;

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtTable;
        }

        ///<summary>
        ///根据条件获取数据对象DataTable。
        ///</summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The key/value conditions are rendered through ConvertUtil.ParametersToString for the
            // text line only; the pairs themselves go to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the whereSql overload: an empty sort becomes the sort-code column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tCardnoLogEntity.FieldSortCode;
            }
            DataTable dtTable = new DataTable(tCardnoLogEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // Conditions arrive as key/value pairs rather than SQL text. The
                            // manager call takes selectField before parameters, the reverse of
                            // this method's own parameter order.
                            dtTable = manager.GetDataTable(selectField, parameters, sort);
                            dtTable.TableName = tCardnoLogEntity.TableName;

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtTable;
        }
        #endregion

        #region 获取分页数据表
        /// <summary>
        /// 根据条件和排序等获取分页数据对象。
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group are not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // recordCount is an out parameter. The compiler accepts paths that leave it unassigned
            // only because every catch below rethrows.
            DataTable dtTable = new DataTable(tCardnoLogEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the paged query runs, like the other readers.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic with the table name
                            // and the Id column, and DbLogic fills recordCount. Unlike the
                            // non-paged table readers, an empty sort is passed on unchanged rather
                            // than replaced by the sort-code column.
                            dtTable = DbLogic.GetDataTableByPage(dbHelperBusin, out recordCount, tCardnoLogEntity.TableName, tCardnoLogEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so the paged table serializes under the entity's table name
                            // like the other results.
                            dtTable.TableName = tCardnoLogEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtTable;
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 获取实体。
        /// </summary>
        public tCardnoLogEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            // Starts as null and takes whatever the manager returns, so a missing Id yields
            // whatever GetEntity gives for no match.
            tCardnoLogEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Operation-log entry written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // Lookup by the primary key column through the manager.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 获取实体。
        /// </summary>
        public tCardnoLogEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetEntityByCode，获取实体 Code：" + code);
            // Starts as null; replaced only by the manager's result.
            tCardnoLogEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // Lookup by the Code column instead of Id.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        ///<summary>
        ///根据 Code 获取字段 Id。
        ///</summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            // Starts as the empty string and is replaced by the value GetProperty returns.
            string property = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // Builds the condition Code = code and reads the Id column. For
                            // example, code "A01" yields the Id of the row whose Code is "A01".
                            property = manager.GetProperty(new KeyValuePair<string, object>(tCardnoLogEntity.FieldCode, code), tCardnoLogEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        ///<summary>
        ///根据 Code 获取字段 Name。
        ///</summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            // Empty string until the manager answers.
            string property = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // Same Code condition as GetIdByCode, but the Name column is read
                            // instead of Id.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tCardnoLogEntity.FieldCode, code), tCardnoLogEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// 根据 Id 获取字段 Name。
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            // Empty string until the manager answers.
            string property = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // The condition is on the Id column and Name is read, the reverse
                            // direction of GetIdByCode.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tCardnoLogEntity.FieldId, Id), tCardnoLogEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region 获取单个列
        ///<summary>
        ///获取单个字段值。
        ///</summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Empty string until the manager answers.
            string property = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Operation-log entry written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // The condition is fixed to Id = id, while targetField is taken from
                            // the caller and passed through unchanged as the column to read.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tCardnoLogEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        ///<summary>
        ///获取单个字段值。
        ///</summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when Value is null, so a
            // pair with a null value fails here before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string property = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // The single caller-supplied pair is the whole condition.
                            property = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        ///<summary>
        ///根据条件参数获取字段理值。
        ///</summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ParametersToString is used as an extension method on the list to render the
            // conditions for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + parameters.ParametersToString() + "，获取数据列：" + targetField);
            string property = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // All pairs together form the condition; how they are combined is left
                            // to the manager.
                            property = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        ///<summary>
        ///根据条件更改单个值。
        ///</summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The update pairs are rendered into the text log before any database access.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + parameters.ParametersToString());
            // Stays 0 if the update call throws, but in that case the method rethrows rather than
            // returning it.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Writers open the user-center connection first but write the operation-log
                    // entry only after the update. A failed update therefore leaves no "设置属性"
                    // entry, only an exception entry.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // GetUpdateLog runs before SetProperty, so anything it reads from the
                            // stored row still has the pre-update values. Swapping the two lines
                            // would describe a row that has already changed.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // result is the count the manager reports for this single Id.
                            result = manager.SetProperty(id, parameters);
                            // The change description goes to the operation log through the
                            // user-center connection, tagged with the Id it applies to.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        ///<summary>
        ///根据条件更改单个值。
        ///</summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // whereParameter is rendered through the single-pair ParametersToString extension, and
            // parameters through the list version.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02" + "，条件：（" + whereParameter.ParametersToString() + "），更新：（" + parameters.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // The condition is first resolved to one Id through GetProperty, and
                            // only that Id is updated. If several rows match, only the one
                            // GetProperty returns changes; SetProperty03 is the overload that
                            // updates every match.
                            string id = manager.GetProperty(whereParameter, tCardnoLogEntity.FieldId);
                            // The change description is taken for the resolved Id before the
                            // write, as in SetProperty01.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // result is the count for that one Id.
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        ///<summary>
        ///根据条件更改单个值。
        ///</summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both condition and update lists appear in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03" + "，条件（：" + whereParameters.ParametersToString() + "），更新：（" + parameters.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // Every row that matches whereParameters is resolved to its Id first,
                            // so the update and its log entry run once per row.
                            string[] ids = manager.GetProperties(whereParameters, tCardnoLogEntity.FieldId);
                            // No transaction is begun on the business connection here, so each
                            // Id's update stands on its own. Updates made before a failing one
                            // remain in place.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts accumulate across Ids. For example, two Ids that each
                                // update one row give 2, and a condition that matches nothing
                                // gives 0.
                                result += manager.SetProperty(id, parameters);
                                // One operation-log entry is written per updated Id, inside the
                                // loop.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        ///<summary>
        ///根据条件更改单个值。
        ///</summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join throws on a null values array, so that case fails before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + parameter.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            // The transaction covers the Id lookup and every update, so a failure
                            // part-way rolls back all changes made by this call.
                            dbHelperBusin.BeginTransaction();
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // Ids of all rows whose name column equals any element of values.
                            string[] ids = manager.GetProperties(name, values, tCardnoLogEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Uses the single-pair overloads of GetUpdateLog and SetProperty,
                                // because only one column is changed.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Counts accumulate per Id as in SetProperty03.
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every Id has been updated and logged.
                            dbHelperBusin.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is logged. Operation-log entries
                            // already written through dbHelper are on the user-center connection,
                            // outside this transaction, so they are not undone.
                            dbHelperBusin.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        ///<summary>
        ///根据条件更改单个值。
        ///</summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both values and parameters are rendered before any database work; a null values
            // array throws in string.Join.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + parameters.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            // One transaction covers the Id resolution and all updates.
                            dbHelperBusin.BeginTransaction();
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            string[] ids = null;
                            // The comparison ignores case, so "Id", "ID" and "id" all take the
                            // direct path: values are used as Ids and no lookup query runs. For
                            // example, name "ID" with values {5, "7"} gives ids {"5","7"}, and a
                            // null element stays null and is passed on as an Id. Any other column
                            // name is resolved to Ids by querying. A null name throws here, inside
                            // the transaction.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tCardnoLogEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each resolved Id is updated with the full list of pairs and logged
                            // separately.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts accumulate per Id.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit happens only after the loop completes.
                            dbHelperBusin.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update of this call when any step fails.
                            dbHelperBusin.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更改单列值。
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays pass through string.Join, so a null ids or updateValues array throws
            // here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchProperties" + "，" + "批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A "-开始" entry is written before any update, and per-Id entries follow inside
                    // the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // The length check runs before the transaction and before any row
                            // changes. For example, 3 ids with 2 values is rejected outright.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch exception is logged here and then thrown into the
                                // catch below, which handles it like any other failure.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }

                            // All paired updates share one transaction.
                            dbHelperBusin.BeginTransaction();
                            // Position counter that pairs ids[i] with updateValues[i].
                            int intCountNumber = 0;
                            foreach (string id in ids)
                            {
                                // Pairs each Id with the value at the same position. For example,
                                // ids {"1","2"} and values {"x","y"} set updateField to "x" on row
                                // 1 and "y" on row 2.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[intCountNumber]));
                                // The same single-column pair is written, and the returned count
                                // is added to result.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[intCountNumber]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advanced after each Id so the next Id takes the next value.
                                intCountNumber++;

                            }
                            // Commit follows the last paired update.
                            dbHelperBusin.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusin.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更改单列值。
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join throws on a null codes or updateValues array before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);

                            // One transaction covers every code's update.
                            dbHelperBusin.BeginTransaction();
                            // No length check is made here. If updateValues is shorter than codes,
                            // the index goes out of range inside the transaction, and the catch
                            // below rolls back the earlier updates. Extra values beyond the number
                            // of codes are ignored.
                            int intCountNumber = 0;
                            foreach (string code in codes)
                            {
                                // Updates by the Code condition directly, without resolving Ids
                                // and without GetUpdateLog. If several rows share a code, the
                                // manager's condition update decides how many change, and the
                                // returned count is added to result.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tCardnoLogEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[intCountNumber]));
                                // The log entry records only the code, the field and the new
                                // value, since no before-image is taken.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[intCountNumber]);
                                // Moves to the value paired with the next code.
                                intCountNumber++;
                            }
                            dbHelperBusin.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusin.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取多个列
        ///<summary>
        ///获取数据列值 字符串 数组。
        ///</summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join throws on a null values array before the read begins.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Stays null until the manager returns.
            string[] property = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Operation-log entry written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // Returns targetField from every row whose fieldName is one of values.
                            // For example, fieldName "Code", values {"A","B"} and targetField "Id"
                            // give the Ids of those rows.
                            property = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        ///<summary>
        ///获取数据列值 字符串 数组。
        ///</summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02" + "，条件：" + whereParameters.ParametersToString() + "，获取列值数组：" + targetField);
            // Stays null until the manager returns.
            string[] property = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // All whereParameters together form the condition, and targetField is
                            // read from each matching row.
                            property = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region 新增
        /// <summary>
        /// 新增一个实体
        /// </summary>
        public string Add(BaseUserInfo userInfo, tCardnoLogEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Empty until the insert returns an Id.
            string strId = string.Empty;
            // statusCode starts empty. statusMessage gets no initial value, which the compiler
            // allows because every path that leaves without assigning it throws.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // The manager inserts the entity and returns its Id as text. That Id
                            // is both the return value and part of the log entry.
                            strId = manager.AddEntity(entity);

                            // The OKAdd enum value is turned into its name string, and the manager
                            // supplies the matching message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Add writes its operation-log entry only after the insert succeeds,
                            // unlike the readers.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + strId + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return strId;
        }
        #endregion

        #region 更新

        ///<summary>
        ///更新一个实体。
        ///</summary>
        public int Update(BaseUserInfo userInfo, tCardnoLogEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            // Set only on success; on failure the method throws, so callers never see the empty
            // value.
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // The change description is taken before UpdateEntity, for the same
                            // reason as in SetProperty01: afterwards the stored row would already
                            // hold the new values.
                            updateLog = manager.GetUpdateLog(entity);
                            // result is the count the manager returns for this entity.
                            result = manager.UpdateEntity(entity);

                            // Status code and message are set only after the update succeeds.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The log entry combines the entity's Id with the change description
                            // taken before the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 删除
        ///<summary>
        ///根据 Id 设置删除标志。
        ///</summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The Id is written to the text log before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01" + "，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the flag is set, so the entry exists even if SetDeleted later
                    // fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // result is the count the manager reports for this Id.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        ///<summary>
        ///根据条件设置删除标志。
        ///</summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException for a null value, so that
            // input fails before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is written to the operation log before the flag is set.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array overload of SetDeleted.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;

        }

        ///<summary>
        ///根据条件设置删除标志。
        ///</summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The condition list is rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03" + "，参数：" + parameters.ParametersToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition list is logged before the flag is set.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + parameters.ParametersToString());

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // The list is passed to the manager as given; an empty list is left to
                            // the manager to handle.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        ///<summary>
        ///根据代码删除对象。
        ///</summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode" + "，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // Builds the condition Code = code in place and reuses the array
                            // overload of SetDeleted.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tCardnoLogEntity.FieldCode, code) });
                            // Unlike the other SetDeleted overloads, this entry is written only
                            // after the flag is set successfully.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量操作
        ///<summary>
        ///批量新增。
        ///</summary>
        public string BatchAdd(BaseUserInfo userInfo, tCardnoLogEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Holds only the Id of the most recently added entity. For example, three entities
            // return the third one's Id, and an empty array returns the empty string.
            string strId = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            // One transaction covers all inserts, so a failure on any entity rolls
                            // back the ones added before it.
                            dbHelperBusin.BeginTransaction();
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            foreach (tCardnoLogEntity entity in entities)
                            {
                                // Each insert overwrites strId, so earlier Ids are kept only in
                                // the per-entity log entries.
                                strId = manager.AddEntity(entity);
                                // These entries go through the user-center connection and are not
                                // part of the business transaction, so a later rollback leaves
                                // them in place.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + strId + "）");
                            }

                            // Status is set after the loop and before the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit happens after every entity is inserted and logged.
                            dbHelperBusin.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert from this call.
                            dbHelperBusin.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return strId;
        }

        ///<summary>
        ///批量更新。
        ///</summary>
        public int BatchUpdate(BaseUserInfo userInfo, tCardnoLogEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            // One transaction covers every entity's update.
                            dbHelperBusin.BeginTransaction();
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            foreach (tCardnoLogEntity entity in entities)
                            {
                                // The change description is taken per entity before its update.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Counts accumulate across entities. For example, three entities
                                // that each update one row give 3.
                                result += manager.UpdateEntity(entity);
                                // One entry is written per entity, combining its Id with the
                                // change description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }

                            // Status is set only after every entity has been updated.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit follows the last update.
                            dbHelperBusin.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusin.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        ///<summary>
        ///根据 ID 数组进行批量操作——置删除标志。
        ///</summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join throws on a null ids array before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A single entry lists every Id and is written before the business connection
                    // is opened, so it exists even if the flagging fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // The transaction begins after the manager is created and covers the
                            // single call that flags all Ids.
                            dbHelperBusin.BeginTransaction();
                            // result is the count the manager reports for the whole array.
                            result = manager.SetDeleted(ids);
                            // Commit follows the single flagging call.
                            dbHelperBusin.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the flagging when it fails part-way.
                            dbHelperBusin.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        ///<summary>
        ///根据 codes 数组进行批量操作——置删除标志。
        ///</summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join throws on a null codes array before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusin = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusin.Open(BusinessDbConnection);
                            tCardnoLogManager manager = new tCardnoLogManager(dbHelperBusin, userInfo);
                            // Codes are resolved to Ids before the transaction opens, so the
                            // lookup is not part of it and only the flagging is rolled back on
                            // failure.
                            ids = manager.GetProperties(tCardnoLogEntity.FieldCode, codes, tCardnoLogEntity.FieldId);
                            // The transaction covers only the flagging of the resolved Ids.
                            dbHelperBusin.BeginTransaction();
                            // Flags the resolved Ids in one manager call.
                            result = manager.SetDeleted(ids);
                            dbHelperBusin.CommitTransaction();
                            // Logged only after the commit, and it lists the resolved Ids rather
                            // than the codes passed in.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the flagging if it or the commit fails.
                            dbHelperBusin.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusin.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Reached only after the commit and the log entry have both succeeded.
            return result;
        }
        #endregion

    }
}
