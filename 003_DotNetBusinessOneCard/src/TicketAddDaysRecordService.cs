/*
 * Exposes renewal-day records as a WCF service in which every operation opens two database
 * helpers, one nested inside the other. The outer helper uses the user-center connection and only
 * records operation logs and exceptions; the inner one uses the business connection, where a
 * TicketAddDaysRecordManager or DbLogic does the actual read or write. The typical path is
 * StartDebug timing, a text log line, opening both connections, the manager call, an operation log
 * entry, closing both connections in finally blocks, and EndDebug. Multi-row writes in overloads
 * 04 and 05, the batch methods and the combined Add run inside a business-database transaction
 * that commits after the loop and rolls back on exception. The combined Add writes records, cards,
 * resource counts and history deletions in one transaction across several managers that share one
 * helper.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Business.OneCard;
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.ServiceModel;

    /// <summary>
    /// 天数续费记录
    /// 0、TicketAddDaysRecordService.svc.cs,TicketAddDaysRecordService.cs,ITicketAddDaysRecordService.cs(ITicketAddDaysRecordServiceAuto.cs)
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketAddDaysRecordService : MarshalByRefObject, ITicketAddDaysRecordService, ITicketAddDaysRecordServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "TicketAddDaysRecord";
        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo when a service instance is
        /// constructed, because readonly field initialisers run once per instance; a later change
        /// to BaseSystemInfo does not reach an instance that already exists. The user-center string
        /// opens the logging connection and the business string opens the data connection in every
        /// method below.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;


        #region 获取数据表 GetDataTable(Filter) +

        /// <summary>
        /// 获取数据表
        /// 返回DataTable，"TicketAddDaysRecord"
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The start time returned here is handed back to EndDebug just before the return. If
            // an exception propagates, control never reaches EndDebug, so a failed call leaves no
            // end timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log is written before any connection opens. With fieldName "Code" and
            // values {"A1","B2"} it reads "Code in (A1,B2)". A null values array makes string.Join
            // throw ArgumentNullException here, before any database is touched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // This empty table, already named, is only a starting value; the manager's result
            // replaces it on success, and on failure the exception propagates instead of returning
            // it.
            DataTable dt = new DataTable(TicketAddDaysRecordEntity.TableName);
            // The user-center helper serves only logging in this method. It is opened first so
            // that a failure inside the business block can still be written through LogException
            // with this helper.
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection has to be open before the operation log below and
                    // before any LogException call that uses userDb.
                    userDb.Open(UserCenterDbConnection);
                    // The operation log is written before the query runs, so an entry exists for
                    // the call even if the business query later fails.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block, so it is closed
                    // and disposed before the user-center helper.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection opens after the log entry is written; a
                            // failure to open it is caught by the inner catch and logged through
                            // userDb.
                            dbHelper.Open(BusinessDbConnection);
                            // The manager is bound to this open business helper and to the calling
                            // user for the duration of this call.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The manager receives the filter field, the value array and
                            // FieldSortCode as the sort column. This overload takes no sort from
                            // the caller, so results are ordered by the sort-code column.
                            dt = manager.GetDataTable(fieldName, values, TicketAddDaysRecordEntity.FieldSortCode);
                            // The name is set again on the returned table. WCF serialisation of a
                            // DataTable fails when TableName is empty, and this keeps the returned
                            // name equal to TicketAddDaysRecordEntity.TableName whatever the
                            // manager produced.
                            dt.TableName = TicketAddDaysRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The inner catch logs through the user-center helper and rethrows.
                            // The outer catch then logs the same exception again, so one business
                            // failure produces two exception entries.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally runs on both success and failure; the using block
                            // then disposes the helper as well.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch receives failures from opening the user-center connection
                    // and from the operation log, as well as exceptions rethrown by the inner
                    // catch.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center helper is closed last, after the business helper, in the
                    // reverse order of opening.
                    userDb.Close();
                }
            }
            // Reached only when no exception escaped; pairs with the StartDebug value above.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="selectField">返回datatable 列，为空则返回表中全部列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>返回DataTable，TicketAddDaysRecord表名:TicketAddDaysRecordEntity.TableName</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Starts timing for this overload, which filters with a raw WHERE text instead of a
            // field and value list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log is written before the sort default is applied, so it shows the caller's raw
            // arguments. Null parts concatenate as empty text: selectField null, whereSql
            // "Enabled=1" and sort null log as "返回DT：，条件：Enabled=1，排序：".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column, so callers that omit sort
            // get the same ordering as the field/value overload.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketAddDaysRecordEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(TicketAddDaysRecordEntity.TableName);
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the log call so the operation entry and any exception entry
                    // can use this helper.
                    userDb.Open(UserCenterDbConnection);
                    // The label "获取数据表02" tells this overload's log entries apart from the other
                    // two GetDataTable overloads.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection used by the manager below; it stays open
                            // only inside this try block.
                            dbHelper.Open(BusinessDbConnection);

                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // selectField and whereSql go to the manager unchanged; per the
                            // contract, a null selectField returns all columns.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // The table is renamed so the serialised result carries the entity
                            // table name, as in the first overload.
                            dt.TableName = TicketAddDaysRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs through the user-center helper and rethrows; the outer catch
                            // logs it a second time.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether the query succeeded or not.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also catches a failure of userDb.Open, which happens before the business
                    // helper exists.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection after the business one is already closed.
                    userDb.Close();
                }
            }
            // Ends the timing started at the top of this overload.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">过滤条件数组 多个的话="and" 条件串起来</param>
        /// <param name="selectField">返回datatable 列，为空则返回表中全部列</param>
        /// <param name="sort">排序</param>
        /// <returns>返回DataTable，TicketAddDaysRecord表名:TicketAddDaysRecordEntity.TableName</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Starts timing for the overload that filters by a list of field/value pairs joined
            // with "and".
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text log; this
            // happens before the sort default is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // An empty sort falls back to FieldSortCode, as in the WHERE-text overload.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketAddDaysRecordEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(TicketAddDaysRecordEntity.TableName);
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The logging connection must be open before the operation log entry below.
                    userDb.Open(UserCenterDbConnection);
                    // "获取数据表03" marks entries from this overload.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection for the manager query.
                            dbHelper.Open(BusinessDbConnection);
                            // The manager works on the open business helper with the caller's
                            // identity.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The manager takes its arguments in a different order from this
                            // method's signature: selectField first, then the condition list, then
                            // sort. Keep this in mind when editing either side.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            // The entity table name is set again on the returned table for
                            // serialisation.
                            dt.TableName = TicketAddDaysRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Inner failure is logged and rethrown to the outer catch.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every exit path of the try.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs again and rethrows to the WCF caller; exception details reach the
                    // client because of IncludeExceptionDetailInFaults.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing only on success.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 取分页数据表 GetDataTableByPage +

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">要查询的列</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="group">分组统计</param>
        /// <returns>返回DataTable，TicketAddDaysRecord</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Starts timing for paged reads.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log records the page index but not the page size.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // A placeholder that DbLogic's result replaces.
            DataTable dt = new DataTable(TicketAddDaysRecordEntity.TableName);
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection first, as in the other reads.
                    userDb.Open(UserCenterDbConnection);
                    // The operation entry is written before the page query runs.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection that DbLogic will query.
                            dbHelper.Open(BusinessDbConnection);

                            // This read bypasses the manager and calls DbLogic directly, passing
                            // the table name and FieldId as the key column. recordCount is filled
                            // by DbLogic through the out parameter. Unlike GetDataTable, sort is
                            // not defaulted here and goes through exactly as given.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, TicketAddDaysRecordEntity.TableName, TicketAddDaysRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Sets the entity table name on the page table for serialisation.
                            dt.TableName = TicketAddDaysRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether or not paging succeeded.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Second log of any inner failure, plus failures of the logging connection
                    // itself.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Timing ends only when paging succeeded.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 取单个实体 GetEntity(object id) +

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>返回TicketAddDaysRecordEntity</returns>
        public TicketAddDaysRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Starts timing for reading one entity by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The Id is logged as given, before any lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // entity starts as null and is returned exactly as the manager hands it back.
            TicketAddDaysRecordEntity entity = null;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection before the operation entry.
                    userDb.Open(UserCenterDbConnection);
                    // The entry "取实体01" is written before the read.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection for the lookup.
                            dbHelper.Open(BusinessDbConnection);
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The string id is passed through unchanged; what is returned when no
                            // row matches is decided by the manager.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Second log entry for the same failure, then the exception propagates to the
                    // caller.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Logging connection closed last.
                    userDb.Close();
                }
            }
            // Ends timing on success.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>返回TicketAddDaysRecordEntity</returns>
        public TicketAddDaysRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Starts timing for reading one entity by its code instead of its Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The code is logged before the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Returned as the manager's result from GetEntityByCode.
            TicketAddDaysRecordEntity entity = null;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // Writes the "按编号取实体" operation entry before querying.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The lookup by code is done inside the manager; handling of duplicate
                            // codes is the manager's.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        #endregion

        #region 取单个属性,返回string GetProperty +

        /// <summary>
        /// 按Code取Id
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">用户编号</param>
        /// <returns>返回string值 TicketAddDaysRecord.Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Starts timing for turning a code into an Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The code is logged before the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned; every path through the nested try either assigns it or throws,
            // which satisfies definite assignment at the return.
            string result;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // Writes a fixed operation label with the method information.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // The manager used for the single-column read below.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // Builds one equality condition, Code = code, and asks for the FieldId
                            // column. For code "C01" the lookup is Code = "C01", returning that
                            // row's Id as a string.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketAddDaysRecordEntity.FieldCode, code), TicketAddDaysRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按Code获取名称
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Starts timing for reading the name column by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the code being resolved.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned inside the try or not at all, because failures throw.
            string result;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // Writes the operation entry before the read.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the column read.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // Same condition as GetIdByCode, Code = code, but the target column is
                            // FieldName.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketAddDaysRecordEntity.FieldCode, code), TicketAddDaysRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按Id获取名称
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Starts timing for reading the name column by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the Id being resolved.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only by the manager call below.
            string result;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // Writes the "按Id取Name" entry before the read.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the read.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The condition here is FieldId = Id, so Id "15" returns the name
                            // column of the row whose Id is "15".
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketAddDaysRecordEntity.FieldId, Id), TicketAddDaysRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据ID获取任意列的值
        /// </summary>
        /// <param name="id">TicketAddDaysRecord.Id</param>
        /// <param name="targetField">返回的列</param>
        /// <returns>一个列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Starts timing for reading any one column by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs both the Id and the requested column name.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Holds the single column value returned by the manager.
            string result;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // Writes the "获取属性01" entry.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the read.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // targetField is a caller-supplied column name passed straight to the
                            // manager; the condition is FieldId = id, as in GetNameById but with
                            // any column.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketAddDaysRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 根据过滤条件获取任意列的值
        /// </summary>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">返回的列</param>
        /// <returns>一个列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Starts timing for reading one column by an arbitrary single condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens, so a condition whose
            // Value is null throws NullReferenceException here. A condition ("Code","C01") with
            // target "Name" logs "Code=C01".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Set by the manager call.
            string result;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // Writes the "获取属性02" entry.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the read.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The caller's condition goes to the manager unchanged.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 返回查询字段
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">过滤条件集</param>
        /// <param name="targetField">返回的列</param>
        /// <returns>一个列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Starts timing for reading one column by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString formats the condition list for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Set by the manager call.
            string result;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // Writes the "获取属性03" entry.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the read.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The whole condition list is passed to the manager, which combines
                            // the conditions into one filter.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置属性 SetProperty(Id,field,value) +

        /// <summary>
        /// 设置属性 SetProperty(Id,field,value)
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">设置条件</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Starts timing for updating several columns of the row with a given Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the Id and the column/value pairs that will be written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the update returns a count.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; unlike the reads, no operation entry is written before the
                    // work, so a failed update leaves only exception entries.
                    userDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection; no transaction is started, so the
                            // single update stands on its own.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager used both to describe and to apply the change.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The change description is built before the write, so whatever it
                            // reads from the stored row reflects the state before the update.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Applies the column/value pairs to the row with this Id and returns
                            // the affected-row count.
                            result = manager.SetProperty(id, parameters);
                            // The operation entry is written only after the update succeeded, and
                            // carries the Id and the description built above.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown; no operation entry is written for a failed
                            // update.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Starts timing for updating the row found by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the condition and the updates, both formatted by ConvertUtil.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Holds the affected-row count.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection; the operation entry is written after the
                    // update.
                    userDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection, without a transaction.
                            dbHelper.Open(BusinessDbConnection);

                            // Manager for the lookup, the description and the update.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The condition is first resolved to a single Id string, and the
                            // update is then keyed by that Id rather than by the condition itself.
                            // With condition Code = "C01" whose row has Id "7", the update applies
                            // to Id "7".
                            string id = manager.GetProperty(whereParameter, TicketAddDaysRecordEntity.FieldId);
                            // Describes the change against the resolved Id before writing.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Writes by the resolved Id.
                            result = manager.SetProperty(id, parameters);
                            // Records the resolved Id, not the original condition.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Starts timing for updating every row matched by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs conditions and updates.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the counts of the per-row updates below.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection; this overload starts no transaction,
                            // unlike overloads 04 and 05.
                            dbHelper.Open(BusinessDbConnection);

                            // Manager shared by the lookup and the loop.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The conditions are resolved to an Id array first, and the rows are
                            // updated one Id at a time.
                            string[] ids = manager.GetProperties(whereParameters, TicketAddDaysRecordEntity.FieldId);
                            // An empty Id array skips the loop and returns 0. Because there is no
                            // transaction, if one update throws part way, the rows already updated
                            // stay updated.
                            foreach (string id in ids)
                            {
                                // Description is built per Id before that Id's write.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts add up: three matched Ids each updating one row give 3.
                                result += manager.SetProperty(id, parameters);
                                // One operation entry per updated Id.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="name">过滤条件数组</param>
        /// <param name="values">值串</param>
        /// <param name="parameters">条件集合</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Starts timing for setting one column on rows whose field name matches any of the
            // given values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over object[] uses each element's ToString, and null elements appear as
            // empty text; a null values array throws here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Accumulates the per-Id counts.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and all
                            // updates run in one transaction on this helper.
                            dbHelper.BeginTransaction();
                            // Manager bound to the transactional helper.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // Resolves the value list to Ids; values {"A","B"} on field "Code"
                            // give the Ids of the rows whose code is A or B.
                            string[] ids = manager.GetProperties(name, values, TicketAddDaysRecordEntity.FieldId);
                            // Each Id is updated and logged in turn inside the transaction.
                            foreach (string id in ids)
                            {
                                // This overload passes a single column/value pair, not a list.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Sums the affected rows across Ids.
                                result += manager.SetProperty(id, parameter);
                                // These entries go through the user-center connection, outside the
                                // business transaction, so they are not undone by a rollback
                                // below.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit happens only after every Id was updated; any exception in the
                            // loop skips it.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes first, undoing the lookup and updates, before the
                            // exception is logged.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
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
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="name">过滤条件数组</param>
        /// <param name="values">值串</param>
        /// <param name="parameters">条件集合</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Starts timing for setting several columns on rows chosen by a field and a value
            // list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the field, the values and the updates.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates per-Id counts.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers the optional lookup and all updates.
                            dbHelper.BeginTransaction();
                            // Manager bound to the transactional helper.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // The comparison ignores case, so "Id", "ID" and "id" all take the
                            // shortcut. A null name throws here, inside the try, so the
                            // transaction rolls back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, TicketAddDaysRecordEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // With name "ID" and values {5, null}, the shortcut gives Ids {"5",
                            // null} and both reach the manager unchanged; any other name first
                            // looks the Ids up.
                            foreach (string id in ids)
                            {
                                // Description is built per Id before the write.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Sums the affected rows.
                                result += manager.SetProperty(id, parameters);
                                // One operation entry per Id on the logging connection.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after the whole loop finished.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update from this call before logging.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新不同的数据，字段为统一字段
        /// </summary>
        /// <param name="ids">ID串</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">要更新的值串</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Starts timing for writing a different value of one column to each Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log; a null ids or updateValues array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates per-Id counts.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // A start entry is written before the length check, so it exists even when the
                    // arrays do not match.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for descriptions and updates.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // Ids and values are paired by position, so the arrays must have equal
                            // length. ids {"a","b"} with values {"1","2"} give a = 1 and b = 2.
                            if (ids.Length != updateValues.Length)
                            {
                                // On a mismatch this exception is logged here and then again by
                                // both catch blocks, before any transaction has begun.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userDb, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check passed.
                            dbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The description pairs this Id with its positional value.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // Writes the value at index i to the same column for this Id.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One operation entry per Id.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advances the positional index for the next Id.
                                i++;
                            }
                            // Commit after all pairs were written.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the pairs already written in this call.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按照编号批量更新不同的数据，字段为统一字段
        /// </summary>
        /// <param name="codes">代码串</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">要更新的值串</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Starts timing for writing a different value of one column to each code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs codes and values; null arrays throw here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates per-code counts.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection; no start entry is written in this variant.
                    userDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager created before the transaction starts; it shares the same
                            // helper either way.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // No length check is made. With three codes and two values, the third
                            // iteration throws IndexOutOfRangeException and the first two updates
                            // roll back; extra values beyond the code count are ignored.
                            dbHelper.BeginTransaction();
                            // Positional index into updateValues.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates directly by the code condition, without resolving an Id
                                // or building a change description.
                                result += manager.SetProperty(new KeyValuePair<string, object>(TicketAddDaysRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The entry records the code, the column and the new value instead
                                // of a description.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Advances the positional index.
                                i++;
                            }
                            // Commit after all codes were processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the updates from this call.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取属性列表,返回string[] GetProperties +

        /// <summary>
        /// 根据过滤条件返回列集
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">过滤条件数组</param>
        /// <param name="values">串值</param>
        /// <param name="targetField">查询的列</param>
        /// <returns>返回列集</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Starts timing for reading one column from every row whose field is in a value list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the filter as "field in (values)"; a null values array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Holds one value per matched row.
            string[] result;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // Writes the "取多属性01" entry before the read.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the read.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);

                            // The same manager call is used inside SetProperty 04 and 05 and in
                            // BatchSetDeleteByCodes to turn values into Ids.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据过滤条件返回列集
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="whereParameters">过滤条件数组</param>
        /// <param name="targetField">查询的列</param>
        /// <returns>返回列集</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Starts timing for reading one column from every row matching a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the conditions and the target column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // One value per matched row.
            string[] result;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // Writes the "取多属性02" entry.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the read.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);

                            // The same lookup SetProperty 03 uses to find the Ids it updates.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 增删改 +
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="entity">TicketAddDaysRecordEntity</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <returns>返回新增后的ID</returns>
        public string Add(BaseUserInfo userInfo, TicketAddDaysRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Starts timing for inserting one record.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged, not the entity content.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Returned as the new Id; stays empty only if the manager returns empty.
            string strResult = string.Empty;
            // statusCode is pre-set, while statusMessage is assigned only on the success path; on
            // failure the exception propagates and neither out value reaches the caller.
            statusCode = string.Empty;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection; the single insert runs without an
                            // explicit transaction.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the insert.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // AddEntity returns the Id of the inserted row as a string.
                            strResult = manager.AddEntity(entity);
                            // The status code is the text of StatusCode.OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the code into the message returned to the caller.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entry is written after the insert and includes the new Id.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + strResult + ")");
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strResult;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">TicketAddDaysRecordEntity，必须设置Id值</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, TicketAddDaysRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Starts timing for updating one whole entity, which must carry its Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Holds the affected-row count from UpdateEntity.
            int result = 0;
            // Pre-set; statusMessage is assigned only on success.
            statusCode = string.Empty;
            // Declared outside the try so it stays in scope for the log entry after the update.
            string updateLog = string.Empty;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the description and the update.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The description of the changes is built before UpdateEntity writes
                            // them, so it is based on the state before the update.
                            updateLog = manager.GetUpdateLog(entity);
                            // Writes the entity and returns the affected-row count.
                            result = manager.UpdateEntity(entity);
                            // Status code text of StatusCode.OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message derived from the status code by the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entry combines the entity Id with the description; a null Id
                            // would throw here after the write has already run.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Starts timing for setting the deleted state of one row by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the Id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Holds the affected-row count.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // Unlike SetDeletedByCode, the entry is written before the delete runs, so it
                    // exists even when the delete fails.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the delete.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The manager marks the row by its Id; the count it returns is passed
                            // back unchanged.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="parameters">过滤条件集合 ， 要执行更新的语句</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Starts timing for setting the deleted state by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // A condition with a null Value throws NullReferenceException here, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Holds the affected-row count.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // The condition text is written to the operation log before the delete runs.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the delete.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The condition goes to the manager as is, so it can affect every
                            // matching row, not just one.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="parameters">过滤条件集合 ， 要执行更新的语句</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Starts timing for setting the deleted state by a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the formatted conditions.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Holds the affected-row count.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // The condition list is logged before the delete.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the delete.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The whole list is handed over in one call, without a transaction.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Starts timing for setting the deleted state by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the code.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Holds the affected-row count.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the delete.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // Builds the condition Code = code and uses the single-condition
                            // delete, so every row with that code is affected.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(TicketAddDaysRecordEntity.FieldCode, code));
                            // The entry is written only after the delete succeeded.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code );

                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量执行添加操作
        /// </summary>
        /// <param name="entities">TicketAddDaysRecordEntity</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <returns>返回新增后的ID</returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketAddDaysRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Starts timing for inserting several records in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten by each insert, so the method returns only the Id of the last entity
            // added: for three entities it returns the third one's Id, and for an empty array it
            // returns empty text with status OKAdd.
            string strResult = string.Empty;
            // statusMessage is set only inside the try.
            statusCode = string.Empty;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // All inserts share one transaction and stand or fall together.
                            dbHelper.BeginTransaction();
                            // Manager bound to the transactional helper.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // Entities are inserted in array order; a null array throws inside the
                            // try and rolls back.
                            foreach (TicketAddDaysRecordEntity entity in entities)
                            {
                                // Each insert returns its new Id.
                                strResult =  manager.AddEntity(entity);
                                // One entry per inserted Id, written on the logging connection
                                // outside the transaction.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + strResult + "）");
                            }
                            // Status is set before the commit, but on a commit failure the
                            // exception propagates and the caller never receives it.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Makes every insert of this call permanent at once.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all inserts of this call.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strResult;
        }

        /// <summary>
        /// 批量执行更新操作
        /// </summary>
        /// <param name="entities">TicketAddDaysRecordEntity</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <returns>返回受影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketAddDaysRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Starts timing for updating several entities in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Accumulates affected rows across entities.
            int result = 0;
            // statusMessage is set only on success.
            statusCode = string.Empty;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction for all updates.
                            dbHelper.BeginTransaction();
                            // Manager bound to the transactional helper.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // Entities are processed in array order.
                            foreach (TicketAddDaysRecordEntity entity in entities)
                            {
                                // Description built per entity before its write.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Counts add up: four entities each updating one row give 4.
                                result += manager.UpdateEntity(entity);
                                // One entry per entity with its Id and description.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Status text of OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message from the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit after every entity was written.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update of this call.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除标志(主键)
        /// </summary>
        /// <param name="ids">主键数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Starts timing for setting the deleted state of several Ids at once.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the joined Ids; a null array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            // Holds the count returned by the array delete.
            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    // The Ids are logged before the delete, so the entry exists even if the delete
                    // fails and rolls back.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager created before the transaction starts; it shares the helper
                            // either way.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // The transaction wraps a single manager call, so whatever that call
                            // writes commits or rolls back together.
                            dbHelper.BeginTransaction();
                            // The array overload of SetDeleted takes every Id in one call.
                            result = manager.SetDeleted(ids);
                            // Commits the delete.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the delete.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除标志(编码)
        /// </summary>
        /// <param name="codes">编码数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Starts timing for setting the deleted state of the rows with the given codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the joined codes.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Holds the count returned by the array delete.
            int result = 0;
            // Declared outside the try so the resolved Ids are available for the log entry after
            // the commit.
            string[] ids = null;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Manager for the lookup and the delete.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so the
                            // lookup itself is not part of it.
                            ids = manager.GetProperties(TicketAddDaysRecordEntity.FieldCode, codes, TicketAddDaysRecordEntity.FieldId);
                            // The transaction covers only the delete.
                            dbHelper.BeginTransaction();
                            // Deletes by the resolved Ids rather than by the codes.
                            result = manager.SetDeleted(ids);
                            // Commits the delete.
                            dbHelper.CommitTransaction();
                            // The entry is written after the commit and lists the resolved Ids,
                            // not the codes that were passed in.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the delete if it had begun.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Outer log and rethrow.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userDb.Close();
                }
            }
            // Ends timing.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 天数续费记录上下补录
        /// </summary>
        /// <param name="statusCode">返回状态代码</param>
        public string Add(BaseUserInfo userInfo, List<TicketAddDaysRecordEntity> TicketAddDaysRecordEntityLst, List<cardEntity> cardEntityLst, List<tCardResCountEntity> tCardResCountEntityLst, List<tCardResCountHisEntity> tCardResCountHisEntityLst, out string statusCode, out string statusMessage)
        {
            // Returned unchanged, so success yields empty text; the outcome is carried by
            // statusCode.
            string result = "";
            // Both out values are set up front so any return path has them assigned.
            statusCode = string.Empty;
            // Unlike the single Add, the message here stays empty even on success.
            statusMessage = string.Empty;

            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened, though this method writes no operation
                    // or exception entries through it.
                    userDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection shared by every manager below.
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers four steps in order: records added, cards and
                            // their linked tables updated, resource counts added or updated, and
                            // history rows deleted. A failure in any step undoes all of them.
                            dbHelper.BeginTransaction();

                            // Manager for the renewal records.
                            TicketAddDaysRecordManager manager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // A null list throws NullReferenceException inside the try, which
                            // rolls back; an empty list simply skips this step.
                            for (int i = 0; i < TicketAddDaysRecordEntityLst.Count; i++)
                            {
                                // The Ids returned by Add are not kept.
                                manager.Add(TicketAddDaysRecordEntityLst[i]);
                            }

                            // The card and ticket-kind managers are built on the same helper, so
                            // their writes join the open transaction.
                            cardManager cardManager = new cardManager(dbHelper, userInfo);
                            ticketkindManager ticketkindManager = new ticketkindManager(dbHelper, userInfo);
                            // Each card is handled in three parts: the card row, its row in
                            // t_CardNoAndPeople, and, for some ticket kinds, tVIPMemberCard.
                            for (int i = 0; i < cardEntityLst.Count; i++)
                            {
                                // Updates the card entity itself first.
                                cardManager.Update(cardEntityLst[i]);
                                // Copies the card's Starttime and Endtime into BeginDate and
                                // EndDate of the t_CardNoAndPeople row matching both cardno and
                                // Orderno. GetParameter yields the placeholder syntax for the
                                // configured database type, and MakeParameter binds the values.
                                dbHelper.ExecuteNonQuery("update t_CardNoAndPeople set BeginDate=" + dbHelper.GetParameter("BeginDate") + ",EndDate=" + dbHelper.GetParameter("EndDate") + " where cardno =" + dbHelper.GetParameter("Cardno") + " and Orderno=" + dbHelper.GetParameter("Orderno"),
                                    new IDbDataParameter[] { dbHelper.MakeParameter("BeginDate", cardEntityLst[i].Starttime), dbHelper.MakeParameter("EndDate", cardEntityLst[i].Endtime), dbHelper.MakeParameter("Cardno", cardEntityLst[i].Cardno), dbHelper.MakeParameter("Orderno", cardEntityLst[i].Orderno) });
                                // The ticket kind is looked up by the card's Kind_no; if no kind
                                // is returned, reading VIPMode throws and the whole transaction
                                // rolls back.
                                ticketkindEntity ticketkindEntity = ticketkindManager.GetEntity(cardEntityLst[i].Kind_no.ToString());
                                // Only kinds whose VIPMode is 1 or 9 also get their member card
                                // dates written; any other value leaves tVIPMemberCard untouched.
                                if (ticketkindEntity.VIPMode == 1 || ticketkindEntity.VIPMode == 9)
                                {
                                    // Writes the same Starttime and Endtime into bdate and edate
                                    // of the tVIPMemberCard row with the same cardno and Orderno.
                                    dbHelper.ExecuteNonQuery("update tVIPMemberCard set bdate=" + dbHelper.GetParameter("bdate") + ",edate=" + dbHelper.GetParameter("edate") + " where cardno =" + dbHelper.GetParameter("Cardno") + " and Orderno=" + dbHelper.GetParameter("Orderno"),
                                        new IDbDataParameter[] { dbHelper.MakeParameter("bdate", cardEntityLst[i].Starttime), dbHelper.MakeParameter("edate", cardEntityLst[i].Endtime), dbHelper.MakeParameter("Cardno", cardEntityLst[i].Cardno), dbHelper.MakeParameter("Orderno", cardEntityLst[i].Orderno) });
                                }
                            }

                            // Manager for the resource-count rows.
                            tCardResCountManager tCardResCountManager = new tCardResCountManager(dbHelper, userInfo);
                            // Each count entity is either inserted or updated.
                            for (int i = 0; i < tCardResCountEntityLst.Count; i++)
                            {
                                // The choice depends on the Id's text: empty or "0" means insert,
                                // any other value means update. Id 0 gives Add; Id 42 gives
                                // Update.
                                if (string.IsNullOrEmpty(tCardResCountEntityLst[i].Id.ToString()) || tCardResCountEntityLst[i].Id.ToString() == "0")
                                {
                                    // New count row.
                                    tCardResCountManager.Add(tCardResCountEntityLst[i]);
                                }
                                else
                                {
                                    // Existing count row, matched by its Id.
                                    tCardResCountManager.Update(tCardResCountEntityLst[i]);
                                }
                            }
                            // Manager for the count-history rows.
                            tCardResCountHisManager tCardResCountHisManager = new tCardResCountHisManager(dbHelper, userInfo);
                            // Every history entity passed in is removed by its Id.
                            for (int i = 0; i < tCardResCountHisEntityLst.Count; i++)
                            {
                                // Removes by Id through Delete, not through a deleted flag as the
                                // SetDeleted methods do.
                                tCardResCountHisManager.Delete(tCardResCountHisEntityLst[i].Id.ToString());
                            }

                            // Set before the commit; if the commit throws, the caller gets the
                            // exception instead of this code.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Commits the four steps together.
                            dbHelper.CommitTransaction();
                            // Returning from inside the try still runs the finally below; after a
                            // successful commit the InTransaction check there keeps it from
                            // rolling back.
                            return result;
                        }
                        catch (Exception ex)
                        {
                            // Undoes everything from this call; unlike the other methods, the
                            // failure is rethrown without being written to the exception log.
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Rolls back only if a transaction is still open on the way out, which
                            // covers exits where neither commit nor rollback completed; then the
                            // business connection closes.
                            if (dbHelper.InTransaction) dbHelper.RollbackTransaction();
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rethrows failures from the logging connection and inner failures unchanged,
                    // without logging.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last.
                    userDb.Close();
                }
            }
        }
        #endregion


    }
}
