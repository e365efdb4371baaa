/*
 * Serves reads, updates, soft deletes and bulk changes on prepaid-card records as a WCF service
 * that can also be remoted by reference. Each public method follows one shape. It starts a debug
 * timer and writes a text log line. It then opens a user-center connection, which is used only for
 * access logs and exception records. Inside that it opens a business connection for the data work,
 * done through a PreCardManager or, for paging, through DbLogic. Both connections close in finally
 * blocks, and the timer ends only on success. Most multi-row writers wrap the business work in a
 * transaction, while their log entries go to the other connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 一卡通预支付卡
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class PreCardService : MarshalByRefObject, IPreCardService, IPreCardServiceAuto
    {
        #region 属性
            /// <summary>
            /// Passed as the service label to every BaseLogManager entry in this class and put into
            /// most text log lines, so records written here can be told apart from other services.
            /// </summary>
            private string serviceName = "PreCard";
            /// <summary>
            /// Connection string for the user-center database, copied from BaseSystemInfo when the
            /// instance is built. The methods open it only to write access-log entries and
            /// exception records, never for card data.
            /// </summary>
            readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
            /// <summary>
            /// Connection string for the business database that holds the card table. It is read
            /// once per instance, so a later change to BaseSystemInfo is not seen by an instance
            /// that already exists.
            /// </summary>
            readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion
        #region 公共方法
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug consumes at the end. EndDebug is
            // reached only after both connections have closed without an exception, so a failed
            // call starts a timer that is never ended.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The text log is written before any connection opens. A null values array makes
            // String.Join throw ArgumentNullException here, and a null userInfo fails on RealName,
            // so neither case reaches the database.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            // Placeholder named after the card table. When the query succeeds it is replaced by
            // the table the manager returns, so it only matters as the value held until then.
            DataTable dataTable = new DataTable(PreCardEntity.TableName);
            // The outer helper targets the user-center database. The business query runs on a
            // second, separate helper opened inside it, so the two databases never share a
            // connection or a transaction.
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    // The access-log entry is written before the query runs, so a record of the
                    // call exists even when the business query later throws.
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Hands the field name and value list to the manager and always orders
                            // by the sort-code column. Callers of this overload cannot choose
                            // another ordering; the log line above describes the condition as
                            // fieldName in (values).
                            dataTable = manager.GetDataTable(fieldName, values, PreCardEntity.FieldSortCode);
                            // The manager hands back its own DataTable object, so the name has to
                            // be set again on the returned instance. Serialized results and
                            // callers then see it under PreCardEntity.TableName.
                            dataTable.TableName = PreCardEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The user-center helper is still open at this point, so the failure
                            // can be recorded there before it is rethrown. The outer catch
                            // receives the same exception and records it again.
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed whether the query succeeded or
                            // threw. The surrounding using block then disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in opening the user-center connection or writing the access
                    // log, as well as anything rethrown from the business block.
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the inner block has finished, because the inner catch
                    // needs this connection open to record its exception.
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="selectField">输出字段</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Logs selectField, whereSql and sort exactly as the caller passed them, before sort
            // gets its default, so a call without a sort shows an empty sort in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code column. Any non-empty value, such
            // as a caller's own column list, passes through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = PreCardEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(PreCardEntity.TableName);
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // selectField and whereSql go to the manager untouched. This overload
                            // defaults both to null, and how null is read is left to the manager.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = PreCardEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="parameters">过滤条件</param>
        /// <param name="selectField">输出字段</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // ConvertUtil.ParametersToString renders the condition pairs only for the text log.
            // The manager still receives the original list object.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as the whereSql overload: an empty or missing sort becomes the
            // sort-code column before the query is built.
            if (string.IsNullOrEmpty(sort))
            {
                sort = PreCardEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(PreCardEntity.TableName);
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // The manager's argument order differs from this method's: selectField
                            // comes first, then the parameter list, then sort.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = PreCardEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 取分页数据
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Only pageIndex is written to the text log; pageSize and group are left out of it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dataTable = new DataTable(PreCardEntity.TableName);
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging goes straight to DbLogic with the card table name and its Id
                            // column instead of through PreCardManager. sort is passed as given,
                            // with no default, so an empty sort reaches DbLogic as is. recordCount
                            // is assigned only by this call; every path that returns normally
                            // passes through it.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, PreCardEntity.TableName, PreCardEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = PreCardEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 取实体
        /// </summary>
        public PreCardEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null until the manager answers. Whatever the manager returns for an id with no
            // row is passed back to the caller unchanged.
            PreCardEntity preCardEntity = null;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Looks the record up by its Id column using the id string exactly as
                            // received.
                            preCardEntity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return preCardEntity;
        }

        /// <summary>
        /// 取实体
        /// </summary>
        public PreCardEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Log line for a lookup by code rather than by id; the code is logged verbatim.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+this.serviceName+"，方法：GetEntityByCode，获取实体 Code：" + code);
            PreCardEntity preCardEntity = null;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Looks the record up by its Code column; the result is returned as
                            // the manager produced it.
                            preCardEntity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return preCardEntity;
        }

        /// <summary>
        /// 根据 Code 获取 Id
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because every path that returns
            // normally assigns it at the manager call below, and any failure leaves by exception.
            string result;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Single-condition lookup with Code equal to code that reads back the
                            // Id column. This is the same manager call GetNameByCode uses, with
                            // only the target column changed.
                            result = manager.GetProperty(new KeyValuePair<string, object>(PreCardEntity.FieldCode, code), PreCardEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据 Code 获取 Name
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Same query shape as GetIdByCode, but the value read back is the Name
                            // column of the row matched by Code.
                            result = manager.GetProperty(new KeyValuePair<string, object>(PreCardEntity.FieldCode, code), PreCardEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据 Id 获取 Name
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Matches on the Id column and reads the Name column; the parameter is
                            // used exactly as passed.
                            result = manager.GetProperty(new KeyValuePair<string, object>(PreCardEntity.FieldId, Id), PreCardEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件获取列值
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // The condition is fixed to Id equal to id, while the column to read
                            // is whatever targetField the caller names. It is forwarded to the
                            // manager without checks.
                            result = manager.GetProperty(new KeyValuePair<string, object>(PreCardEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件获取列值
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Formats parameter.Value with ToString for the log, so a pair whose Value is null
            // throws NullReferenceException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // The whole key/value pair is forwarded as the condition. Only the
                            // column named by targetField is read back.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件获取列值
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The condition list is rendered to text only for the log line; the list itself goes
            // to the manager below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Multi-condition lookup that returns one string for targetField. How
                            // several conditions combine is decided by the manager.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据id设置列值
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Starts at 0 and is overwritten by the manager's count. It is returned only when no
            // exception escapes.
            int result = 0;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access-log entry is written up front here. The entry is added only after
                    // the update succeeds, so it can carry the change description.
                    dbHelperUc.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {

                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Built before the write, so anything GetUpdateLog reads from the row
                            // reflects its values before this update. Moving it after SetProperty
                            // would change what the log records.
                            string loggingSessionInfo = manager.GetUpdateLog(id, parameters);
                            // Updates the listed columns on the row with this id and returns the
                            // manager's count. The call is single and not wrapped in a
                            // transaction.
                            result = manager.SetProperty(id, parameters);
                            // The access log is written after the business write. If writing it
                            // throws, the update is already applied and stays applied, because
                            // nothing here rolls it back.
                            BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + loggingSessionInfo);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // ParametersToString is used here on a single pair for the condition and on a list for
            // the new values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // The condition is first turned into a single Id string via
                            // GetProperty, and the update then targets that id. The lookup and the
                            // write are separate statements with no transaction around them.
                            string id = manager.GetProperty(whereParameter, PreCardEntity.FieldId);
                            // The change description is taken for the resolved id before the
                            // write, the same order as SetProperty01.
                            string loggingSessionInfo = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + loggingSessionInfo);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Collects every Id matching the condition list first, then updates
                            // them one at a time in the loop below.
                            string[] ids = manager.GetProperties(whereParameters, PreCardEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string loggingSessionInfo = manager.GetUpdateLog(id, parameters);
                                // Adds each id's count. For example, three matched ids that each
                                // update one row give 3. If nothing matches, the loop never runs,
                                // the result stays 0 and no access-log entry is written.
                                result += manager.SetProperty(id, parameters);
                                // One access-log entry is written per updated id. There is no
                                // transaction, so if the update for the third id throws, the first
                                // two stay updated and logged.
                                BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + loggingSessionInfo);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件更新对应数据
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // values is joined for the log, so a null array throws ArgumentNullException before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction starts right after connecting, so the id lookup and
                            // every update run inside it. Nothing is committed until the whole
                            // loop has finished.
                            dbHelper.BeginTransaction();
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Collects the Id column of every row whose column name matches any
                            // entry of values.
                            string[] ids = manager.GetProperties(name, values, PreCardEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Uses the single-pair overloads of GetUpdateLog and SetProperty,
                                // since only one column is changed.
                                string loggingSessionInfo = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // Access-log entries go through the user-center connection,
                                // outside the business transaction. After a rollback, the entries
                                // already written for earlier ids remain.
                                BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + loggingSessionInfo);
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback comes before the error is recorded and undoes every
                            // update this call made on the business connection.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件更新对应数据
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Filled by exactly one of the two branches below: a lookup, or a
                            // direct conversion of values.
                            string[] ids;
                            //启用快速更新，如果传的键是Id则不再去查询
                            if (name.ToLower() != "id")
                            {
                                // Any column name other than id goes through a lookup that returns
                                // the Id column of matching rows. The comparison uses ToLower, so
                                // "ID" and "Id" both take the direct branch. A null name throws
                                // inside the try after the transaction has begun, so it is rolled
                                // back.
                                ids = manager.GetProperties(name, values, PreCardEntity.FieldId);
                            }
                            else
                            {
                                // Direct path: values are used as ids without a query. Each
                                // element is converted with ToString and null elements stay null.
                                // For example, values {12, "15", null} become {"12", "15", null}.
                                // Ids with no matching row still go to SetProperty, and whatever
                                // it returns for them is added.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                string loggingSessionInfo = manager.GetUpdateLog(id, parameters);
                                // Sums the per-id counts from the manager, as in SetProperty04.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + loggingSessionInfo);
                            }
                            // Commits the updates for every id together, only after all of them
                            // and their log entries succeeded.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新对应键值
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Both arrays are joined for the log line, so a null ids or updateValues throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    // This start entry is written before the length check and the updates, so it
                    // appears even when the call later fails.
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. For example, ids {"7", "8"} with updateValues {"A"} stop
                            // here, before the transaction is opened.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception error = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUc, userInfo, error);
                                throw error;
                            }
                            // The transaction opens only after the lengths agree, and it covers
                            // every per-id update below.
                            dbHelper.BeginTransaction();
                            // Advances together with the foreach, so updateValues[iIndex] belongs
                            // to the current id. With ids {"7", "8"} and values {"A", "B"}, row 7
                            // gets A and row 8 gets B in updateField.
                            int iIndex = 0;
                            foreach (string id in ids)
                            {
                                string loggingSessionInfo = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[iIndex]));
                                // Each id gets its own one-column update. The result adds up the
                                // counts the manager returns.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[iIndex]));
                                BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + loggingSessionInfo);
                                iIndex++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号，批量更新对应键值
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start entry is written here. Access-log entries are written per code
                    // inside the loop instead.
                    dbHelperUc.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // The array lengths are not compared up front. If updateValues is
                            // shorter than codes, indexing throws IndexOutOfRangeException, which
                            // lands in the catch and rolls back. Extra trailing values are
                            // ignored.
                            int iIndex = 0;
                            foreach (string code in codes)
                            {
                                // Updates by the condition Code equal to code through the
                                // manager's condition overload. It neither resolves ids first nor
                                // builds a GetUpdateLog description.
                                result += manager.SetProperty(new KeyValuePair<string, object>(PreCardEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[iIndex]));
                                // Since no change description is built, the log records the code,
                                // the field and the new value taken directly from the inputs.
                                BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[iIndex]);
                                iIndex++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件取多属性
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // values is joined for the log, so a null array throws ArgumentNullException before
            // any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Returns the targetField values of the rows whose fieldName matches
                            // the given values. Their order is whatever the manager produces.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取多属性
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Same as the field/values overload, but the rows are selected by the
                            // condition list.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 增加实体
        /// </summary>
        public string Add(BaseUserInfo userInfo, PreCardEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

            // Stays string.Empty unless AddEntity returns a value.
            string result = string.Empty;
            // statusCode is cleared on entry. statusMessage is set only on the success path, which
            // the compiler accepts because every path that does not throw reaches the assignment
            // below.
            statusCode = string.Empty;

            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // The string AddEntity returns is both this method's result and the
                            // value the access log records as the new Id.
                            result = manager.AddEntity(entity);
                            // statusCode carries StatusCode.OK as text, and the manager turns that
                            // code into the message returned to the caller.
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged after the insert with no transaction around it. If the log
                            // write throws, the new row stays in place.
                            BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        public int Update(BaseUserInfo userInfo, PreCardEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            string loggingSessionInfo = string.Empty;

            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // The change description is taken before UpdateEntity, so any read it
                            // does of the stored row sees the values from before this update.
                            loggingSessionInfo = manager.GetUpdateLog(entity);
                            // Returns the manager's count for the update of this entity.
                            result = manager.UpdateEntity(entity);
                            // Uses OKUpdate instead of OK, so the caller can tell an update
                            // success from an insert success.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + loggingSessionInfo);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;

            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    // The id is logged before the soft delete, so the entry exists even when the
                    // delete fails.
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Marks the row by id through the manager's SetDeleted, passing false
                            // as the second argument. The condition-list and id-array calls below
                            // pass the same value.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // parameter.Value.ToString runs here and again in the access-log text, so a null Value
            // throws NullReferenceException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;

            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Uses the single-pair overload, which takes no second argument,
                            // unlike the id and list forms.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;

            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    // The rendered condition list is stored in the access log before the delete
                    // runs.
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Soft-deletes the rows matched by the condition list, passing false
                            // as in the by-id overload.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Reuses the single-pair overload with the Code column. The access-log
                            // entry is written only after it succeeds.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(PreCardEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量增加实体
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, PreCardEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

            // Overwritten on every pass through the loop, so the caller gets only the value from
            // the last AddEntity. An empty entities array returns string.Empty and still reports
            // OK.
            string result = string.Empty;

            statusCode = string.Empty;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Every insert runs in one transaction, so a failure on any entity
                            // undoes all inserts from this call. The per-entity log entries on the
                            // other connection remain.
                            dbHelper.BeginTransaction();
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            foreach (PreCardEntity entity in entities)
                            {
                                // Each insert's returned Id goes into its own access-log entry
                                // before the next entity is added.
                                result = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set after the loop but before the commit. If the
                            // commit throws, the exception still propagates to the caller.
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, PreCardEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

            int result = 0;

            statusCode = string.Empty;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            foreach (PreCardEntity entity in entities)
                            {
                                // Each entity's description is taken just before its own update,
                                // inside the shared transaction.
                                string loggingSessionInfo = manager.GetUpdateLog(entity);
                                // Adds each entity's update count. For example, two entities that
                                // each update one row return 2.
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + loggingSessionInfo);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // ids is joined for the log, so a null array throws ArgumentNullException before the
            // connections open.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int result = 0;

            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);
                    // All ids are written to the access log in a single entry before the delete is
                    // tried.
                    BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // The whole id array goes to the manager in one call, which returns
                            // its count. The transaction wraps only this call.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号批量置删除状态
        /// </summary>
        /// <param name="codes">编号</param>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            int result = 0;
            string[] ids = null;
            using (IDbHelper dbHelperUc = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUc.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            PreCardManager manager = new PreCardManager(dbHelper, userInfo);
                            // Codes are turned into ids before the transaction begins, so the
                            // lookup runs outside it. If nothing matches, an empty array goes on
                            // to the delete.
                            ids = manager.GetProperties(PreCardEntity.FieldCode, codes, PreCardEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // Soft-deletes the resolved ids with the same false argument
                            // BatchSetDelete passes.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Logged after the commit, recording the resolved ids rather than the
                            // codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelperUc, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUc, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUc.Close();
                }
            }
            // Reached only when both connections closed without an exception, as in every other
            // method here.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
