using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
using System.Data.SqlClient;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 校园卡号列表
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tMobileBillCardnoListService : MarshalByRefObject, ItMobileBillCardnoListService, ItMobileBillCardnoListServiceAuto
    {
        /// <summary>
        /// Used as the service name in every BaseLogManager entry and in every text log line, so
        /// changing it changes how all of this service's operations are recorded in both logs.
        /// </summary>
        private string serviceName = "tMobileBillCardnoList";
        /// <summary>
        /// Field initializers run once per instance, so each service object reads the user-center
        /// connection string from BaseSystemInfo when it is created; a later change to
        /// BaseSystemInfo is not seen by an instance that already exists.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the database that holds the card-number rows themselves; all reads
        /// and writes of entity data use it, while logging uses the user-center connection above.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region ItMobileBillCardnoListServiceAuto,DataTable获取集合

        #region GetDataTable 获取数据表
        /// <summary>
        /// 获取数据表(根据字段名)
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">查询数据值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that is handed back to EndDebug at the end.
            // EndDebug sits after the using block, so it runs only when the call succeeds; an
            // exception propagates past it and no end entry is written for that call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log text is built before any connection opens, so a null userInfo throws
            // NullReferenceException here and a null values array throws ArgumentNullException
            // from String.Join. Example: fieldName "Code" with values {"A1","A2"} is logged as the
            // condition "Code in (A1,A2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            // Created with the entity table name so the variable already holds a table; on success
            // it is replaced by the manager's result.
            DataTable dt = new DataTable(tMobileBillCardnoListEntity.TableName);
            // This outer helper is used only for logging: operation-log rows and exception rows
            // are written through it, never card-number data.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before the operation log is written and before either catch
                    // block passes this helper to LogException.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Written before the query runs, so the read is recorded even when the query
                    // later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // Nested inside the user-center block so the business connection exists only
                    // while the logging connection is open, which lets the inner catch write the
                    // exception through userCenterDbHelper.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // A new manager is built for each call around the already open
                            // business helper and the caller's userInfo; it is not kept past this
                            // block.
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // This overload always passes FieldSortCode as the sort, so rows come
                            // back ordered by the sort-code column and the caller has no way to
                            // choose another order here.
                            dt = dbManager.GetDataTable(fieldName, values, tMobileBillCardnoListEntity.FieldSortCode);
                            // A DataTable sent through WCF needs a TableName to serialize, so the
                            // name is reset to the entity table name whatever name the manager's
                            // table carried.
                            dt.TableName = tMobileBillCardnoListEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs through the user-center helper and rethrows; the outer catch
                            // then logs the same exception again, so one business failure produces
                            // two exception entries.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and failure alike, releasing the business connection
                            // before control returns to the outer block that still owns the
                            // logging connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in opening the user-center connection or writing the
                    // operation log, plus everything rethrown by the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed only after the inner business helper is closed, because the inner
                    // catch may still need this connection to log.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表(拼接Sql)
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="selectField">返回的数据集</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // String concatenation turns a null selectField, whereSql or sort into empty text, so
            // the log line never throws on those arguments.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column; for example sort "" becomes
            // FieldSortCode, while a sort such as "Id desc" is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tMobileBillCardnoListEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tMobileBillCardnoListEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // whereSql is a ready-made SQL condition string handed straight to the
                            // manager, unlike the parameter-list overload below; null selectField
                            // and whereSql are passed through for the manager to interpret.
                            dt = dbManager.GetDataTable(selectField, whereSql, sort);
                            // Same renaming as the first overload so the table serializes under
                            // the entity table name.
                            dt.TableName = tMobileBillCardnoListEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表(参数化)
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">条件参数集</param>
        /// <param name="selectField">返回的数据集</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key/value condition list as text for the
            // log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                // Same fallback as the previous overload: no sort given means ordering by the
                // sort-code column.
                sort = tMobileBillCardnoListEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tMobileBillCardnoListEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // The manager takes selectField first and the parameter list second,
                            // the reverse of this method's own parameter order.
                            dt = dbManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tMobileBillCardnoListEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region GetDataTableByPage 分页获取DataTable
        /// <summary>
        /// 分页获取DataTable，for jqgrid
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">取回的字段名</param>
        /// <param name="whereSql">过滤条件语句</param>
        /// <param name="group">组合条件语句</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log records pageIndex but not pageSize.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Unlike the GetDataTable overloads, sort is not defaulted here; whatever the caller
            // passes, including null, goes to DbLogic as is.
            DataTable dt = new DataTable(tMobileBillCardnoListEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic directly rather than the manager, given
                            // the table name and the Id column; DbLogic also fills recordCount,
                            // which the C# out rule guarantees is set whenever this method returns
                            // normally.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tMobileBillCardnoListEntity.TableName, tMobileBillCardnoListEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = tMobileBillCardnoListEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #endregion

        #region ItMobileBillCardnoListServiceAuto,Entity接口

        #region GetEntity 取实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">关键字</param>
        /// <returns>实体</returns>
        public tMobileBillCardnoListEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            // Starts as null and is replaced by whatever the manager's lookup returns; what that
            // is for an unknown id is decided by the manager.
            tMobileBillCardnoListEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Looks the row up by its key value.
                            entity = dbManager.GetEntity(id);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region GetEntityByCode 按编码查询实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">关键字</param>
        /// <returns>实体</returns>
        public tMobileBillCardnoListEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same pattern as GetEntity, but the text log names the method directly instead of a
            // numbered label.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tMobileBillCardnoListEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Looks the row up by its code column instead of the key.
                            entity = dbManager.GetEntityByCode(code);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region GetIdByCode 按编码查询Id
        /// <summary>
        /// 按编码查询Id
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">关键字</param>
        /// <returns>Id值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value; C# definite assignment is satisfied because every path
            // that skips the assignment ends in a throw.
            string id;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Reads the Id column of the row whose Code equals the given code; for
                            // example code "C01" returns the Id stored on the row with Code "C01".
                            id = dbManager.GetProperty(new KeyValuePair<string, object>(tMobileBillCardnoListEntity.FieldCode, code), tMobileBillCardnoListEntity.FieldId);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region GetNameByCode 按编码查询名称
        /// <summary>
        /// 按编码查询名称
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">关键字</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Filled only by the lookup below; any failure path ends in a throw, so no unassigned
            // value is returned.
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Same condition on the Code column as GetIdByCode, but reads the Name
                            // column instead of Id.
                            name = dbManager.GetProperty(new KeyValuePair<string, object>(tMobileBillCardnoListEntity.FieldCode, code), tMobileBillCardnoListEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region GetNameById 按Id查询名称
        /// <summary>
        /// 按Id查询名称
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="Id">关键字</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Same definite-assignment pattern as the code-based lookups above.
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // The condition is on the Id column here, so this is the key-based
                            // counterpart of GetNameByCode.
                            name = dbManager.GetProperty(new KeyValuePair<string, object>(tMobileBillCardnoListEntity.FieldId, Id), tMobileBillCardnoListEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #endregion

        #region ItMobileBillCardnoListServiceAuto，属性访问

        #region GetProperty 取属性
        /// <summary>
        /// 取某个实体的一个列值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">实体的关键字</param>
        /// <param name="targetField">目标列</param>
        /// <returns>符合条件实体的列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Begins as the empty string and is replaced by the manager's result on success.
            string propertyValue = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Behaves as the KeyValuePair overload below with the condition
                            // (FieldId, id); targetField is a column name supplied by the caller
                            // and passed on as is.
                            propertyValue = dbManager.GetProperty(new KeyValuePair<string, object>(tMobileBillCardnoListEntity.FieldId, id), targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }

        /// <summary>
        /// 取符合某条件的某个列值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>符合条件实体的列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the condition value is
            // null, before any connection opens, so callers must supply a non-null value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string propertyValue = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // A single column/value condition; the manager returns one column
                            // value as a string.
                            propertyValue = dbManager.GetProperty(parameter, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }


        /// <summary>
        /// 根据条件获取某列的值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>符合条件实体的属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // All condition pairs are rendered into the log line before any database work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string propertyValue = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // The whole condition list is passed to the manager in one call, which
                            // decides how the pairs are combined.
                            propertyValue = dbManager.GetProperty(parameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region SetProperty
        /// <summary>
        /// 设置一个值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">实体的关键字</param>
        /// <param name="parameters">设置的值</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id and every column/value pair to set appear in the text log before the update
            // runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int impactRecords = 0;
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
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Computed before SetProperty, while the row still holds its prior
                            // values, so the update log can be built from the stored row rather
                            // than the new one.
                            string updateLog = dbManager.GetUpdateLog(id, parameters);
                            // Runs without a transaction: a single call updates the row identified
                            // by id with every pair in parameters.
                            impactRecords = dbManager.SetProperty(id, parameters);
                            // The operation log is written only after the update has succeeded,
                            // carrying the id and the update log computed above; a failed update
                            // leaves just the exception entries.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }

        /// <summary>
        /// 设置一个值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">设置的值</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int impactRecords = 0;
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
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // First resolves the condition to one Id through GetProperty, then
                            // follows the same path as the id overload; for example (Code, "C01")
                            // finds that row's Id and updates its columns.
                            string id = dbManager.GetProperty(whereParameter, tMobileBillCardnoListEntity.FieldId);
                            // Update log is taken for the resolved Id before the write, in the
                            // same order as the id overload.
                            string updateLog = dbManager.GetUpdateLog(id, parameters);
                            impactRecords = dbManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }

        /// <summary>
        /// 按照某一个关键字来更新一条记录
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="parameters">设置的值</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int impactRecords = 0;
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
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // GetProperties returns the Id of every row matching all the
                            // conditions, and each is updated separately with its own update log
                            // and operation-log entry; no match means no update and a result of 0.
                            string[] ids = dbManager.GetProperties(whereParameters, tMobileBillCardnoListEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = dbManager.GetUpdateLog(id, parameters);
                                // Counts are summed over the rows. This overload opens no
                                // transaction, so rows updated before a failure keep their new
                                // values when the exception is rethrown.
                                impactRecords += dbManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }

        /// <summary>
        /// 按照某一个关键字来更新多条记录
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">条件参数</param>
        /// <param name="values">条件参数</param>
        /// <param name="parameter">设置的值</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on the object array throws ArgumentNullException for a null values
            // array, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int impactRecords = 0;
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
                            // The transaction starts before the id lookup, so the lookup and every
                            // update below go through the same transaction on the business
                            // connection.
                            dbHelper.BeginTransaction();
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Finds the Id of each row whose name column matches one of values,
                            // the same "in" lookup that GetProperties01 logs.
                            string[] ids = dbManager.GetProperties(name, values, tMobileBillCardnoListEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Single-pair overloads of GetUpdateLog and SetProperty; every
                                // matched row gets the same one column value.
                                string updateLog = dbManager.GetUpdateLog(id, parameter);
                                impactRecords += dbManager.SetProperty(id, parameter);
                                // This log row goes through the user-center connection, which is
                                // outside the business transaction, so a later rollback does not
                                // remove entries already written for earlier rows.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every matched row has been updated and logged;
                            // any exception inside the loop goes to the rollback below instead.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back first so the business changes are undone before the
                            // exception is logged and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }

        /// <summary>
        /// 按照条件来更新多条记录
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">设置的值</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int impactRecords = 0;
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
                            // Same transaction scope as SetProperty04: the lookup and all updates
                            // share it.
                            dbHelper.BeginTransaction();
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            string[] ids = null;
                            // The comparison ignores case, so "Id", "ID" and "id" all take the
                            // direct path; a null name throws NullReferenceException here, which
                            // lands in the rollback branch.
                            if (name.ToLower() != "id")
                                ids = dbManager.GetProperties(name, values, tMobileBillCardnoListEntity.FieldId); //查询出Id
                            else
                            {
                                // When name is the Id column the values are used as keys without a
                                // lookup; for example values {5, "7", null} become {"5", "7",
                                // null}, with null entries kept as null instead of throwing.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                string updateLog = dbManager.GetUpdateLog(id, parameters);
                                // Sums the rows affected across all ids; with an empty values
                                // array the loop does nothing and the method returns 0 after
                                // committing.
                                impactRecords += dbManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">原键值数组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">更新值集</param>
        /// <returns>影响的条数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log line, so a null ids or updateValues array throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int impactRecords = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Written before the length check, so attempts with mismatched arrays are
                    // still recorded as started.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // The arrays pair up by position, ids[i] receiving updateValues[i], so
                            // they must be the same length; on a mismatch the exception is thrown
                            // before any transaction or update.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception bex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, bex);
                                throw bex;
                            }
                            else
                            {
                                // From here on every update runs in one transaction, so the batch
                                // is applied completely or not at all on the business side.
                                dbHelper.BeginTransaction();
                                int i = 0;
                                foreach (string id in ids)
                                {
                                    //加入该列的更新日志
                                    string updateLog = dbManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                    // Example: ids {"a","b"}, updateField "Status", updateValues
                                    // {"1","0"} sets Status to "1" on row a and "0" on row b, and
                                    // the result is the sum of the two SetProperty counts.
                                    impactRecords += dbManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                    // The shared position that keeps each id paired with its
                                    // value.
                                    i++;
                                }
                                // Commit happens only after every pair has been written and
                                // logged.
                                dbHelper.CommitTransaction();
                            }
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }

        /// <summary>
        /// 按编码更新
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">编码集</param>
        /// <param name="updateField">更新的列</param>
        /// <param name="updateValues">更新值集</param>
        /// <returns>影响的条数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Codes and values are joined into the log line, so null arrays throw
            // ArgumentNullException there.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int impactRecords = 0;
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
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // No length check precedes the loop: updateValues must hold at least
                            // as many entries as codes, otherwise updateValues[i] throws
                            // IndexOutOfRangeException partway and the whole batch is rolled back;
                            // extra values are ignored.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates directly by the Code condition without first resolving
                                // an Id and without GetUpdateLog, so the log below records only
                                // the code, the field and the new value, not the prior value.
                                impactRecords += dbManager.SetProperty(new KeyValuePair<string, object>(tMobileBillCardnoListEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }
        #endregion

        #region GetProperties 取数组属性
        /// <summary>
        /// 根据条件取列数组
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="fieldName">查询条件</param>
        /// <param name="values">值</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is logged as "fieldName in (values)", which is how the manager's
            // GetProperties is read here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            // Stays null until the manager returns the array of target-column values.
            string[] propertyValues = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The operation log comes before the lookup, as in the other read methods.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Returns the target column for every row whose fieldName column
                            // matches one of the values.
                            propertyValues = dbManager.GetProperties(fieldName, values, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }

        /// <summary>
        /// 根据条件取一列数组
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>目标属性数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered as text for the log before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] propertyValues = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Returns the target column from every row matching the condition
                            // list, as a string array.
                            propertyValues = dbManager.GetProperties(whereParameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion

        #endregion

        #region ItMobileBillCardnoListServiceAuto，增删改查

        #region Add 增加
        /// <summary>
        /// 增加一个实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回的状态编码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>增加记录的关键字</returns>
        public string Add(BaseUserInfo userInfo, tMobileBillCardnoListEntity entity, out string statusCode, out string statusMessage)
        {
            // The start marker is handed back to EndDebug just before the return.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 开始调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Add");
            // Stays empty until AddEntity returns the key of the new row.
            string id = string.Empty;
            // Pre-set so the out parameter has a value; statusMessage is assigned only on the
            // success path, which C# allows because every other path ends in a throw.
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
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // A single insert with no transaction; the returned key is what this
                            // method gives back to the caller.
                            id = dbManager.AddEntity(entity);
                            // The status code is the string form of StatusCode.OKAdd, and
                            // GetStateMessage turns it into the message text returned through
                            // statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dbManager.GetStateMessage(statusCode);
                            // Logged after the insert so the entry can name the new Id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 结束调试信息
            return id;
        }
        #endregion

        #region Update 更新
        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回的状态编码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, tMobileBillCardnoListEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 开始调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Update");
            int impactRecords = 0;
            statusCode = string.Empty;
            // Holds the change description produced before the update runs.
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
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Computed before UpdateEntity, while the stored row still has its old
                            // values.
                            updateLog = dbManager.GetUpdateLog(entity);
                            impactRecords = dbManager.UpdateEntity(entity);
                            // OKUpdate is reported even when UpdateEntity affects no rows; the row
                            // count is returned separately.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dbManager.GetStateMessage(statusCode);
                            // The entity's Id and the update log are written together so the log
                            // names which row changed and how.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 结束调试信息
            return impactRecords;
        }
        #endregion

        #region SetDeleted 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">关键字</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");
            int impactRecords = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Written before the delete, so the attempt is recorded even when the delete
                    // fails or affects no rows.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Marks the row with this key as deleted through the manager and
                            // returns the count it reports.
                            impactRecords = dbManager.SetDeleted(id);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }

        /// <summary>
        /// 置删除状态(参数化)
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">查询条件</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Like GetProperty02, a null parameter.Value throws NullReferenceException in this log
            // line before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int impactRecords = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The condition text is logged before the delete, matching SetDeleted01.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Applies the deleted state to the rows matching the single condition.
                            impactRecords = dbManager.SetDeleted(parameter);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }


        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">查询条件</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int impactRecords = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The full parameter list is written into the operation log before the delete
                    // runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // The whole condition list is passed to the manager in one call.
                            impactRecords = dbManager.SetDeleted(parameters);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响的记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
            int impactRecords = 0;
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
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // Uses the Code column as the condition, so every row with that code
                            // receives the deleted state; no transaction is opened for this single
                            // call.
                            impactRecords = dbManager.SetDeleted(new KeyValuePair<string, object>(tMobileBillCardnoListEntity.FieldCode, code));
                            // Unlike the other SetDeleted overloads, the log entry is written only
                            // after the delete succeeds.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }
        #endregion

        #endregion

        #region ItMobileBillCardnoListServiceAuto,批量操作

        #region BatchAdd 批量添加实体
        /// <summary>
        /// 批量添加实体(事务)
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entities">批量实体</param>
        /// <param name="statusCode">返回的状态编码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>状态编码</returns>
        public string BatchAdd(BaseUserInfo userInfo, tMobileBillCardnoListEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchAdd");
            // Overwritten on each insert, so the method returns only the key of the last entity
            // added; with an empty array it stays empty while the method still reports OKAdd and
            // commits.
            string id = string.Empty;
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
                            // All inserts run in one transaction, so a failing entity undoes every
                            // insert made before it in this call.
                            dbHelper.BeginTransaction();
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            foreach (tMobileBillCardnoListEntity entity in entities)
                            {
                                id = dbManager.AddEntity(entity);
                                // These per-entity log rows use the user-center connection, so
                                // they remain even if the inserts are rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            // Status and message are computed before the commit, so a failure in
                            // GetStateMessage also rolls the inserts back.
                            statusMessage = dbManager.GetStateMessage(statusCode);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region BatchUpdate 批量更新实体

        /// <summary>
        /// 批量更新实体(事务)
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entities">批量实体</param>
        /// <param name="statusCode">返回的状态编码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tMobileBillCardnoListEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchUpdate");
            int impactRecords = 0;
            statusCode = string.Empty;
            // Reused for each entity in turn; it holds only the current entity's change
            // description.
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
                            dbHelper.BeginTransaction();
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            foreach (tMobileBillCardnoListEntity entity in entities)
                            {
                                // Taken before each UpdateEntity so it reflects that row's stored
                                // values before the change.
                                updateLog = dbManager.GetUpdateLog(entity);
                                // Rows affected are summed over all entities in the batch.
                                impactRecords += dbManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dbManager.GetStateMessage(statusCode);
                            // Committed only after every entity has been updated and logged.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }
        #endregion

        #region BatchSetDelete 批量删除实体(加删除标志)
        /// <summary>
        /// 批量删除实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">关键字</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));
            int impactRecords = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // All ids are joined into a single operation-log entry before the delete, so
                    // the request is recorded even if the transaction is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // One manager call marks the whole id array as deleted inside the
                            // transaction.
                            impactRecords = dbManager.SetDeleted(ids);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 结束调试信息
            return impactRecords;
        }

        /// <summary>
        /// 批量删除实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">编号</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
            int impactRecords = 0;
            // Filled by the code-to-Id lookup below and used both for the delete and for the log.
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
                            tMobileBillCardnoListManager dbManager = new tMobileBillCardnoListManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it is not part of the
                            // transaction; codes with no matching row contribute no Id. Example:
                            // codes {"A","B"} where only A exists gives one Id, and only that row
                            // is marked deleted.
                            ids = dbManager.GetProperties(tMobileBillCardnoListEntity.FieldCode, codes, tMobileBillCardnoListEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The delete uses the resolved Ids rather than the codes.
                            impactRecords = dbManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // Written after the commit and lists the resolved Ids, not the codes
                            // the caller passed in.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return impactRecords;
        }
        #endregion

        #endregion
    }
}
