/*
 * Exposes reads, updates, inserts and deletion-flag changes on the tequipiniEntity table through a
 * service class, most methods delegating the actual data work to a tequipiniManager. Every public
 * method follows the same envelope: StartDebug, a LogUtil line, a user-center helper opened for
 * the operation log and exception log, a business helper opened for the data work, both closed in
 * finally blocks, and finally EndDebug. Exceptions are logged through the user-center helper and
 * rethrown, so callers always see the failure. Multi-row writes and the methods that also touch
 * PosParaSet, tPosDownTask or tequip_detail rows run inside a business transaction that is rolled
 * back on any exception. No helper, manager or transaction is shared between calls; the only
 * instance state is the service label and the two connection strings.
 */
using DotNet.Business;
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using System.Linq;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tequipiniService
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tequipiniService : MarshalByRefObject, ItequipiniService, ItequipiniServiceAuto
    {
        /// <summary>
        /// 服务
        /// </summary>
        private string serviceName = "tequipini";
        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo once, when the service instance
        /// is constructed, so a later reassignment in BaseSystemInfo reaches only instances created
        /// afterwards. UserCenterDbConnection feeds the helper that writes operation and exception
        /// logs; BusinessDbConnection feeds the helper that reads and writes the tequipini data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 按字段值列表获取数据表
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that must be handed back to EndDebug at the end of
            // the method. Because every failure below is rethrown, EndDebug is reached only on the
            // successful path. This overload returns the rows whose fieldName column matches any
            // entry of values, ordered by FieldSortCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Every method reads userInfo.RealName here, so a null userInfo throws before any
            // connection opens. string.Join on a null values array likewise throws
            // ArgumentNullException at this point, before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Only a placeholder: on success it is replaced by the manager's result, and any
            // failure before that assignment is rethrown, so this instance is never what the
            // method returns.
            DataTable dataTable = new DataTable(tequipiniEntity.TableName);
            // The user-center helper is opened first and closed last because the inner catch
            // blocks need it to record business-side failures; closing it earlier would leave
            // LogException without an open connection.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The operation log entry is written before the business query runs, so reads
                    // are recorded even when the query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Each call opens its own business connection and closes it in the
                            // finally block; no helper survives between calls, so concurrent calls
                            // do not share connection state.
                            dbHelper.Open(BusinessDbConnection);
                            // The manager must be built after Open, since it works through the
                            // already opened dbHelper and carries userInfo for its own use.
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            dataTable = dbLogic.GetDataTable(fieldName, values, tequipiniEntity.FieldSortCode);
                            // The table name is set again after the query so the result always
                            // carries tequipiniEntity.TableName whatever name the manager
                            // produced; a DataTable sent over WCF must have a non-empty TableName
                            // to serialize.
                            dataTable.TableName = tequipiniEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception here is logged, rethrown, caught by the outer catch and
                            // logged a second time, so one business failure reaches LogException
                            // twice before leaving the method.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs in finally on both paths; the using statement then
                            // disposes the helper as well.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch also covers failures in opening the user-center connection
                    // or writing the operation log, which happen before the business helper
                    // exists.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped whenever an exception escapes, so the debug timing is recorded only for
            // successful calls.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 按条件获取数据表
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns rows chosen by a raw where-clause string, with an optional column list and
            // sort order, all passed through to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode; for example sort = "" is replaced,
            // while sort = "Name DESC" is kept unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tequipiniEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tequipiniEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // As in the other reads, the log entry precedes the query and is written
                    // whatever the query's outcome.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // whereSql and selectField are forwarded as given; null values reach
                            // the manager unchanged, only sort has been defaulted.
                            dataTable = dbLogic.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tequipiniEntity.TableName;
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
        /// 按参数获取数据表
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same read as the where-string overload, but the condition is a list of column/value
            // pairs handed to the manager instead of SQL text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the pair list into text for the log line only;
            // the pairs themselves go to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Identical defaulting rule to the previous overload: null or empty sort becomes
            // FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tequipiniEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tequipiniEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The manager takes selectField before the parameter list, the reverse
                            // of this method's own parameter order, so keep the order when editing
                            // this call.
                            dataTable = dbLogic.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tequipiniEntity.TableName;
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
        /// 分页获取数据表
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows plus, through recordCount, the total count reported by
            // DbLogic.GetDataTableByPage for the same condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // An out parameter must be assigned on every path; zero is the value before the paging
            // call fills it.
            recordCount = 0;
            DataTable dataTable = new DataTable(tequipiniEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Calls the static DbLogic helper directly rather than
                            // tequipiniManager, supplying the table name and FieldId itself.
                            // Unlike the other reads, sort is not defaulted here, so an empty sort
                            // is passed through as given; pageIndex, pageSize, selectField,
                            // whereSql and group are forwarded unchanged.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tequipiniEntity.TableName, tequipiniEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = tequipiniEntity.TableName;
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
        /// 按主键获取实体
        /// </summary>
        public tequipiniEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key through tequipiniManager.GetEntity; the returned
            // object is whatever the manager produces for that id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tequipiniEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The only statement that assigns entity; the earlier null is the
                            // start value, overwritten whenever this call returns.
                            entity = dbLogic.GetEntity(id);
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
        /// 按编号获取实体
        /// </summary>
        public tequipiniEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Loads one entity by its code value rather than by id, using the manager's
            // GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tequipiniEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The code is forwarded unchanged; matching rules are left entirely to
                            // the manager.
                            entity = dbLogic.GetEntityByCode(code);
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
        /// 按编号获取主键
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Translates a code into the matching primary key by asking the manager for FieldId
            // under the condition FieldCode = code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string returnValue = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // GetProperty takes the condition as a single column/value pair and
                            // the name of the column to read; here FieldCode is the condition and
                            // FieldId the column returned.
                            returnValue = dbLogic.GetProperty(new KeyValuePair<string, object>(tequipiniEntity.FieldCode, code), tequipiniEntity.FieldId);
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
        /// 按编号获取名称
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Reads the FieldName column for the row whose FieldCode equals code, with the same
            // single-pair lookup as GetIdByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string returnValue = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // Only the target column differs from GetIdByCode: FieldName instead
                            // of FieldId.
                            returnValue = dbLogic.GetProperty(new KeyValuePair<string, object>(tequipiniEntity.FieldCode, code), tequipiniEntity.FieldName);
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
        /// 按主键获取名称
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads FieldName for the row whose FieldId equals the given Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string returnValue = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // Same single-pair GetProperty call, with the primary key column as
                            // the condition.
                            returnValue = dbLogic.GetProperty(new KeyValuePair<string, object>(tequipiniEntity.FieldId, Id), tequipiniEntity.FieldName);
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
        /// 按主键获取属性
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads an arbitrary column named by targetField from the row with the given primary
            // key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnValue = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // targetField is passed straight through as a column name, so the
                            // caller decides which column is read.
                            returnValue = dbLogic.GetProperty(new KeyValuePair<string, object>(tequipiniEntity.FieldId, id), targetField);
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
        /// 按条件获取属性
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads targetField from the row matching a single caller-supplied column/value
            // condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens, so a pair with a null
            // Value throws NullReferenceException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The pair is forwarded unchanged; this is the general form that
                            // GetIdByCode, GetNameByCode and GetNameById specialize.
                            returnValue = dbLogic.GetProperty(parameter, targetField);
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
        /// 按多条件获取属性
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads targetField from the row matching several column/value conditions at once.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The full list goes to the manager in one call; how the pairs are
                            // combined is up to tequipiniManager.GetProperty.
                            returnValue = dbLogic.GetProperty(parameters, targetField);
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
        /// 按主键设置属性
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns given in parameters for one row, identified by primary key, and
            // records what changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, no log entry is written up front; the entry is added only
                    // after the update succeeds.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The change description is built before SetProperty runs, so whatever
                            // GetUpdateLog reads from the row reflects its state before this
                            // update; moving it after the update would change what gets logged.
                            string updateLog = dbLogic.GetUpdateLog(id, parameters);
                            // returnValue is the count returned by the manager's SetProperty for
                            // this single id.
                            returnValue = dbLogic.SetProperty(id, parameters);
                            // Written only if the update did not throw, so the operation log holds
                            // successful changes, each with its id and the description built
                            // above.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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
        /// 按条件设置属性
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds a row by one column/value condition, then updates the given columns on that
            // row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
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
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // Only a single id is looked up, so the update targets the one row
                            // that GetProperty returns for the condition, not every row that
                            // matches; SetProperty03 handles all matches.
                            string id = dbLogic.GetProperty(whereParameter, tequipiniEntity.FieldId);
                            // As in SetProperty01, the description is gathered before the update
                            // so it sees the row's prior values.
                            string updateLog = dbLogic.GetUpdateLog(id, parameters);
                            returnValue = dbLogic.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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
        /// 按多条件设置属性
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the given columns on every row matching several conditions, one row at a
            // time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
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
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // All matching ids are fetched first; the loop then works from this
                            // fixed list even as rows change.
                            string[] ids = dbLogic.GetProperties(whereParameters, tequipiniEntity.FieldId);
                            // Nothing here begins a transaction, so each row's update stands on
                            // its own and a failure partway is not undone through
                            // RollbackTransaction. returnValue sums the per-row counts: three
                            // matching ids each reporting 1 gives 3.
                            foreach (string id in ids)
                            {
                                string updateLog = dbLogic.GetUpdateLog(id, parameters);
                                returnValue += dbLogic.SetProperty(id, parameters);
                                // One log entry per updated id, each carrying its own pre-update
                                // description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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
        /// 按字段值列表设置单个属性
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets a single column/value pair on every row whose name column matches any entry of
            // values, all inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values is an object array; string.Join calls ToString on each entry for the log, and
            // a null array throws ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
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
                            // The transaction starts right after Open so the id lookup, every
                            // update and the commit share it; a failure on any row rolls back the
                            // rows already changed.
                            dbHelper.BeginTransaction();
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // Ids are resolved from name and values before any update, so the loop
                            // works on a fixed list.
                            string[] ids = dbLogic.GetProperties(name, values, tequipiniEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = dbLogic.GetUpdateLog(id, parameter);
                                returnValue += dbLogic.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every id has been updated and logged.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback precedes logging so the business changes are undone before
                            // the exception is recorded; log entries go through the user-center
                            // helper, which never starts a transaction here, so
                            // RollbackTransaction does not cover them.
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
        /// 按字段值列表设置多个属性
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04 but sets several columns per row, and lets the caller pass
            // primary keys directly.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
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
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            string[] ids = null;
                            // Comparison is case-insensitive through ToLower: name "Code" triggers
                            // a lookup of ids by code values, while "Id" or "ID" skips the lookup
                            // and treats values as the ids themselves. A null name throws
                            // NullReferenceException here, inside the transaction, and is rolled
                            // back.
                            if (name.ToLower() != "id")
                            {
                                ids = dbLogic.GetProperties(name, values, tequipiniEntity.FieldId);
                            }
                            else
                            {
                                // Converts each value to its string form for use as an id; null
                                // entries stay null. For values { 5, "6" } the ids become { "5",
                                // "6" }.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                string updateLog = dbLogic.GetUpdateLog(id, parameters);
                                returnValue += dbLogic.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // One commit covers every row in the list, whichever branch produced
                            // the ids.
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
        /// 按主键批量对应更新属性
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids and updateValues by position: ids[i] gets updateValues[i] in updateField.
            // For ids { "10", "11" } and updateValues { "1", "0" }, row 10 gets "1" and row 11
            // gets "0".
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry is logged before any work, and a further entry follows for
                    // each row updated.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The length check comes before BeginTransaction. On a mismatch, for
                            // example two ids and three values, the exception is logged here, then
                            // again by the inner catch and once more by the outer catch, three
                            // LogException calls in all.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                                throw exception;
                            }
                            // The transaction begins only after the lengths are known to agree,
                            // and it spans every paired update.
                            dbHelper.BeginTransaction();
                            // index advances in step with the foreach over ids so each id reads
                            // the value at the same position.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The description for each row is built before its update, with
                                // the same single pair that is written next.
                                string updateLog = dbLogic.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                returnValue += dbLogic.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                index++;
                            }
                            // Committed once after all pairs are written; an exception on any row
                            // rolls back every earlier row.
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
        /// 按编号批量对应更新属性
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Pairs codes and updateValues by position like SetBatchProperties, but selects rows
            // by code, inside a single transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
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
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // No length check precedes the loop: with fewer updateValues than
                            // codes, updateValues[index] throws IndexOutOfRangeException and the
                            // transaction is rolled back, while extra values beyond the number of
                            // codes are simply never read.
                            dbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // This manager overload takes the code condition and the update
                                // pair together, so no id lookup and no GetUpdateLog happen here.
                                returnValue += dbLogic.SetProperty(new KeyValuePair<string, object>(tequipiniEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The log entry records the code, column and new value rather than
                                // a before-and-after description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            // A single commit covers every code in the array.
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
        /// 按字段值列表获取属性数组
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of all rows whose fieldName column matches any entry
            // of values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValue = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The values array goes to the manager unchanged; a null array would
                            // already have thrown in string.Join above.
                            returnValue = dbLogic.GetProperties(fieldName, values, targetField);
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
        /// 按多条件获取属性数组
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns targetField values for every row that satisfies the list of column/value
            // conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValue = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // Counterpart to the single-value GetProperty03, returning an array of
                            // values instead of one.
                            returnValue = dbLogic.GetProperties(whereParameters, targetField);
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
        public string Add(BaseUserInfo userInfo, tequipiniEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the id the manager assigns; statusCode and
            // statusMessage report the outcome.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            string returnValue = string.Empty;
            // statusCode starts empty; it is set to OKAdd only once the insert has returned.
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
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // returnValue holds the new row's id, reused below for the log entry
                            // and as the method's result.
                            returnValue = dbLogic.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text comes from the manager's lookup of the OKAdd code.
                            statusMessage = dbLogic.GetStateMessage(statusCode);
                            // Logged only after a successful insert, with the new id.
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
        public int Update(BaseUserInfo userInfo, tequipiniEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the manager's count, with statusCode OKUpdate on
            // success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            // Declared outside the try blocks so the description is available to the log call that
            // follows the update.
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
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // Built from the entity before UpdateEntity writes it, so the
                            // description is based on the state before this update.
                            updateLog = dbLogic.GetUpdateLog(entity);
                            returnValue = dbLogic.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dbLogic.GetStateMessage(statusCode);
                            // entity.Id.ToString() assumes a non-null Id; a null entity would
                            // already have thrown at GetUpdateLog.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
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
        /// 按主键置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row deleted by primary key through the manager's SetDeleted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the change, so the entry exists even if the deletion then
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The second argument is fixed at false for this overload; the manager
                            // returns a count that becomes the method's result.
                            returnValue = dbLogic.SetDeleted(id, false);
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
        /// 按条件置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks rows deleted that match one column/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // A null parameter.Value throws NullReferenceException here, before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array overload of SetDeleted.
                            returnValue = dbLogic.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
        /// 按多条件置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks rows deleted that match a list of column/value conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The list overload takes an extra false argument, unlike the array
                            // overload used in SetDeleted02 and SetDeletedByCode.
                            returnValue = dbLogic.SetDeleted(parameters, false);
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
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks rows deleted by code, using the same one-element array form as SetDeleted02.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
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
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The condition is FieldCode = code, wrapped in an array for the
                            // manager.
                            returnValue = dbLogic.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tequipiniEntity.FieldCode, code) });
                            // Unlike SetDeleted01, the log entry follows the change and is written
                            // only if it succeeded.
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
        public string BatchAdd(BaseUserInfo userInfo, tequipiniEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one transaction and returns the id of the last one inserted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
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
                            // Opened before the loop so all inserts commit or roll back together.
                            dbHelper.BeginTransaction();
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            foreach (tequipiniEntity entity in entities)
                            {
                                // returnValue is overwritten on each pass, so for three entities
                                // the result is the third one's id; each id still gets its own log
                                // entry.
                                returnValue = dbLogic.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // Reached after the loop even for an empty array, in which case
                            // returnValue stays empty and the method still reports OKAdd and
                            // commits.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dbLogic.GetStateMessage(statusCode);
                            // Committed after the status text is built, so a failure in
                            // GetStateMessage also rolls back the inserts.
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
        public int BatchUpdate(BaseUserInfo userInfo, tequipiniEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the sum of the manager's
            // per-entity counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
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
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            foreach (tequipiniEntity entity in entities)
                            {
                                // Each entity's description is built before its own update, inside
                                // the transaction.
                                string updateLog = dbLogic.GetUpdateLog(entity);
                                // Counts accumulate: three entities each reporting 1 give 3.
                                returnValue += dbLogic.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dbLogic.GetStateMessage(statusCode);
                            // A single commit covers all entities; any failure rolls them all
                            // back.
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
        /// 按主键批量置删除状态
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all given ids deleted in a single manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The full id list is logged before the change, independent of whether the
                    // deletion succeeds.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // One call handles the whole array, so the returned count covers all
                            // rows the manager marked.
                            returnValue = dbLogic.SetDeleted(ids, false);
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
        /// 按编号批量置删除状态
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to ids, then marks those ids deleted inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            // Declared outside the try so the resolved ids can be used in the log entry after the
            // commit.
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
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The id lookup runs before BeginTransaction, so it is not part of the
                            // transaction that covers the deletion.
                            ids = dbLogic.GetProperties(tequipiniEntity.FieldCode, codes, tequipiniEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The same array-based SetDeleted as BatchSetDelete, fed with the ids
                            // just looked up.
                            returnValue = dbLogic.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Logged after the commit, so only a completed deletion is recorded,
                            // listing the resolved ids rather than the codes.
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

        /// <summary>
        /// 按SQL语句获取数据表
        /// </summary>
        public DataTable GetDataTableBySql(BaseUserInfo userInfo, string sSQL)
        {
            // Runs caller-supplied SQL text and returns the result; no LogUtil line or operation
            // log entry is written for this call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DataTable dataTable = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The manager is built on the user-center helper, so the statement runs
                    // against the user-center database, not the business one.
                    tequipiniManager dbLogic = new tequipiniManager(userCenterDbHelper, userInfo);
                    // sSQL is passed as-is; with a single try block, a failure is logged once
                    // rather than twice.
                    dataTable = dbLogic.GetDataTableBySql(sSQL);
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
        /// 新增实体类
        /// </summary>
        /// <param name="userInfo">当前用户对象</param>
        /// <param name="entity">实体对象</param>  
        /// <returns></returns>
        public string AddEntityNew(BaseUserInfo userInfo, tequipiniEntity entity, PosParaSetEntity PosParaSetEntity, out string statusCode, out string statusMessage)
        {
            // Inserts an equipment row and, when its Equip_type is 1, a matching PosParaSet row
            // tied to the new id, both in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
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
                            // The transaction wraps both inserts, so a failure in the second
                            // undoes the first.
                            dbHelper.BeginTransaction();
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            returnValue = dbLogic.AddEntity(entity);
                            // Convert.ToInt32 turns a null Equip_type into 0, so only a value that
                            // converts to exactly 1 adds the PosParaSet row.
                            if (Convert.ToInt32(entity.Equip_type) == 1)
                            {
                                // The new row's id links the parameter row to the equipment; a
                                // returned id that is not numeric makes Convert.ToInt32 throw and
                                // rolls back both inserts.
                                PosParaSetEntity.EquipID = Convert.ToInt32(returnValue);
                                // Built on the same dbHelper, so its insert takes part in the
                                // transaction begun above.
                                PosParaSetManager PosParaSetLogic = new PosParaSetManager(dbHelper, userInfo);
                                PosParaSetLogic.AddEntity(PosParaSetEntity);
                            }
                            // Commit happens before the status fields are filled, so a later
                            // failure in GetStateMessage or the log write cannot roll back the
                            // insert.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dbLogic.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            // statusCode is set to Error before the rethrow; the exception still
                            // propagates to the caller.
                            statusCode = StatusCode.Error.ToString();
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
        /// POS机删除数据
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>操作是否成功，成功返回删除数据数</returns>
        public int SetDeletedPos(BaseUserInfo userInfo, string id)
        {
            // Marks the PosParaSet rows of one piece of equipment deleted, then the equipment row
            // itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the change, as in SetDeleted01.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            // int.Parse turns id into an integer first, so a non-numeric id throws
                            // FormatException and the method rolls back before the equipment row
                            // is touched. This statement goes through
                            // DBServiceHelper.businessDbHelper rather than the local dbHelper on
                            // which the transaction was begun.
                            DBServiceHelper.businessDbHelper.ExecuteNonQuery(userInfo, "update  PosParaSet set DeletionStateCode=1 where EquipID=" + int.Parse(id));

                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // Runs after the PosParaSet update, through the local dbHelper and its
                            // transaction; its count is the method's result.
                            returnValue = dbLogic.SetDeleted(id, false);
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
        /// POS消费信息下载
        /// </summary>
        /// <param name="userInfo">操作用户对象</param>
        /// <param name="tPosDownTaskEntity">任务实体类对象</param>
        /// <param name="entity">实体对象</param> 
        /// <param name="statusCode">操作编号</param>
        /// <param name="statusMessage">操作编号内容</param>
        /// <returns>返回任务主键</returns>
        public string DownPosMsg(BaseUserInfo userInfo, tPosDownTaskEntity tPosDownTaskEntity, tequipiniEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one download task and updates the equipment entity in one transaction,
            // returning the new task's id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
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
                            dbHelper.BeginTransaction();
                            tPosDownTaskManager tPosDownTaskService = new tPosDownTaskManager(dbHelper, userInfo);
                            // The task's id becomes the return value and appears in the log entry.
                            returnValue = tPosDownTaskService.AddEntity(tPosDownTaskEntity);
                            
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // This uses the manager's Update, not UpdateEntity as in the Update
                            // method; its result is not kept.
                            dbLogic.Update(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dbLogic.GetStateMessage(statusCode);
                            // The log entry is written before the commit, through the user-center
                            // helper, which the business rollback does not cover.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "POS消费机下载信息", System.Reflection.MethodBase.GetCurrentMethod(), "POS消费机下载信息，Id（" + returnValue + ")");
                            // Committed after the task insert and the equipment update, so both
                            // succeed or both roll back.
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
        /// 多行POS消息下载
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tPosDownTaskEntityLst"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public string DownPosMsg(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, tequipiniEntity entity, out string statusCode, out string statusMessage)
        {

            
            // Inserts a list of download tasks and updates the equipment entity in one
            // transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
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
                            dbHelper.BeginTransaction();
                            // A null or empty list skips the inserts; the equipment update still
                            // runs.
                            if (tPosDownTaskEntityLst != null && tPosDownTaskEntityLst.Count > 0)
                            {
                                for (int i = 0; i < tPosDownTaskEntityLst.Count; i++)
                                {
                                    // A fresh manager is created per task, each over the same
                                    // dbHelper and therefore the same transaction.
                                    tPosDownTaskManager tPosDownTaskService = new tPosDownTaskManager(dbHelper, userInfo);
                                    tPosDownTaskService.AddEntity(tPosDownTaskEntityLst[i]);
                                }
                            }

                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            dbLogic.Update(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dbLogic.GetStateMessage(statusCode);
                            // returnValue is never assigned in this overload, so it stays
                            // string.Empty: the log shows an empty Id and the method returns an
                            // empty string.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "POS消费机下载信息", System.Reflection.MethodBase.GetCurrentMethod(), "POS消费机下载信息，Id（" + returnValue + ")");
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
        /// Inserts a new equipment entity, then inserts each download task with its Equipid set to
        /// the new entity's id, all in one transaction, and returns that id.
        /// </summary>
        public string AddNew(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, tequipiniEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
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
                            dbHelper.BeginTransaction();

                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The equipment row must be inserted first because its id is stamped
                            // onto every task below.
                            returnValue = dbLogic.AddEntity(entity);

                            // A null list skips the task inserts; an empty list simply loops zero
                            // times.
                            if (tPosDownTaskEntityLst != null)
                            {
                                for (int i = 0; i < tPosDownTaskEntityLst.Count; i++)
                                {
                                    tPosDownTaskManager tPosDownTaskService = new tPosDownTaskManager(dbHelper, userInfo);
                                    // Each task is overwritten with the new equipment id before
                                    // its insert, whatever Equipid it arrived with.
                                    tPosDownTaskEntityLst[i].Equipid = ConvertUtil.ToInt32(returnValue);
                                    tPosDownTaskService.AddEntity(tPosDownTaskEntityLst[i]);
                                }
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dbLogic.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增实体，Id（" + returnValue + ")");
                            // One commit covers the equipment row and all of its tasks.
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
        /// Inserts the given download tasks and then updates the equipment entity, all in one
        /// transaction.
        /// </summary>
        public string UpdateNew(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, tequipiniEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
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
                            dbHelper.BeginTransaction();

                            // A null list skips the inserts; the equipment update still follows.
                            if (tPosDownTaskEntityLst != null )
                            {
                                for (int i = 0; i < tPosDownTaskEntityLst.Count; i++)
                                {
                                    tPosDownTaskManager tPosDownTaskService = new tPosDownTaskManager(dbHelper, userInfo);
                                    
                                    // Tasks are inserted as supplied; unlike AddNew, no Equipid is
                                    // set on them here.
                                    tPosDownTaskService.AddEntity(tPosDownTaskEntityLst[i]);
                                }
                            }
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // Uses UpdateEntity, unlike the manager's Update used in DownPosMsg;
                            // its count is not kept.
                            dbLogic.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dbLogic.GetStateMessage(statusCode);
                            // returnValue is never assigned here, so the log shows an empty Id and
                            // the method returns string.Empty.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "更新实体，Id（" + returnValue + ")");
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
        /// 柜子及其明细置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>删除数据数</returns>
        public int SetDeleteGuiZi(BaseUserInfo userInfo, string id)
        {
            // Marks one equipment row deleted together with every tequip_detail row whose ParentId
            // equals its id, all in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tequipiniManager dbLogic = new tequipiniManager(dbHelper, userInfo);
                            // The parent row is marked first; its count alone becomes the method's
                            // result, as the detail rows' counts are not added.
                            returnValue = dbLogic.SetDeleted(id, false);
                          // The detail ids are read through the same dbHelper inside the
                          // transaction. For id "7" the query is select id from tequip_detail
                          // where ParentId=7; a non-numeric id makes int.Parse throw and rolls
                          // back the parent change.
                          DataTable dt=  dbHelper.Fill("select id from tequip_detail where ParentId="+int.Parse(id));
                          // No detail rows, or a null table, means only the parent is marked.
                          if (dt != null && dt.Rows.Count > 0)
                          {
                              for (int i = 0; i < dt.Rows.Count; i++)
                              {
                                  tequipdetailManager ted = new tequipdetailManager(dbHelper, userInfo);
                                  // Each detail row is marked through its own tequipdetailManager
                                  // over the shared dbHelper, using the value of the row's "id"
                                  // column.
                                  ted.SetDeleted(dt.Rows[i]["id"].ToString(), false);
                              }
                          }
                            // A single commit covers the parent and all detail rows; a failure on
                            // any of them rolls back the whole set.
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
    }
}
