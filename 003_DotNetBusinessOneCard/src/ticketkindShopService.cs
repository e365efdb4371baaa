/*
 * Serves ticketkindShop records over WCF. Each public method opens two connections: one to the
 * user-center database for audit and exception records, and one to the business database for the
 * data. The business connection is handed to a fresh ticketkindShopManager, or to DbLogic for
 * paging. Every call follows the same order: start the debug timer, write a text log line, open
 * user center, open business, do the work, close business, close user center, stop the timer.
 * Audit entries travel on the user-center connection, so they stay outside any business
 * transaction. Every failure is logged there and rethrown.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ticketkindShop
    /// 批次设置表
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class ticketkindShopService : MarshalByRefObject, IticketkindShopService, IticketkindShopServiceAuto
    {
        /// <summary>
        /// Service label given to every BaseLogManager.Instance.Add call and written into each text
        /// log line. Nothing in this class reassigns it, so all audit entries from this service
        /// carry the same label.
        /// </summary>
        private string serviceName = "ticketkindShop";
        /// <summary>
        /// Field initializers copy these connection strings from BaseSystemInfo when an instance is
        /// built. A later change to BaseSystemInfo reaches only instances created afterwards. Every
        /// method opens the user-center string, even when it only reads business data, because
        /// audit and exception records go there.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Used by every method for the actual ticketkindShop reads and writes. Its provider comes
        /// from BaseSystemInfo.BusinessDbType and the user-center provider from UserCenterDbType,
        /// so each connection gets a helper of its own type.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Needs no setup. All state lives in the three field initializers, and each method builds
        /// its own helpers and manager, so no connection or manager is kept between calls.
        /// </summary>
        public ticketkindShopService()
        {
        }

        // 业务操作
        #region  GetDataTable 取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">值</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug's return value goes back to EndDebug at the end of the method. EndDebug
            // is reached only when no exception escapes, because every catch below rethrows.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join throws ArgumentNullException when values is null, so a null array fails
            // here before either database is opened. Example: fieldName "Code" with values
            // {"A1","B2"} logs the condition Code in (A1,B2).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件："
                + fieldName + " in (" + string.Join(",", values) + ")");
            // This placeholder is replaced by the manager's table on success. Since every failure
            // rethrows, the empty table is never what the caller receives.
            DataTable dataTable = new DataTable(ticketkindShopEntity.TableName);
            // The user-center helper encloses everything else. The business helper is created,
            // used and closed inside it, so the user-center connection stays open for the audit
            // and exception calls made while business work runs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so that the audit entry just below, and any exception logging
                    // from the inner block, have a connection to write to.
                    dbHelper.Open(UserCenterDbConnection);
                    // Read methods write their audit entry before touching business data, so an
                    // entry exists even for a call that later fails. The writing methods further
                    // down add theirs only after the change returns.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    // Created only after the audit entry is written, so a failure to log means the
                    // business database is never opened for this call.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to the business helper and the caller's
                            // userInfo. A new one is built per call, so nothing the manager holds
                            // carries over between requests.
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);

                            // This overload always sorts by FieldSortCode. Unlike the whereSql and
                            // parameter-list overloads, it has no sort argument to override that.
                            dataTable = manager.GetDataTable(fieldName, values, ticketkindShopEntity.FieldSortCode);
                            // Renaming after the fetch makes the returned table carry
                            // ticketkindShopEntity.TableName, whatever name the manager gave it.
                            dataTable.TableName = ticketkindShopEntity.TableName;

                        }
                        catch (Exception ex)
                        {
                            // Exceptions are logged through the user-center helper, not the
                            // business one. This catch rethrows into the outer try, so the outer
                            // catch calls LogException for the same exception a second time.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both success
                            // and failure, before the outer finally closes the user-center one.
                            // The using block then disposes the helper as well.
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
                    // User center is closed last so it stays available for the exception logging
                    // done by the inner catch.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region  GetDataTable 取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // selectField, whereSql and sort are concatenated as given, before sort gets its
            // default. Null arguments appear as empty text, so a call with only userInfo logs
            // empty 返回DT, 条件 and 排序 parts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02"
                + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            //默认排序
            if (string.IsNullOrEmpty(sort))
            {
                // A null or empty sort falls back to FieldSortCode. Both sort = "" and sort = null
                // give the same ordering as the fieldName/values overload.
                sort = ticketkindShopEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(ticketkindShopEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);

                            // whereSql is passed through exactly as received; this service neither
                            // builds nor inspects the condition.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = ticketkindShopEntity.TableName;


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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region  GetDataTable 取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list only for the text log. The
            // list itself goes unchanged to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03"
                + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            //默认排序
            if (string.IsNullOrEmpty(sort))
            {
                // Same fallback as the whereSql overload: without a sort, rows come back ordered
                // by FieldSortCode.
                sort = ticketkindShopEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(ticketkindShopEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);

                            // The argument order differs from this method's own signature:
                            // selectField comes first, then parameters, then the possibly
                            // defaulted sort.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = ticketkindShopEntity.TableName;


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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region   GetDataTableByPage  取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">总行数</param>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort
            , int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The text log records pageIndex but not pageSize. sort is logged and used as given,
            // because this method has no FieldSortCode default, unlike GetDataTable.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01"
                + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(ticketkindShopEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly, passing the
                            // table name and FieldId as the key column. DbLogic fills recordCount,
                            // which the interface describes as the total row count. If DbLogic
                            // throws, the method rethrows, so the caller never receives a
                            // recordCount from a failed call.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, ticketkindShopEntity.TableName
                                , ticketkindShopEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Same renaming as in GetDataTable, so paged and unpaged tables reach
                            // the client under one table name.
                            dataTable.TableName = ticketkindShopEntity.TableName;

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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region  GetEntity 取实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        public ticketkindShopEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01"
                + "，获取实体 Id：" + id);
            // Stays null until the manager answers. Whatever GetEntity returns for an id,
            // including null for one with no row, is passed back unchanged.
            ticketkindShopEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // Only the primary key is used; the lookup itself happens in the
                            // manager.
                            entity = manager.GetEntity(id);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region  GetEntityByCode 根据编号取实体信息
        /// <summary>
        /// 根据编号取实体信息
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体信息</returns>
        public ticketkindShopEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode"
                + "，获取实体 Code：" + code);
            // Stays null until the code lookup returns. A code with no matching row yields
            // whatever the manager returns for it.
            ticketkindShopEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // The manager does the code lookup. If more than one row shares the
                            // code, the manager decides which entity comes back, not this method.
                            entity = manager.GetEntityByCode(code);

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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region GetIdByCode 根据代码取得主键
        /// <summary>
        /// 根据代码取得主键
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">代码</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode"
                + "，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because every path that skips
            // the assignment below ends in a rethrow.
            string id;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // Reads the FieldId column of the row whose FieldCode equals code,
                            // through the single-pair GetProperty. Example: code "K01" returns the
                            // Id stored on the K01 row.
                            id = manager.GetProperty(new KeyValuePair<string, object>(ticketkindShopEntity.FieldCode, code)
                                , ticketkindShopEntity.FieldId);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region GetNameByCode  根据编号取得名称
        /// <summary>
        /// 根据编号取得名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode"
                + "，根据 Code：" + code + "，获取 Name");

            // Receives the single value read below; as in GetIdByCode, no default is needed
            // because failures rethrow.
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // Uses the same single-pair lookup as GetIdByCode, keyed on FieldCode,
                            // but reads the FieldName column instead of FieldId.
                            name = manager.GetProperty(new KeyValuePair<string, object>(ticketkindShopEntity.FieldCode, code)
                                , ticketkindShopEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region  GetNameById 根据代码取得名称
        /// <summary>
        /// 根据代码取得名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById"
                + "，根据 Id：" + Id + "，获取 Name");
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // Keyed on FieldId instead of FieldCode, with the Id argument used
                            // exactly as received. The column read is FieldName, as in
                            // GetNameByCode.
                            name = manager.GetProperty(new KeyValuePair<string, object>(ticketkindShopEntity.FieldId, Id)
                                , ticketkindShopEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region GetProperty 取得指定字段某个属性
        /// <summary>
        /// 取得指定字段某个属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">记录的id</param>
        /// <param name="targetField">要取的列</param>
        /// <returns>列属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，" 
                + "方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // Wraps id in a FieldId pair so it can reuse the manager's
                            // single-condition lookup. targetField names the column to read;
                            // passing ticketkindShopEntity.FieldName gives the same value as
                            // GetNameById.
                            result = manager.GetProperty(new KeyValuePair<string, object>
                                (ticketkindShopEntity.FieldId, id), targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  GetProperty 取得指定字段某个属性
        /// <summary>
        /// 取得指定字段某个属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">要取的列</param>
        /// <returns>列属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter
            , string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() is called for the log line, so a pair whose Value is null
            // throws NullReferenceException here, before any connection opens. KeyValuePair is a
            // struct, so parameter itself cannot be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString()
                + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);

                            // The pair reaches the manager unchanged. Its Key is taken as the
                            // column to match and targetField as the column to read.
                            result = manager.GetProperty(parameter, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  GetProperty 取得指定字段某个属性
        /// <summary>
        /// 取得指定字段某个属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">要取的列</param>
        /// <returns>列属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters
            , string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The whole condition list is rendered for the text log. A null list reaches
            // ParametersToString first, before any database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters)
                + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);

                            // The whole list goes to the manager in one call, not as one lookup
                            // per pair, and a single value comes back.
                            result = manager.GetProperty(parameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  SetProperty 设置列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">记录的id</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id
            , List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at 0 and takes the affected-row count the manager reports.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //用户中心的服务器可能和生产服务器不是一台，所以不能设定开始结束。
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // The change text is built before SetProperty runs, while the stored
                            // row still holds its old values. Any comparison GetUpdateLog makes is
                            // therefore against the state before this call.
                            string logInfo = manager.GetUpdateLog(id, parameters);

                            result = manager.SetProperty(id, parameters);
                            // Written only after SetProperty returns, so a failed update leaves no
                            // audit entry. The text combines the id with the change description
                            // built above.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01"
                                , MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logInfo);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty 设置列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter
            , List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the single condition pair and the update list go through ParametersToString for
            // the text log, so the log shows the condition and the columns being set.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //用户中心的服务器可能和生产服务器不是一台，所以不能设定开始结束。

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // The single condition is first turned into one id through the FieldId
                            // column. Only that id is updated, even if more rows match the
                            // condition. SetProperty03, by contrast, fetches every matching id.
                            string id = manager.GetProperty(whereParameter, ticketkindShopEntity.FieldId);
                            // Built after the id is resolved and before the update, so the change
                            // text refers to the same row that SetProperty then writes.
                            string logInfo = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // The audit text uses the resolved id, not the original condition, so
                            // entries from this overload look like those of SetProperty01.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02"
                                , MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + logInfo);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty 设置列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters
            , List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //用户中心的服务器可能和生产服务器不是一台，所以不能设定开始结束。

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // Collects the FieldId of every row matching whereParameters, so one
                            // call can change several records. An empty result skips the loop and
                            // leaves result at 0.
                            string[] ids = manager.GetProperties(whereParameters, ticketkindShopEntity.FieldId);
                            // No transaction is begun in this overload, unlike SetProperty04 and
                            // 05, so this method issues no rollback for ids already processed when
                            // a later one fails.
                            foreach (var id in ids)
                            {
                                string logInfo = manager.GetUpdateLog(id, parameters);
                                // Counts are summed per id. Example: three matching ids that each
                                // update one row give 3.
                                result += manager.SetProperty(id, parameters);
                                // One audit entry per id, written after that id's update, so the
                                // log lists each record changed before any failure.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03"
                                    , MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty 设置列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">查询参数的列</param>
        /// <param name="values">查询参数的值</param>
        /// <param name="parameter">要更新的列</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values
            , KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values is joined into the log line, so a null values array throws
            // ArgumentNullException here, before the transaction or either connection exists.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（"
                + ConvertUtil.ParametersToString(parameter) + "）");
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
                            //业务服务器使用事务
                            businessDbHelper.BeginTransaction();
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // The id lookup runs inside the transaction just opened, on the same
                            // business connection as the updates that follow.
                            string[] ids = manager.GetProperties(name, values, ticketkindShopEntity.FieldId);
                            foreach (var id in ids)
                            {
                                // This overload updates a single column pair, so GetUpdateLog and
                                // SetProperty take the pair directly rather than a list.
                                string logInfo = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04"
                                    , MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                            }
                            // Commit comes after the loop, so all ids in this call are kept
                            // together, or rolled back together through the catch below. Audit
                            // entries already written through dbHelper are on the other connection
                            // and remain.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is logged, so the business
                            // changes of this call are undone first.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty 设置列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">查询参数的列</param>
        /// <param name="values">查询参数的值</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values
            , List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");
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
                            //业务服务器使用事务
                            businessDbHelper.BeginTransaction();
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // The literal "id" is compared after ToLower, so "Id" and "ID" also
                            // take the direct path. A null name throws here inside the
                            // transaction, and the catch rolls back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, ticketkindShopEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each id gets its change text, its update and its audit entry in
                            // turn. result adds up the affected-row counts across all ids.
                            foreach (var id in ids)
                            {
                                string logInfo = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05"
                                    , MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                            }
                            // All updates from both paths commit together here, so a failure on
                            // any id undoes the whole call's business changes.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  SetBatchProperties  批量设置列值
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">源键值</param>
        /// <param name="updateField">更新的属性名</param>
        /// <param name="updateValues">更新的属性目标值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined into the log line, so a null ids or updateValues throws
            // ArgumentNullException here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列"
                + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // This audit entry marks the start of the batch before any business work, so
                    // it is written even when the length check below fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);

                            // 源键值数组与更新键值数组数量不符
                            if (ids.Length != updateValues.Length)
                            {
                                // Example: ids {"a","b","c"} with updateValues {"1","2"} fail
                                // here, before any update runs and before the transaction begins.
                                // With equal lengths, ids[k] is paired with updateValues[k].
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }

                            // Begun only after the length check passes, so every update in the
                            // loop belongs to this one transaction.
                            businessDbHelper.BeginTransaction();
                            // i tracks the position in ids so that the matching updateValues entry
                            // is used. It is advanced at the end of each pass.
                            int i = 0;
                            foreach (string s in ids)
                            {
                                // Each record gets a single-column change, updateField =
                                // updateValues[i]. The pair is built twice, once for the change
                                // text and once for the update itself.
                                string logInfo = manager.GetUpdateLog(s
                                    , new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // 更新相应数据
                                result += manager.SetProperty(s, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One audit entry per id under the batch label. These user-center
                                // entries are not undone if the business transaction later rolls
                                // back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性"
                                    , MethodInfo.GetCurrentMethod(), "更新(id:" + s + ")：" + logInfo);
                                i++;
                            }
                            // Committed only after every id is updated. A failure on any id sends
                            // control to the catch, which rolls back the whole batch.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  SetBatchPropertiesByCode 批量设置列值，使用 Code 进行对应
        /// <summary>
        /// 批量设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">源键值，使用Code进行对应</param>
        /// <param name="updateField">更新的属性名</param>
        /// <param name="updateValues">更新的属性目标值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined for the log line, so a null codes or updateValues throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列"
                + updateField + "的值 " + string.Join(",", updateValues) + "）");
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
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // The transaction starts after the manager is created but before the
                            // first update, so every code's change belongs to it.
                            businessDbHelper.BeginTransaction();
                            // This method has no length check. updateValues must hold at least as
                            // many entries as codes, and each code takes the value at its own
                            // position. Example: codes {"K1","K2"} with values {"x","y"} set K1 to
                            // x and K2 to y.
                            int i = 0;
                            foreach (string s in codes)
                            {
                                // 更新相应数据
                                result += manager.SetProperty(new KeyValuePair<string, object>(ticketkindShopEntity.FieldCode, s)
                                    , new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Unlike SetBatchProperties, no GetUpdateLog text is built. The
                                // audit entry records only the code, the field name and the new
                                // value.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性"
                                    , MethodInfo.GetCurrentMethod()
                                    , "更新：Code(" + s + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Commits every code's update at once; the catch rolls all of them
                            // back if any update or audit call throws.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetProperties 批量取属性
        /// <summary>
        /// 取多属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">值</param>
        /// <param name="targetField">多属性</param>
        /// <returns>多属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // fieldName and the joined values are logged as an "in" condition. A null values array
            // throws here, as in the first GetDataTable.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values)
                + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);

                            // The result comes straight from the manager. Nothing here pairs its
                            // entries back to the input values, so callers should not assume one
                            // entry per value.
                            result = manager.GetProperties(fieldName, values, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  GetProperties 批量取属性
        /// <summary>
        /// 取多属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>多属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters
            , string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters)
                + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);

                            // Same as the first GetProperties but with a list of condition pairs
                            // in place of one column and its values. SetProperty03 uses this same
                            // manager call to collect ids.
                            result = manager.GetProperties(whereParameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  Add 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, ticketkindShopEntity entity
            , out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：Add");
            // Starts empty and is replaced by AddEntity's return value, which the interface
            // documents as the new record's primary key.
            string result = string.Empty;
            // statusCode is emptied at the start, but statusMessage is assigned only after the add
            // succeeds. Any failure rethrows, so the caller never sees either value from a failed
            // call.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //用户中心的服务器可能和生产服务器不是一台，所以不能设定开始结束。
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // The entity goes to the manager as received; any key generation or
                            // defaulting happens inside AddEntity.
                            result = manager.AddEntity(entity);
                            // OKAdd is reported only after AddEntity returns. The message text
                            // comes from the manager, looked up by the code's string form.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written after the insert, so the audit entry carries the key
                            // AddEntity returned.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体"
                                , MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  Update 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, ticketkindShopEntity entity
            , out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the using blocks and filled before the update, so the same change
            // text is ready for the audit entry after the write.
            string logInfo = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //用户中心的服务器可能和生产服务器不是一台，所以不能设定开始结束。
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // Built before UpdateEntity, while the stored row still holds the old
                            // values, so the change text describes what this call alters.
                            logInfo = manager.GetUpdateLog(entity);
                            // result is the manager's affected-row count. OKUpdate is set right
                            // after it regardless of that count, so a count of 0 still reports
                            // OKUpdate.
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry uses entity.Id as the caller supplied it, followed
                            // by the change text built before the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新"
                                , MethodInfo.GetCurrentMethod()
                                , "更新：Id（" + entity.Id + "），" + logInfo);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  SetDeleted 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the write methods, the audit entry is written before the business
                    // call, so it is recorded even when the deletion then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01"
                        , MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // false is passed as given. The id- and list-based SetDeleted calls in
                            // this service pass it too, while the pair-array overload used by
                            // SetDeleted02 and SetDeletedByCode is called without it.
                            result = manager.SetDeleted(id, false);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  SetDeleted 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Value.ToString() appears in both the log line and the audit text below, so a null
            // Value throws here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02"
                        , MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array overload, the same shape SetDeletedByCode builds.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  SetDeleted 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The full condition list is rendered into the audit text before the deletion
                    // runs, so the entry shows what was asked for even if the call then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03"
                        , MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // The list reaches the manager unchanged, with the same false argument
                            // as the id-based overload.
                            result = manager.SetDeleted(parameters, false);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  SetDeletedByCode 置删除状态
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：SetDeletedByCode，Code（" + code + "）");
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
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // The code becomes a FieldCode pair in a one-element array, so it acts
                            // as the condition directly instead of being resolved to an id first,
                            // unlike BatchSetDeleteByCodes.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(ticketkindShopEntity.FieldCode, code) });
                            // Written only after the manager returns, so a failed deletion leaves
                            // no audit entry, unlike SetDeleted01 to 03.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态"
                                , MethodInfo.GetCurrentMethod(), "编号：" + code);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  BatchAdd  批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">批量的实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, ticketkindShopEntity[] entities
            , out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：BatchAdd");
            // Starts empty. An empty entities array skips the loop and returns string.Empty with
            // OKAdd still set.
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
                            // One transaction covers every insert in the array, so a failure on
                            // any entity rolls back those already added in this call.
                            businessDbHelper.BeginTransaction();
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);

                            // Entities are added in array order. result is overwritten on each
                            // pass, so the method returns only the key of the last entity added;
                            // three entities return the third one's key.
                            foreach (ticketkindShopEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // Each insert gets its own audit entry on the user-center
                                // connection. Those entries stay even if a later entity fails and
                                // the batch is rolled back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体"
                                    , MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit comes after the status values are set. If the commit
                            // throws, the catch rolls back and rethrows, so the caller never
                            // receives those values.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  BatchUpdate 批量更新
        /// <summary>
        /// 数据批量更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">批量的实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, ticketkindShopEntity[] entities
            , out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：BatchUpdate");
            // Summed across entities. Two entities that each update one row give 2, and an empty
            // array gives 0 with OKUpdate still set.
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
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);

                            foreach (ticketkindShopEntity entity in entities)
                            {
                                // As in Update, the change text for each entity is built before
                                // its UpdateEntity runs, so it reflects the stored values from
                                // before this batch touched that row.
                                string logInfo = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体"
                                    , MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + logInfo);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // All updates commit together. Per-entity audit entries already
                            // written through dbHelper are not undone if the catch rolls back.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  BatchSetDelete 批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">批量的Id</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ids is joined here and again for the audit text, so a null array throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // This audit entry is written before the deletion, listing every requested id,
                    // so it exists even if the business call then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态"
                        , MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // The transaction wraps a single manager call that receives the whole
                            // id array, so all ids are marked or none are.
                            businessDbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region  BatchSetDeleteByCodes 批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">批量的编码</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，"
                + "方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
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
                            ticketkindShopManager manager = new ticketkindShopManager(businessDbHelper, userInfo);
                            // Codes are resolved to ids before the transaction begins, so the
                            // lookup runs outside it. Only the ids the lookup returns are passed
                            // on to be marked.
                            ids = manager.GetProperties(ticketkindShopEntity.FieldCode, codes, ticketkindShopEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // Marks the resolved ids with the same false argument as
                            // BatchSetDelete. The original codes are not used past the lookup.
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Written after the commit and listing the resolved ids rather than
                            // the codes, so the entry shows exactly which records were marked.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态"
                                , MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
            // Reached only when the call succeeded; the timing started at the top of the method
            // ends here, as in every other method of the service.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
    }
}
