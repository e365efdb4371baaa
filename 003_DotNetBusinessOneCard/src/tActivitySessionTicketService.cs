/*
 * Exposes the tActivitySessionTicket table to service callers, reading it as tables, pages,
 * entities or column values and writing it through adds, updates, property sets and delete-flag
 * changes. Each method starts a debug timer and writes a text log line. It then opens the
 * user-center database for access and error logging and the business database for the data, and
 * hands the work to a new tActivitySessionTicketManager (DbLogic for paging). Finally blocks close
 * both connections. The only shared state is the service name and two connection strings copied
 * from BaseSystemInfo at construction. Most multi-row writers run inside one business transaction,
 * and failures are logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    ///<summary>
    /// 服务实现类
    ///</summary>
    [System.ServiceModel.ServiceBehavior(
    IncludeExceptionDetailInFaults = true
    )]
    public class tActivitySessionTicketService : MarshalByRefObject, ItActivitySessionTicketService, ItActivitySessionTicketServiceAuto
    {
        #region 获取数据表
        
        /// <summary>
        /// Returns the rows whose fieldName column matches any entry of values, ordered by the
        /// entity's sort-code column. userInfo and values must both be non-null, because the text
        /// log line reads userInfo.RealName and string.Join throws on a null array before any
        /// connection is opened. An empty values array still reaches the manager unchanged.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug hands back a start marker that EndDebug takes at the end. Because every
            // catch below rethrows, EndDebug runs for successful calls only.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log goes out before any database work, so a request is recorded there even
            // when a connection later fails to open.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
		    // This empty table only gives dtResult a value before the try blocks. Failures leave
		    // by rethrowing, so every path that reaches the return has replaced it with the
		    // manager's result.
		    DataTable dtResult = new DataTable(tActivitySessionTicketEntity.TableName);
            // The user-center helper is opened first and wraps the business helper because it
            // carries the access log and both exception logs. It has to stay open for the whole
            // business step, including the inner catch block.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // UserCenterDbConnection is the string captured from BaseSystemInfo when this
                    // service instance was built, so a later reassignment in BaseSystemInfo does
                    // not reach an existing instance.
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Read methods write their access entry before touching business data, so the
                    // entry exists even if the query then fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper is nested so that its finally block closes it before the
                    // outer finally closes the user-center helper.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // BusinessDbConnection is also copied at construction. Both helpers
                            // are created per call through DbHelperFactory and are not kept
                            // between calls.
                            dbHelper.Open(BusinessDbConnection);
                            // A new manager per call binds the business helper, just opened above,
                            // together with the caller's identity; no manager outlives the call.
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);

                            // FieldSortCode is passed as the order, so this overload returns a
                            // fixed ordering without any sort argument from the caller.
                            dtResult = tActivitySessionTicketManagerOBJ.GetDataTable(fieldName, values, tActivitySessionTicketEntity.FieldSortCode);

                            // 设置返回的表名
                            dtResult.TableName = tActivitySessionTicketEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The inner catch records the failure through the user-center helper,
                            // which is still open here. The bare throw keeps the original stack
                            // trace for the caller.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            // Close runs on success and on failure alike, before the using
                            // statement disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch covers failures from opening the user-center connection,
                    // from writing the access entry and anything rethrown from the business block.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    // Closing here, inside the using, releases the user-center connection whether
                    // or not the business work succeeded.
                    dbHelperUserCenter.Close();
                }
            }
            // Timing ends after both connections are closed, so the measured span includes opening
            // and closing them.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // On success this is the manager's table, renamed to the entity's table name.
            return dtResult;
        }

        /// <summary>
        /// Returns rows filtered by whereSql, projecting selectField and ordered by sort; all three
        /// default to null. whereSql reaches the manager as a plain string holding the condition
        /// text itself; the List overload below takes name-value conditions instead.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // whereSql and sort are logged as sent, before sort receives its default, so the log
            // shows the caller's original values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column. For example, sort = ""
            // becomes FieldSortCode, while sort = "Name DESC" passes through unchanged.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionTicketEntity.FieldSortCode;
            }
		    // Same placeholder as in the first overload; it is replaced before any return.
		    DataTable dtResult = new DataTable(tActivitySessionTicketEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The label distinguishes this overload from the other two GetDataTable
                    // overloads in the access log.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // The manager takes selectField first, then the condition, then the
                            // sort, which differs from this method's own parameter order.
                            dtResult = tActivitySessionTicketManagerOBJ.GetDataTable(selectField, whereSql, sort);

                            // 设置返回的表名
                            dtResult.TableName = tActivitySessionTicketEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtResult;
        }

        /// <summary>
        /// Filters by name-value pairs instead of SQL text. The pairs are rendered through
        /// ParametersToString for the text log. selectField and sort default to null, and sort gets
        /// the same sort-code fallback as the previous overload.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + parameters.ParametersToString() + "，排序：" + sort);
            // Same fallback as above, so an omitted sort still yields an order by the sort-code
            // column.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionTicketEntity.FieldSortCode;
            }
		    DataTable dtResult = new DataTable(tActivitySessionTicketEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // Here the condition list comes second, after selectField, matching
                            // the manager's overload rather than this method's order.
                            dtResult = tActivitySessionTicketManagerOBJ.GetDataTable(selectField, parameters, sort);

                            // 设置返回的表名
                            dtResult.TableName = tActivitySessionTicketEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtResult;
        }
        #endregion

        #region 分页

        /// <summary>
        /// Returns one page of rows and, through recordCount, the count DbLogic reports. Unlike the
        /// GetDataTable overloads, sort is required and gets no sort-code fallback: an empty sort
        /// goes to DbLogic as it is. whereSql and group are passed on as strings and default to
        /// null, like selectField.
        /// </summary>
        public DataTable GetDataTableByPage(
            BaseUserInfo userInfo, out int recordCount, string sort,
            int pageIndex, int pageSize,
            string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Of the paging arguments only pageIndex is logged; pageSize and group do not appear
            // in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：取分页数据表01，分页取DT：" + selectField + "，"  + "条件：" + whereSql + "，" + "排序：" + sort + "，" + "页：" + pageIndex);

		    DataTable dtResult = new DataTable(tActivitySessionTicketEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The access entry comes first, as in the other read methods.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // Paging bypasses the manager and calls DbLogic directly with the
                            // table name and the Id column. recordCount is assigned by this call.
                            // If the call throws, the method exits by rethrow, so no caller
                            // receives an unassigned count.
                            dtResult = DbLogic.GetDataTableByPage(dbHelper, out recordCount
                                , tActivitySessionTicketEntity.TableName
                                , tActivitySessionTicketEntity.FieldId
                                , sort, pageIndex, pageSize
                                , selectField, whereSql, group);

                            // 设置返回的表名
                            dtResult.TableName = tActivitySessionTicketEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtResult;
        }

        #endregion

        #region 实体操作

        /// <summary>
        /// Loads one entity by id. The variable starts null and is replaced only by the manager's
        /// result, so whatever GetEntity returns for an id with no row reaches the caller
        /// unchanged.
        /// </summary>
        public tActivitySessionTicketEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tActivitySessionTicketEntity tActivitySessionTicketEntityOBJ = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The label marks the id-based entity lookup in the access log.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // The manager is the only source of the entity, and this method does
                            // not inspect what it gets back.
                            tActivitySessionTicketEntityOBJ = tActivitySessionTicketManagerOBJ.GetEntity(id);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tActivitySessionTicketEntityOBJ;
        }
        
        /// <summary>
        /// Same flow as GetEntity, but the lookup key is the code column, through the manager's
        /// GetEntityByCode.
        /// </summary>
        public tActivitySessionTicketEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tActivitySessionTicketEntity tActivitySessionTicketEntityOBJ = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The access entry carries its own label, so code lookups can be told apart
                    // from id lookups.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            tActivitySessionTicketEntityOBJ = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tActivitySessionTicketEntityOBJ;
        }

        #endregion

        #region 属性

        /// <summary>
        /// Translates a code into an id by reading the Id column of the row whose Code column
        /// equals code.
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // result is left unassigned. The compiler accepts this because the only path that
            // reaches the return passes through the GetProperty call; every other path rethrows.
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // The filter pair is (FieldCode, code) and the target is FieldId. For
                            // code "T01" the manager is asked for the Id column where Code equals
                            // "T01", and that value is returned as a string.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketEntity.FieldCode, code), tActivitySessionTicketEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// Like GetIdByCode with the same code filter, but reads the Name column instead of Id.
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // Only the target column differs from GetIdByCode: FieldName instead
                            // of FieldId.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketEntity.FieldCode, code), tActivitySessionTicketEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// Reads the Name column of the row whose Id column equals the Id argument.
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);

                            // The filter pair uses FieldId, so this is the id-keyed counterpart of
                            // GetNameByCode.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketEntity.FieldId, Id), tActivitySessionTicketEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// Reads any single column, named by targetField, from the row with the given id.
        /// targetField is passed straight to the manager without checks here, so it is expected to
        /// name a column of this table.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // This is the general form of GetNameById: the same id filter with a
                            // column chosen by the caller.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Reads targetField from the row matching one name-value condition. parameter.Value must
        /// be non-null, because the text log calls ToString on it before any connection is opened.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // The pair is forwarded unchanged; its Key and Value are not checked
                            // here.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// Reads targetField from the row matching a list of name-value conditions. The result is a
        /// single string, so a condition that matches several rows yields whichever value the
        /// manager returns.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + parameters.ParametersToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates the columns listed in parameters on the row with the given id and returns the
        /// manager's count. Unlike the read methods, the access entry is written after the change
        /// and carries the update description, so a failed write leaves no access entry, only the
        /// exception log.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + parameters.ParametersToString());
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, while the row still holds its
                            // old values, so anything it reads from the row is read before the
                            // update.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The returned count is passed straight back, with no check that any
                            // row matched.
                            result = manager.SetProperty(id, parameters);
                            // The access entry embeds the id and the description captured before
                            // the write.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// Finds one row by a single name-value condition, then updates it by id. The lookup
        /// returns a single string, so at most one row is updated even if several match. Whatever
        /// GetProperty returns when nothing matches is passed on to GetUpdateLog and SetProperty as
        /// the id.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // whereParameter also goes through ParametersToString, so the text log shows both the
            // condition and the new values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + whereParameter.ParametersToString() + "）" + "，更新：（" + parameters.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // Resolving the id first lets this overload reuse the same id-based
                            // GetUpdateLog and SetProperty calls as SetProperty01.
                            string id = manager.GetProperty(whereParameter, tActivitySessionTicketEntity.FieldId);
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// Updates every row matching a list of conditions: the matching ids are fetched once, then
        /// each is updated in turn and the counts are summed. For three matching rows that each
        /// report 1, result is 3. With no matches the loop does not run and 0 is returned.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + whereParameters.ParametersToString() + "）" + "，更新：（" + parameters.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // Ids are collected before any update, so updates made in the loop
                            // cannot change which rows are visited.
                            string[] ids = manager.GetProperties(whereParameters, tActivitySessionTicketEntity.FieldId);
                            // No business transaction is opened in this overload, so each update
                            // in the loop is applied on its own.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                // One access entry is written per id, each one after that id's
                                // update.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
     
        /// <summary>
        /// Updates one column pair on every row whose name column holds any of values, inside a
        /// single business transaction. The id lookup, every update and the commit share that
        /// transaction, so a failure at any point rolls back all updates made by this call.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined for the log, so a null array fails here before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + parameter.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();        //SQLite下批量更新效率慢

                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // The lookup runs after BeginTransaction, inside the same transaction
                            // as the updates that follow.
                            string[] ids = manager.GetProperties(name, values, tActivitySessionTicketEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This overload passes a single pair rather than a list to both
                                // GetUpdateLog and SetProperty.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // Access entries go through the user-center helper, outside the
                                // business transaction. Entries already written for earlier ids
                                // remain even when a later failure rolls back their updates.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // The commit happens once, after the loop; nothing is committed per
                            // row.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs first, then the failure is logged through the
                            // user-center helper and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// Same as SetProperty04 but with a list of column pairs, plus a shortcut when the filter
        /// column is the id itself.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + parameters.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();        //SQLite下批量更新效率慢

                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            string[] ids = null;
                            // name is compared with "id" after lowercasing, so name = "ID" with
                            // values {5, "7"} skips the lookup and yields ids {"5", "7"}, while
                            // name = "Code" looks the ids up. name must be non-null, as ToLower is
                            // called on it.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tActivitySessionTicketEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Counts from each update are summed, as in SetProperty04.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// Updates one column with a different value per row: ids[i] receives updateValues[i]. For
        /// ids {"a", "b"} and values {"1", "2"}, row a gets "1" and row b gets "2", and the result
        /// is the sum of the two counts.
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "）" + "，对应更新（" + "列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // A start entry is written before any business work, in addition to the one
                    // entry per updated row.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // The length check runs before BeginTransaction and before any update,
                            // so mismatched arrays, such as three ids with two values, stop the
                            // call before any row is changed.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                                throw ex;
                            }
                            // All per-row updates below share this transaction and are committed
                            // together after the loop.
                            dbHelper.BeginTransaction();       //SQLite使用事务批量 更新 效率快
                            // index walks updateValues in step with the foreach over ids.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The pair built from updateField and the matching value is used
                                // for both the description and the update.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                index = index + 1;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
      
        /// <summary>
        /// Updates one column per code rather than per id: codes[i] selects the rows whose Code
        /// column equals it and sets updateField to updateValues[i]. updateValues must hold at
        /// least as many entries as codes, since it is read by the same index.
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（" + "列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();        //SQLite使用事务批量 更新 效率快
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // This uses the manager's overload that takes a condition pair and
                                // an update pair, so no id lookup and no update description happen
                                // per code.
                                result += manager.SetProperty(
                                    new KeyValuePair<string, object>(tActivitySessionTicketEntity.FieldCode, code)
                                    , new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The access entry records the code, the column and the new value
                                // directly, instead of a description from GetUpdateLog.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index = index + 1;
                            }
                            // As in the other batch writers, all codes are committed together or
                            // rolled back together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
    
        /// <summary>
        /// Returns the targetField values of rows whose fieldName column holds any entry of values.
        /// The batch writers make the same manager call to turn codes or other keys into ids.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            result = manager.GetProperties(fieldName, values,targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
      
        /// <summary>
        /// Returns the targetField values of every row matching the condition list; SetProperty03
        /// makes the same manager call to collect ids.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + whereParameters.ParametersToString() + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager manager = new tActivitySessionTicketManager(dbHelper, userInfo);
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        
        #region 增加

        /// <summary>
        /// Inserts one entity and returns the string that AddEntity returns, which is also logged
        /// as the new Id. statusCode is cleared first. Both status outputs are set only after the
        /// insert succeeds, which the compiler allows because failed calls leave by rethrowing.
        /// </summary>
        public string Add(BaseUserInfo userInfo,  tActivitySessionTicketEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // AddEntity is the same manager method BatchAdd uses; the entity is
                            // passed as the caller built it.
                            result = tActivitySessionTicketManagerOBJ.AddEntity(entity);
                            // The status code is the name of the OKAdd value, and GetStateMessage
                            // turns that code into the message returned to the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tActivitySessionTicketManagerOBJ.GetStateMessage(statusCode);
                            // The entry is written after the insert so that it can include the
                            // returned Id.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 修改
        
        /// <summary>
        /// Updates a whole entity and returns the manager's count, with the same status-output
        /// pattern as Add but using OKUpdate.
        /// </summary>
        public int Update(BaseUserInfo userInfo,  tActivitySessionTicketEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the try so its scope covers the log call; it stays empty until
            // GetUpdateLog runs.
            string updateLog = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);

                            // The update description is taken before UpdateEntity, while the
                            // stored row still holds its old values.
                            updateLog = tActivitySessionTicketManagerOBJ.GetUpdateLog(entity);

                            result = tActivitySessionTicketManagerOBJ.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tActivitySessionTicketManagerOBJ.GetStateMessage(statusCode);

                            // entity.Id is read after the update to build the access entry.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 删除

        /// <summary>
        /// Sets the delete state for one id through the manager, passing false as its second
        /// argument, and returns the manager's count. The access entry is written first, so it
        /// exists even if the update then fails.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // SetDeleted03 and both batch delete methods pass the same false flag
                            // to their manager calls.
                            result = tActivitySessionTicketManagerOBJ.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// Sets the delete state on rows matching one name-value pair. parameter.Value must be
        /// non-null, since both the text log and the access entry call ToString on it before the
        /// business connection is opened.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // This manager overload takes no flag argument, unlike the id and list
                            // forms.
                            result = tActivitySessionTicketManagerOBJ.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// Sets the delete state on rows matching a list of conditions, with the same false flag as
        /// the id form.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + parameters.ParametersToString());
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The condition list is rendered again for the access entry, which is written
                    // before the change.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + parameters.ParametersToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            result = tActivitySessionTicketManagerOBJ.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Sets the delete state on rows whose Code column equals code, using the pair overload of
        /// SetDeleted. Here the access entry follows the change, so it is written only on success.
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            result = tActivitySessionTicketManagerOBJ.SetDeleted(new KeyValuePair<string, object>(tActivitySessionTicketEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 批量

        /// <summary>
        /// Inserts each entity in turn inside one business transaction. result holds the value
        /// returned for the last entity added. An empty array begins and commits a transaction with
        /// no inserts and returns string.Empty.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tActivitySessionTicketEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();        //SQLite下批量插入效率慢
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // A failure on any entity rolls back every insert made so far in this
                            // call, but access entries already written for those inserts stay in
                            // the user-center database.
                            foreach (tActivitySessionTicketEntity entity in entities)
                            {
                                result = tActivitySessionTicketManagerOBJ.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status outputs are set before the commit. If the commit throws, the
                            // method rethrows and the caller receives no status.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tActivitySessionTicketManagerOBJ.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates each entity inside one business transaction and sums the counts; two entities
        /// that each report 1 give 2.
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tActivitySessionTicketEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();        //SQLite下批量更新效率慢
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            foreach (tActivitySessionTicketEntity entity in entities)
                            {
                                // Each description is taken just before that entity's update, so
                                // an entity listed twice sees the first update's result.
                                string updateLog = tActivitySessionTicketManagerOBJ.GetUpdateLog(entity);
                                result += tActivitySessionTicketManagerOBJ.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tActivitySessionTicketManagerOBJ.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Sets the delete state for all ids in one manager call inside a transaction. ids must be
        /// non-null, as it is joined for both logs. The access entry listing the ids is written
        /// before the change, so it remains even if the change is rolled back.
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",",ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();        //SQLite下批量编辑效率慢
                            // A single call handles the whole array, so the returned count is the
                            // manager's total for all ids.
                            result = tActivitySessionTicketManagerOBJ.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Turns codes into ids with the same GetProperties lookup used elsewhere, then sets the
        /// delete state on those ids in one transaction.
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            string[] ids = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so only the delete-state
                            // change is covered by the transaction.
                            ids = tActivitySessionTicketManagerOBJ.GetProperties(tActivitySessionTicketEntity.FieldCode, codes, tActivitySessionTicketEntity.FieldId);
                            dbHelper.BeginTransaction();        //SQLite下批量删除效率慢
                            result = tActivitySessionTicketManagerOBJ.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // The access entry follows the commit and lists the resolved ids
                            // rather than the codes; a failed call writes none.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
       
        /// <summary>
        /// Inserts or updates each entity in one transaction, choosing by Id. An entity with a null
        /// or empty Id is treated as new, and any other entity as an existing row.
        /// </summary>
        public int BatchAddUpdate(BaseUserInfo userInfo, tActivitySessionTicketEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime =BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();        //SQLite下批量更新效率慢
                            tActivitySessionTicketManager tActivitySessionTicketManagerOBJ 
                                = new tActivitySessionTicketManager(dbHelper, userInfo);
                            foreach (tActivitySessionTicketEntity entity in entities)
                            {
                                // For example, {Id = "", Code = "T9"} becomes Id "T9" and is
                                // inserted, while {Id = "42"} is updated in place.
                                if (String.IsNullOrEmpty(entity.Id))
                                {
                                    // The new row's Id is taken from Code, and the entity object
                                    // passed in is changed, so callers see the assigned Id
                                    // afterwards.
                                    entity.Id = entity.Code;
                                    // Inserts go through the manager's Add and write no access
                                    // entry, unlike the update branch.
                                    tActivitySessionTicketManagerOBJ.Add(entity);
                                }
                                else
                                {
                                    result = tActivitySessionTicketManagerOBJ.UpdateEntity(entity);
                                    string updateLog = tActivitySessionTicketManagerOBJ.GetUpdateLog(entity);
                                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                                }
                            }
                            // OKUpdate is reported for the whole batch, including calls that only
                            // inserted.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tActivitySessionTicketManagerOBJ.GetStateMessage(statusCode);
                            // Inserts and updates are committed together, after the loop has
                            // handled every entity.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
        
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "tActivitySessionTicket";

        /// <summary>
        /// 用户中心库连接字符串
        /// </summary>
        private readonly string UserCenterDbConnection  = BaseSystemInfo.UserCenterDbConnection;
        
        /// <summary>
        /// 业务数据库连接字符串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

    }
}
