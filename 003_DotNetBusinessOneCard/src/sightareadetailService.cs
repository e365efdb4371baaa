/*
 * Exposes read, write, soft-delete and batch operations on sightareadetail records, each run on
 * two database connections: a user-center connection for audit entries and exception logging, and
 * a business connection nested inside it where a sightareadetailManager, or DbLogic for paging,
 * does the data work. Most public methods share one frame: StartDebug, a LogUtil text line, the
 * two nested using blocks, then EndDebug with the start value before returning. Exceptions are
 * passed to BaseExceptionManager against the user-center helper and rethrown. The SetProperty
 * overloads keyed by a column name and a value array, the SetBatch and Batch methods, AddNew and
 * UpdateNew wrap their business work in a transaction on the business helper and roll it back on
 * failure. Audit entries go through the separate user-center helper and are therefore outside that
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Reflection;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    ///<summary>
    /// sightareadetail
    ///</summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class sightareadetailService : MarshalByRefObject, IsightareadetailService, IsightareadetailServiceAuto
    {
        /// <summary>
        /// Used as the service label in every BaseLogManager.Add call and in the LogUtil text
        /// lines, so audit entries from this class share one name.
        /// </summary>
        string serviceName = "sightareadetail";

        /// <summary>
        /// Connection string for the user-center database, read from BaseSystemInfo when the
        /// instance is constructed. It opens the outer dbHelper, which writes audit and exception
        /// entries and, in GetDataTableBySql alone, also runs the query.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the sightareadetail data. Each
        /// method opens it on a second helper inside the user-center block, so a failure to open it
        /// is logged through the user-center helper, which is already open.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region IsightareadetailService 成员
        #region 获取数据表
        // 获取数据表 返回DataTable
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that must be handed back to EndDebug at the end.
            // EndDebug is reached only when the method does not throw, because every catch below
            // rethrows.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log is written before any connection opens. string.Join throws
            // ArgumentNullException when values is null, so a null array fails here rather than in
            // the query. Example: fieldName Code with values {A1, B2} logs "Code in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dt = new DataTable(sightareadetailEntity.TableName);
            // The helper type comes from BaseSystemInfo.UserCenterDbType. The finally closes the
            // helper, then the using disposes it, and it stays open until the nested business
            // block has finished.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, so a failure here goes straight to the outer catch without a
                    // business connection ever being created.
                    dbHelper.Open(UserCenterDbConnection);
                    // For reads the audit entry is written before the data is fetched, so a
                    // request is recorded even when the business query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper is nested, so its own finally closes it before the outer
                    // finally closes the user-center helper.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // Selects rows whose fieldName column matches one of values and orders
                            // them by FieldSortCode. Unlike the other GetDataTable overloads, the
                            // caller cannot supply a sort here.
                            dt = currentManager.GetDataTable(fieldName, values, sightareadetailEntity.FieldSortCode);
                            // The table name is reset after the manager returns, so callers see
                            // the entity's table name whatever name the manager gave its table.
                            dt.TableName = sightareadetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception from the business block is logged here and rethrown,
                            // then passes through the outer catch as well. LogException is
                            // therefore reached twice for it, with the same helper and user.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on both success and failure. The enclosing using then disposes
                            // the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection or writing the
                    // audit entry, as well as exceptions rethrown by the inner catch.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            // Both StartDebug and EndDebug take GetCurrentMethod from inside this same method, so
            // they refer to the same method object.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        // 获取数据表 返回DataTable
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Null selectField, whereSql or sort are concatenated as empty text, so this log line
            // does not fail on them.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to FieldSortCode. For example, sort = "" becomes
            // FieldSortCode and the rows come back in sort-code order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = sightareadetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(sightareadetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // whereSql is passed to the manager as SQL text. The audit entry
                            // written above does not include it; only the LogUtil line does.
                            dt = currentManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = sightareadetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        // 获取数据表 返回DataTable
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ParametersToString renders the key/value list for the text log only. The list itself
            // goes to the manager as column-name and value pairs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                sort = sightareadetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(sightareadetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // The manager's argument order differs from this method's signature:
                            // selectField comes first, then the parameters, then sort.
                            dt = currentManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = sightareadetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 按分页取数据表
        ///	<summary>
        ///	取分页数据
        /// 排序：注意：系统级别的排序应放在GetDataTableByPage函数中的 sort参数，不要放在whereSql参数之内。
        /// 分组：不能再selectField中对含有count(1)进行取别名处理，否则会引起异常
        ///	</summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // recordCount is an out parameter, so the compiler requires it to be assigned on every
            // path that returns. It is assigned only by the DbLogic call below, which is accepted
            // because every other path throws.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dt = new DataTable(sightareadetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic rather than the manager. It receives the
                            // table name and FieldId together with sort, pageIndex, pageSize,
                            // selectField, whereSql and group, and fills recordCount. Unlike the
                            // GetDataTable overloads, an empty sort is not replaced with
                            // FieldSortCode here.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, sightareadetailEntity.TableName, sightareadetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = sightareadetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 获取实体
        // 获取实体
        public sightareadetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager returns. The method returns whatever GetEntity yields,
            // including null if the manager yields null.
            sightareadetailEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // The id string is used exactly as the caller passed it; this layer
                            // does no trimming or validation.
                            entity = currentManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        ///	<summary>
        ///	按编号取实体
        ///	</summary>
        public sightareadetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // MethodInfo.GetCurrentMethod is the static MethodBase.GetCurrentMethod reached
            // through a derived class, so it gives the same method object that is later passed to
            // EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            sightareadetailEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // The code lookup uses the manager's own GetEntityByCode, not the
                            // GetProperty path that GetIdByCode and GetNameByCode use below.
                            entity = currentManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region 获取属性
        // 按编号取 Id
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Starts empty and is replaced by the manager's value. On failure the exception is
            // rethrown, so this default is returned only if the manager itself returns it.
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // Builds a one-pair condition and asks for the FieldId column.
                            // Example: code "S01" becomes the pair (FieldCode, "S01"), and the
                            // result is that row's Id as a string.
                            result = currentManager.GetProperty(new KeyValuePair<string, object>(sightareadetailEntity.FieldCode, code), sightareadetailEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        // 按编号取 Name
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // Same condition as GetIdByCode, but the target column is FieldName,
                            // so (FieldCode, code) yields the Name value.
                            result = currentManager.GetProperty(new KeyValuePair<string, object>(sightareadetailEntity.FieldCode, code), sightareadetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        // 按Id 取 Name
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // The condition column here is FieldId, which makes this the Id-keyed
                            // counterpart of GetNameByCode.
                            result = currentManager.GetProperty(new KeyValuePair<string, object>(sightareadetailEntity.FieldId, Id), sightareadetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #region 1) 获取属性 public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 根据Id取结果列 属性
        // 获取属性
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // The condition is fixed to FieldId = id. targetField is any column
                            // name the caller gives, and that column's value is returned as a
                            // string.
                            result = currentManager.GetProperty(new KeyValuePair<string, object>(sightareadetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        // 获取属性
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ToString is called on parameter.Value. A null value therefore throws
            // NullReferenceException here, before any connection opens, so this overload cannot
            // query for a null value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // The caller's single pair is passed through unchanged as the
                            // condition.
                            result = currentManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        // 获取属性
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // The list form hands several column conditions to the manager at
                            // once; how they are combined is up to the manager.
                            result = currentManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        // 设置属性
        ///	<summary>
        ///	根据id设置列值
        ///	</summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Writes skip the audit entry at this point. It is added only after the update
                    // succeeds, so a failed update leaves just the exception log.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // Called before SetProperty, so whatever it reads from the stored row
                            // reflects the values before this change. Keep it ahead of the write.
                            string result_old = currentManager.GetUpdateLog(id, parameters);
                            // No transaction is opened. result is the manager's integer return,
                            // passed back unchanged.
                            result = currentManager.SetProperty(id, parameters);
                            // The audit entry records the id together with the pre-update text
                            // gathered above.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + result_old);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        ///	<summary>
        ///	根据条件设置列值
        ///	</summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // Resolves a single Id from the condition through GetProperty, which
                            // returns one string. Only that one row is updated even if several
                            // rows match; SetProperty03 below updates every Id that GetProperties
                            // returns.
                            string id = currentManager.GetProperty(whereParameter, sightareadetailEntity.FieldId);
                            // Same read-before-write order as SetProperty01, applied to the
                            // resolved id.
                            string result_old = currentManager.GetUpdateLog(id, parameters);
                            result = currentManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + result_old);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #region int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 根据条件设置列值
        // 根据条件设置列值
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Each matching id is updated and logged in turn, with no transaction on the business
            // helper. If an exception stops the loop, this method does not undo the updates
            // already made.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // Collects the Id column of the rows matching the conditions. If the
                            // array is empty, the loop does not run and 0 is returned.
                            string[] ids = currentManager.GetProperties(whereParameters, sightareadetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string result_old = currentManager.GetUpdateLog(id, parameters);
                                // result adds up the per-id returns. For example, three matching
                                // ids each returning 1 give 3.
                                result += currentManager.SetProperty(id, parameters);
                                // Writes one audit entry per id, each carrying that row's
                                // pre-update log text.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + result_old);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        // 根据条件设置列值
        ///	<summary>
        ///	根据条件设置列值
        ///	</summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over the object array formats each value with ToString. A null values
            // array throws ArgumentNullException here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and all
                            // updates run inside it and are committed together, or rolled back
                            // together on an exception.
                            businessDbHelper.BeginTransaction();
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // name is a column name and values are the accepted values. The Ids of
                            // rows whose column holds any of them are collected.
                            string[] ids = currentManager.GetProperties(name, values, sightareadetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string result_old = currentManager.GetUpdateLog(id, parameter);
                                // Uses the manager's single-pair SetProperty, so every matched row
                                // gets the same one-column change.
                                result += currentManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + result_old);
                            }
                            // The commit comes after the loop. The audit entries, written through
                            // the user-center helper inside the loop, are not part of this
                            // transaction and stay even if the business work is rolled back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the business-side lookup and updates of this call before the
                            // exception is logged and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        #region int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 根据条件设置列值

        // 根据条件设置列值
        ///	<summary>
        ///	根据条件设置列值
        ///	</summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // name is lower-cased first, so "id" in any letter case makes the
                            // values themselves the Ids, converted to strings, with a null value
                            // kept as null. Example: name "ID" and values {7, "8"} give ids {"7",
                            // "8"}. Any other name resolves Ids through GetProperties. name must
                            // not be null, because ToLower is called on it.
                            if (name.ToLower() != "id") ids = currentManager.GetProperties(name, values, sightareadetailEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Every id receives the same list of column changes, and result is the
                            // sum of the manager's returns.
                            foreach (string id in ids)
                            {
                                string result_old = currentManager.GetUpdateLog(id, parameters);
                                result += currentManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + result_old);
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        ///	<summary>
        ///	批量对应更新数据
        ///	</summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ids and updateValues are paired by position: the value at index n goes to the row
            // whose id is at index n.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // 源键值数组与更新键值数组数量必须相等
                            if (ids.Length != updateValues.Length)
                            {
                                // A length mismatch is raised before BeginTransaction, so no row
                                // is touched. The exception is logged here and again in each catch
                                // it passes through on the way out.
                                Exception ex =new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;

                            }
                            businessDbHelper.BeginTransaction();
                            // num tracks the current position in ids, so updateValues[num] stays
                            // aligned with the id being processed.
                            int num = 0;
                            foreach (string id in ids)
                            {
                                // Example: ids {"a","b"}, updateField Name and updateValues
                                // {"x","y"}. The first pass logs and sets Name = x on a, the
                                // second Name = y on b, and result adds both returns.
                                string result_old = currentManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[num]));
                                result += currentManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[num]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + result_old);
                                num++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        ///	<summary>
        ///	按编号批量设置列值
        ///	</summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);

                            businessDbHelper.BeginTransaction();
                            // codes and updateValues are paired by index, so updateValues needs at
                            // least as many entries as codes. If it has fewer, the index throws
                            // IndexOutOfRangeException and the transaction is rolled back. Extra
                            // values are ignored.
                            int num = 0;
                            foreach (string code in codes)
                            {
                                // Here the manager's SetProperty is keyed by the pair (FieldCode,
                                // code) instead of an id, and no pre-update log is gathered.
                                result += currentManager.SetProperty(new KeyValuePair<string, object>(sightareadetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[num]));
                                // The audit text records the code, the field and the new value,
                                // not the old one.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[num]);
                                num++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 获取数组的方法
        // 获取数组的方法
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // values.Length only sizes the starting array. On success the array is replaced by
            // whatever the manager returns, so the returned length need not equal values.Length.
            string[] result = new string[values.Length];
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            result = currentManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Counterpart of the first GetProperties that takes column conditions as key/value pairs
        /// instead of one column and a list of values. result starts as an empty array.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result = new string[] { };
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            result = currentManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 数据操作
        /// <summary>
        /// Adds one entity on the business connection without a transaction and reports success
        /// through statusCode and statusMessage. The returned string is what AddEntity returns,
        /// which the audit entry records as the Id.
        /// </summary>
        public string Add(BaseUserInfo userInfo, sightareadetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            string result = string.Empty;
            // statusMessage is not initialised here. As an out parameter it is assigned only on
            // the success path, which the compiler accepts because every failure path throws.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            result = currentManager.AddEntity(entity);
                            // StatusCode.OKAdd is converted to text. GetStateMessage then maps
                            // that text to the message returned to the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = currentManager.GetStateMessage(statusCode);
                            // Written only after the add succeeds, so a failed add leaves no audit
                            // entry, only the exception log.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public int Update(BaseUserInfo userInfo, sightareadetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);

                            // 所要记录的原有日志
                            updateLog = currentManager.GetUpdateLog(entity);
                            // result is UpdateEntity's integer return, passed back unchanged. No
                            // transaction wraps this single update.
                            result = currentManager.UpdateEntity(entity);

                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = currentManager.GetStateMessage(statusCode);
                            // The audit entry combines the entity's Id with the log text captured
                            // before the update.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 数据删除
        ///	<summary>
        ///	置删除状态
        ///	</summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For soft deletes the audit entry is written before the business connection
                    // opens, so an attempted delete is recorded even if it then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // The id goes to the manager's SetDeleted, and whatever count it
                            // returns is passed back.
                            result = currentManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 置删除状态
        ///	<summary>
        ///	置删除状态
        ///	</summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null, because ToString is called on it both here and in
            // the audit entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array-taking SetDeleted.
                            result = currentManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        ///	<summary>
        ///	置删除状态
        ///	</summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // The list goes to the manager unchanged. The audit entry above
                            // already recorded it as text.
                            result = currentManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        ///	<summary>
        ///	按编号置删除状态
        ///	</summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // Builds the condition FieldCode = code as a one-element array, the
                            // same shape SetDeleted02 uses.
                            result = currentManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(sightareadetailEntity.FieldCode, code) });
                            // Unlike the other SetDeleted methods, the audit entry here is added
                            // only after the delete succeeds.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批处理
        /// <summary>
        /// Adds the entities one after another inside one transaction. The returned string is the
        /// result of the last AddEntity, so several entities return only the last id and an empty
        /// array returns an empty string.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, sightareadetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is built. The manager gets
                            // the same helper, so its AddEntity calls run inside the transaction.
                            businessDbHelper.BeginTransaction();
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            foreach (sightareadetailEntity entity in entities)
                            {
                                // Each pass overwrites result. The audit entry on the next line is
                                // the only record of the earlier ids.
                                result = currentManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status values are set before the commit. With an empty entities
                            // array they still report OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = currentManager.GetStateMessage(statusCode);
                            // Commits after all adds. The per-entity audit entries, written
                            // through the user-center helper, stay even if this transaction is
                            // rolled back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public int BatchUpdate(BaseUserInfo userInfo, sightareadetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            foreach (sightareadetailEntity entity in entities)
                            {
                                // Each entity's update log is taken just before its own update.
                                string updateLog = currentManager.GetUpdateLog(entity);
                                // result adds the returns. For example, two entities each
                                // returning 1 give 2.
                                result += currentManager.UpdateEntity(entity);
                                // entity.Id is concatenated into the text, so a null Id appears as
                                // empty text rather than throwing.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = currentManager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        ///	<summary>
        ///	批量设置删除标志
        ///	</summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException on a null ids array before anything else
            // runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry listing all ids is written before the delete is attempted.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // The whole id array goes to the manager in one SetDeleted call inside
                            // the transaction.
                            result = currentManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        ///	<summary>
        ///	按编号批量设置删除标志
        ///	</summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so this
                            // lookup is not part of it. The Ids of rows with matching codes are
                            // then passed to SetDeleted.
                            ids = currentManager.GetProperties(sightareadetailEntity.FieldCode, codes, sightareadetailEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            result = currentManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                            // Written after the commit, and it lists the resolved Ids, not the
                            // codes the caller passed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  获取数据表根据SQL语句
        /// <summary>
        /// 获取数据表根据SQL语句
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="sSQL">SQL语句</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableBySql(BaseUserInfo userInfo, string sSQL)
        {
            // The only method here that opens a single connection. It runs the caller's SQL
            // through a manager on the user-center helper and writes neither a LogUtil line nor a
            // BaseLogManager entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            DataTable dt = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {

                    dbHelper.Open(UserCenterDbConnection);
                    // The manager, built on businessDbHelper everywhere else, is given dbHelper
                    // here, so the SQL runs against the user-center database.
                    sightareadetailManager currentManager = new sightareadetailManager(dbHelper, userInfo);
                    // sSQL is passed unchanged, and whatever statement it holds is run by the
                    // manager.
                    dt = currentManager.GetDataTableBySql(sSQL);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public string AddNew(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, sightareadetailEntity entity) 新增实体
        /// <summary>
        /// Adds the entity and then each tPosDownTaskEntity from the list, all in one transaction
        /// on the business helper, so the entity and its task rows commit or roll back together.
        /// </summary>
        public string AddNew(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, sightareadetailEntity entity,out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);
                            // The entity is added first, and its result becomes the returned
                            // string whatever the task inserts do, unless one of them throws.
                            result = currentManager.AddEntity(entity);
                            // A null list is skipped and an empty list runs zero passes. Example:
                            // a list of two tasks creates two tPosDownTaskManager instances on the
                            // same helper and makes two AddEntity calls.
                            if (tPosDownTaskEntityLst != null)
                                {
                                for(int i = 0; i<tPosDownTaskEntityLst.Count; i++)
                                {
                                    // A new manager is built for each task, always on
                                    // businessDbHelper, so every task insert joins the open
                                    // transaction.
                                    Business.OneCard.tPosDownTaskManager manager = new Business.OneCard.tPosDownTaskManager(businessDbHelper, userInfo);
                                    manager.AddEntity(tPosDownTaskEntityLst[i]);
                                }

                            }
                            // The status reflects the entity add. Task inserts do not change it.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = currentManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                            // The audit entry is written before the commit through the user-center
                            // helper, so it stays even if the commit or a rollback follows.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int UpdateNew(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, sightareadetailEntity entity) 更新实体
        /// <summary>
        /// Like Update, but run inside a transaction that also adds, not updates, each
        /// tPosDownTaskEntity from the list after the entity update.
        /// </summary>
        public int UpdateNew(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, sightareadetailEntity entity,out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the update log is read, so the read,
                            // the update and the task inserts all run on the same transaction.
                            businessDbHelper.BeginTransaction();
                            sightareadetailManager currentManager = new sightareadetailManager(businessDbHelper, userInfo);

                            // 所要记录的原有日志
                            updateLog = currentManager.GetUpdateLog(entity);
                            // result is UpdateEntity's return only. The task inserts below do not
                            // add to it.
                            result = currentManager.UpdateEntity(entity);
                            // A null list skips the task inserts, and each listed task is added
                            // through its own tPosDownTaskManager on the same helper.
                            if (tPosDownTaskEntityLst != null)
                            {
                                for (int i = 0; i < tPosDownTaskEntityLst.Count; i++)
                                {
                                    Business.OneCard.tPosDownTaskManager manager = new Business.OneCard.tPosDownTaskManager(businessDbHelper, userInfo);
                                    manager.AddEntity(tPosDownTaskEntityLst[i]);
                                }

                            }

                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = currentManager.GetStateMessage(statusCode);
                            // The audit entry pairs the entity's Id with the pre-update log text
                            // and is written before the commit.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                            // Commits the entity update and all task inserts together. On any
                            // exception above, the catch rolls them all back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion
    }
}
