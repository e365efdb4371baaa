/*
 * Exposes CardPosItemOnAccount records as a WCF service, marked to return exception details inside
 * faults: reads by key, code, condition or page, single-row and multi-row column updates, inserts,
 * whole-entity updates and delete-state calls. Every public method has the same shape: StartDebug,
 * a text log line, a user-center helper for audit and exception logging, and inside it a business
 * helper that does the data work through a new CardPosItemOnAccountManager (DbLogic for paging),
 * with both helpers closed in finally blocks before EndDebug. The two connection strings are
 * copied from BaseSystemInfo when an instance is created, and serviceName is the audit label every
 * method shares; no other state lasts between calls. The batch writes and SetProperty04 and 05
 * wrap their business work in one transaction, but the audit entries they write on the user-center
 * connection stay outside it. Every catch logs and rethrows, so callers always see the failure.
 */
using DotNet.Business;
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
   /// <summary>
    /// 套餐储值记录服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CardPosItemOnAccountService : MarshalByRefObject, ICardPosItemOnAccountService, ICardPosItemOnAccountServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// 套餐储值记录服务 构造函数
        /// </summary>
        public CardPosItemOnAccountService()
        {
        }

        /// <summary>
        /// 用户中心启动资料
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务启动资料 
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "CardPosItemOnAccount";
        #endregion

        #region public DataTable GetDataTable(... 获取数据表 定向返回列数据
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="fieldName">键值对或输入值条件的列</param>
        /// <param name="values">键值条件数组或值条件数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that EndDebug takes again at the end of the method.
            // Every catch block rethrows, so EndDebug is reached only when the call succeeds, and
            // a failed call leaves no end-of-debug record.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line is built before any database is touched. A null userInfo throws
            // NullReferenceException here, and a null values array makes string.Join throw
            // ArgumentNullException, so neither connection is opened for such input.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Starts as an empty table that already carries the entity table name. The manager's
            // result replaces it on success, and on failure the method throws, so this placeholder
            // is never returned.
            DataTable dataTable = new DataTable(CardPosItemOnAccountEntity.TableName);
            // The user-center helper is opened first and closed last because the audit entry and
            // every exception log, including failures on the inner business connection, are
            // written through it.
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // For reads the audit entry is written before the query runs, so it is
                    // recorded even when the query then fails.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The manager is bound to this call's business helper and user and is
                            // dropped when the call ends, so each service call works on its own
                            // connection and no manager is shared between calls.
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // The log line above describes the condition as fieldName in (values).
                            // This overload takes no sort argument and always passes the sort-code
                            // column, so callers cannot change the row order.
                            dataTable = manager.GetDataTable(fieldName, values, CardPosItemOnAccountEntity.FieldSortCode);
                            // The name is assigned again after the manager returns, so the caller
                            // receives a table named after the entity table however the manager
                            // named its own.
                            dataTable.TableName = CardPosItemOnAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception here is logged on the user-center connection and
                            // rethrown. The outer catch then receives the same exception, logs it
                            // again and rethrows it to the caller.
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally returns the business connection on success and
                            // failure alike. The enclosing using then disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed only after the inner block has
                    // finished, because the inner catch still needs it to log failures.
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(... 获取数据表02 返回数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Second read overload. The caller supplies the column list, a WHERE fragment as text
            // and an order, all optional, and they are handed to the manager as given except for
            // the sort default below.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null selectField, whereSql or sort become empty pieces in string concatenation, so
            // this log line cannot fail on them. Only a null userInfo stops the call here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column. Both sort = null and sort =
            // "" give FieldSortCode, while a value such as "Id DESC" is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardPosItemOnAccountEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(CardPosItemOnAccountEntity.TableName);
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // Each table-read overload writes its own audit label, so the audit trail can
                    // tell the three read forms apart even though they share the same service
                    // name.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // The manager receives the three values in the same order as this
                            // method's parameters, with sort already defaulted.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = CardPosItemOnAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(.. 获取数据表 所有参数
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">查询列</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Third read overload. Conditions arrive as (column, value) pairs instead of SQL text,
            // for example [(FieldCode, "A01")], and the list goes to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pairs only for this text log. The pairs
            // themselves are not altered by it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The same default as the second overload: without a sort, rows come back in sort-code
            // order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardPosItemOnAccountEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(CardPosItemOnAccountEntity.TableName);
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // The manager takes the column list before the pairs, which is the
                            // reverse of this method's parameter order. Keep the two arguments
                            // apart when editing this call.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = CardPosItemOnAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(... 获取分页数据表对象
        /// <summary>
        /// 获取分页数据表对象
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页数，为0时返回所有记录</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging goes straight to DbLogic with the entity table name and its Id column instead
            // of going through the manager, which is why no manager is created in this method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unlike the second and third table reads, sort is neither defaulted nor checked here.
            // Whatever the caller gives, null included, goes straight to DbLogic.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dataTable = new DataTable(CardPosItemOnAccountEntity.TableName);
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // recordCount is filled through DbLogic's own out parameter. C# needs
                            // an out value before a normal return, and every failure path throws,
                            // so reaching the return means DbLogic has set it.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, CardPosItemOnAccountEntity.TableName, CardPosItemOnAccountEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = CardPosItemOnAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        #endregion

        #region public CardPosItemOnAccountEntity GetEntity... 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="id">主键Id</param>
        /// <returns>实体</returns>
        public CardPosItemOnAccountEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Returns whatever the manager's GetEntity gives for this id. entity starts as null
            // and is replaced only by that return value, so the result for an unknown id is
            // decided by the manager, not checked here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            CardPosItemOnAccountEntity entity = null;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // The manager receives the id string unchanged. No trimming or format
                            // check happens in this service.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public CardPosItemOnAccountEntity GetEntityByCode... 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">键值</param>
        /// <returns>实体</returns>
        public CardPosItemOnAccountEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the lookup goes through the manager's code-based
            // GetEntityByCode and the returned entity is handed back without checks.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            CardPosItemOnAccountEntity entity = null;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // If several rows shared one code, which one comes back is decided by
                            // the manager. This method does nothing to choose between them.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode... 键值对获取业务主键Id
        /// <summary>
        /// 键值对获取业务主键Id
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">键值对的值</param>
        /// <returns>业务主键Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // A single-column lookup. GetProperty gets the pair (FieldCode, code) as the condition
            // and FieldId as the column to read, so a code such as "A01" yields the Id string of
            // the matching row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value. C# definite assignment holds because every path either
            // sets it from the manager or throws.
            string theResult;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            theResult = manager.GetProperty(new KeyValuePair<string, object>(CardPosItemOnAccountEntity.FieldCode, code), CardPosItemOnAccountEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return theResult;
        }
        #endregion

        #region public string GetNameByCode... 获取名称
        /// <summary>
        /// 按编号获取名称
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Differs from GetIdByCode only in the column read back. The condition is still
            // (FieldCode, code), but FieldName is returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string theResult;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            theResult = manager.GetProperty(new KeyValuePair<string, object>(CardPosItemOnAccountEntity.FieldCode, code), CardPosItemOnAccountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return theResult;
        }
        #endregion

        #region public string GetNameById... 获取名称
        /// <summary>
        /// 按主键获取名称
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // The condition here is the primary key pair (FieldId, Id), and FieldName is returned.
            // The capitalised parameter is used as it stands.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string theResult;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            theResult = manager.GetProperty(new KeyValuePair<string, object>(CardPosItemOnAccountEntity.FieldId, Id), CardPosItemOnAccountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return theResult;
        }
        #endregion

        #region public string GetProperty... 获取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="id">实体主键Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>结果</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General form of the lookups above. The key column is always FieldId and the caller
            // picks targetField, so GetProperty(user, "7", FieldName) sends the manager exactly
            // the call that GetNameById(user, "7") makes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string theResult;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            theResult = manager.GetProperty(new KeyValuePair<string, object>(CardPosItemOnAccountEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return theResult;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>结果</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // The condition is a single pair built by the caller, so any column can be matched,
            // not only Id or Code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // KeyValuePair is a struct and cannot be null itself. parameter.Value.ToString()
            // throws NullReferenceException when the value is null, so a pair such as (FieldCode,
            // null) fails here before either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string theResult;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // The pair goes to the manager unchanged, and the single string it
                            // returns is passed back to the caller.
                            theResult = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return theResult;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>结果</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Takes several condition pairs as a list. The manager receives the list unchanged and
            // returns one string for the target column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string theResult;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // This is the same manager overload that the single-pair form reaches
                            // through GetIdByCode and the other lookups. Only the condition shape
                            // differs.
                            theResult = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return theResult;
        }
        #endregion

        #region public int SetProperty... 更新列值
        /// <summary>
        /// 更新列值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="id">实体主键id</param>
        /// <param name="parameters">键值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns named in parameters on the row whose primary key is id and
            // returns the manager's affected-row count. Each pair is (column, new value), for
            // example [(FieldName, "New")].
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // The change description is taken before SetProperty runs, while the
                            // row still holds its old values. It is then stored with the audit
                            // entry written after the update.
                            string logText = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // Write methods record the audit entry only after the change succeeds.
                            // A failed update therefore leaves an exception log entry but no audit
                            // entry, unlike the reads, which log first.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新列值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="whereParameter">键值对Where条件</param>
        /// <param name="parameters">键值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves whereParameter to an Id first and then updates by that Id, so both the
            // update and its audit entry name a concrete Id instead of the condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called once with the single where pair and once
            // with the list, rendering each only for the text log.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // GetProperty returns one string, so only the single Id it yields is
                            // updated, even if the condition would match more rows. SetProperty03
                            // is the form that walks every match.
                            string id = manager.GetProperty(whereParameter, CardPosItemOnAccountEntity.FieldId);
                            string logText = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新列值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="whereParameters">键值对Where条件</param>
        /// <param name="parameters">键值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Collects every Id matching whereParameters, then updates each of them with the same
            // parameters and sums the counts. For example, three matched Ids that each update one
            // row return 3.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // If ids has no elements, the loop body never runs. The method then
                            // returns 0 and writes no audit entry.
                            string[] ids = manager.GetProperties(whereParameters, CardPosItemOnAccountEntity.FieldId);
                            // This method starts no transaction around the loop. An exception on
                            // the third Id does not undo the first two through any rollback in
                            // this method.
                            foreach (string id in ids)
                            {
                                string logText = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                // One audit entry is written per Id, right after that Id's update
                                // has returned.
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 属性更新
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="name">列</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">键值对参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Finds the Ids of rows whose column name holds any of values, then applies the single
            // pair parameter to each Id inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array calls ToString on each element and treats null
            // elements as empty. A null values array throws ArgumentNullException here, before any
            // connection opens.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction covers only the business connection. Audit entries
                            // written on dbHelperUC inside the loop are outside it, so after a
                            // rollback the entries for Ids already processed remain.
                            dbHelper.BeginTransaction();
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // The Id lookup runs inside the transaction, so the Ids it returns and
                            // the updates that follow use the same transaction on the business
                            // connection.
                            string[] ids = manager.GetProperties(name, values, CardPosItemOnAccountEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string logText = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // The commit comes after the loop. Either every matched Id is updated,
                            // or on any exception RollbackTransaction in the catch undoes the
                            // updates made so far.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before the exception is logged and rethrown, so
                            // the business transaction is ended before control leaves this block.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 属性更新
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="name">列</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">键值对参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as SetProperty04, but with a list of change pairs and a shortcut when the
            // condition column is the primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The column name is logged as given. Both values and parameters are rendered only for
            // this text line.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            string[] ids = null;
                            // The comparison lowercases name, so names such as "Id" or "ID" take
                            // the shortcut: values become Ids with ToString and null elements stay
                            // null, for example [5, null] becomes ["5", null]. Any other column,
                            // such as "Code", is resolved to Ids first. A null name throws here,
                            // inside the transaction, and is rolled back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, CardPosItemOnAccountEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each Id receives the full parameters list, and the counts are summed
                            // as in the other multi-row forms.
                            foreach (string id in ids)
                            {
                                string logText = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新列值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新的值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids and updateValues by position and sets updateField on each row. For
            // example, ids ["a","b"] with values ["1","2"] sets row a to "1" and row b to "2" and
            // returns the summed counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids or updateValues array makes string.Join throw ArgumentNullException at
            // this log line, before either connection is opened.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // Besides one audit entry per updated Id, this method writes a start entry
                    // before any work. That entry exists even when the call later fails.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // The lengths are compared before the transaction begins, so a
                            // mismatch such as two Ids and one value stops the call before any row
                            // changes. The exception is logged here and again by each catch block
                            // it passes through.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUC, userInfo, exception);
                                throw exception;
                            }
                            dbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. The length
                            // check above keeps updateValues[i] in range.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each Id gets its own single-pair change, built from updateField
                                // and the value at the same index. The description is taken before
                                // that change is written.
                                string logText = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新列值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="codes">Code数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新的值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Like SetBatchProperties, but rows are addressed by code. The manager's SetProperty
            // gets the condition pair (FieldCode, code) and the change pair (updateField,
            // updateValues[i]), so no Id lookup or change description is built here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // No length check comes before this loop. With three codes and two
                            // values, the third pass reads updateValues[2], throws
                            // IndexOutOfRangeException and the transaction is rolled back. Surplus
                            // values are never read.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                result += manager.SetProperty(new KeyValuePair<string, object>(CardPosItemOnAccountEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit entry records the code, the column and the raw new
                                // value instead of a change description, one entry per code.
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties... 获取多个属性值
        /// <summary>
        /// 获取多个属性值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">值数组</param>
        /// <param name="targetField">目标列名</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of rows whose fieldName is one of values, as a string
            // array. SetProperty04 and BatchSetDeleteByCodes use the same manager call to turn
            // conditions or codes into Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array throws ArgumentNullException in string.Join here, so the lookup
            // is never attempted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] theResult;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            theResult = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return theResult;
        }

        /// <summary>
        /// 获取多个属性值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="whereParameters">Where条件</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>结果</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // List-of-pairs form. Each row matching whereParameters contributes one targetField
            // value to the array, and SetProperty03 uses this same manager call with FieldId to
            // collect Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] theResult;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            theResult = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return theResult;
        }
        #endregion

        #region public string Add... 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>新增的主键Id</returns>
        public string Add(BaseUserInfo userInfo, CardPosItemOnAccountEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity through the manager and returns the Id that AddEntity produces.
            // Status values are set only after the insert succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            string result = string.Empty;
            // statusCode gets an initial empty value, while statusMessage gets none. C# accepts
            // this because every path that skips the assignment below ends in a throw.
            statusCode = string.Empty;

            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            result = manager.AddEntity(entity);
                            // The enum member's name is the status string handed back to the
                            // caller and also the value passed to GetStateMessage for the message
                            // text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert so it can carry the new
                            // Id. A failed insert leaves only an exception log entry.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update... 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, CardPosItemOnAccountEntity entity, out string statusCode, out string statusMessage)
        {
            // Writes the whole entity through UpdateEntity and returns the manager's affected-row
            // count, with OKUpdate and its message as the status on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            string logText = String.Empty;

            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // The change description is built from the entity before UpdateEntity
                            // writes it, so it is made while the stored row still has its earlier
                            // values.
                            logText = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit text joins the entity's Id with the description built
                            // before the write, so the entry names the row and what changed on it.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted... 设置删除状态
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Passes id to the manager's SetDeleted and returns its count. Nothing else about the
            // row is read or changed in this method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // Here the audit entry is written before the business connection is opened, so
                    // it exists even when the change later fails. SetDeletedByCode writes its
                    // entry after success instead.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // The single condition pair goes unchanged to the manager's SetDeleted, whose count is
            // returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() appears in this log line and again in the audit text, so
            // a null value throws NullReferenceException here before anything is changed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // List-of-pairs form. The pairs are rendered twice, once for the text log and once for
            // the audit entry written before the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // As in the other two SetDeleted overloads, this audit entry comes before the
                    // change and stays even if the manager call throws.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns> 
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Wraps the code in the pair (FieldCode, code) and calls the same manager SetDeleted
            // overload as SetDeleted02. No transaction is started here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            result = manager.SetDeleted(new KeyValuePair<string, object>(CardPosItemOnAccountEntity.FieldCode, code));
                            // The audit entry follows the change, so it is written only when
                            // SetDeleted returns without an exception.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        } 
        #endregion

        #region public string BatchAdd... 批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>新增执行结果值</returns>
        public string BatchAdd(BaseUserInfo userInfo, CardPosItemOnAccountEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity inside one business transaction. If any AddEntity throws,
            // RollbackTransaction undoes the earlier inserts and the exception reaches the caller
            // instead of a status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);

                            // An empty array skips the loop. result stays string.Empty, yet
                            // statusCode is still OKAdd and the empty transaction is committed.
                            foreach (CardPosItemOnAccountEntity entity in entities)
                            {
                                // result is overwritten on each pass, so the method returns only
                                // the Id of the last inserted entity. For three entities, that is
                                // the third one's Id.
                                result = manager.AddEntity(entity);
                                // These audit entries go to the user-center connection outside the
                                // transaction. A later rollback leaves entries naming Ids whose
                                // rows were undone.
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit comes after the status values are set. If the commit
                            // itself throws, the catch still calls RollbackTransaction and the
                            // caller gets the exception, not the status.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate... 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, CardPosItemOnAccountEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in one transaction and returns the sum of the UpdateEntity
            // counts. For example, 1 + 1 + 0 = 2 when the third entity's update changes no row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int result = 0;
            statusCode = string.Empty;
            string logText = String.Empty;

            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);

                            foreach (CardPosItemOnAccountEntity entity in entities)
                            {
                                // logText is reused across iterations. Each value is built for its
                                // entity before that entity is written and goes straight into that
                                // entity's audit entry.
                                logText = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + logText);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit follows the whole loop, so one failing entity rolls back
                            // the updates of all entities before it in the array.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete... 批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="ids">ID数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Hands the whole ids array to the manager's SetDeleted in a single call wrapped in a
            // transaction. The returned count is passed back unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array makes string.Join throw ArgumentNullException here, before either
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // The audit entry listing every Id is written before the transaction starts,
                    // so it remains even if the change is rolled back.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes... 批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Turns codes into Ids first, then marks those Ids in the same way as BatchSetDelete.
            // The manager's count for the Ids found is returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
            string[] ids = null;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemOnAccountManager manager = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it reads outside the
                            // transaction used for the change. The Ids it returns are the ones the
                            // later audit entry names.
                            ids = manager.GetProperties(CardPosItemOnAccountEntity.FieldCode, codes, CardPosItemOnAccountEntity.FieldId);
                            dbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // The audit entry is written after the commit, so unlike
                            // BatchSetDelete, a call that is rolled back leaves no audit entry for
                            // these Ids.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
