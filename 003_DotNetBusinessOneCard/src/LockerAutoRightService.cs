/*
 * Serves reads and writes of LockerAutoRightEntity records as a WCF service, and every public
 * method follows the same sequence: StartDebug, a text log line, open a user-center helper, open a
 * business helper, do the work through a new LockerAutoRightManager (or DbLogic for paging), close
 * the business helper, close the user-center helper, then EndDebug. The user-center helper only
 * carries BaseLogManager entries and BaseExceptionManager records; all entity data goes through
 * the business helper. The name-and-values SetProperty overloads, the SetBatch methods, BatchAdd,
 * BatchUpdate and the batch deletes run in a transaction; the other writes do not. Exceptions
 * raised inside the helper blocks are logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
using System.ServiceModel;
using Newtonsoft.Json.Linq;


namespace DotNet.Business.OneCard
{


    /// <summary> 
    /// LockerAutoRight WCF服务实现。
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class LockerAutoRightService : MarshalByRefObject, ILockerAutoRightService, ILockerAutoRightServiceAuto
    {
        /// <summary>
        /// Label passed to every BaseLogManager entry and every text log line written by this
        /// class, so all of its entries share one service name. No method here reassigns it,
        /// although it is not readonly.
        /// </summary>
        private string serviceName = "LockerAutoRight";
        /// <summary>
        /// Copied from BaseSystemInfo when the instance is constructed, so a later change to
        /// BaseSystemInfo does not reach an instance that already exists. It only opens the helper
        /// used for operation logs and exception records.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Also fixed at construction. Every query, insert, update and delete of the entity runs
        /// over a helper opened with this string.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region GetDataTable
        /// <summary>
        /// 返回数据表
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="fieldName">查询字段</param>
        /// <param name="values">传入的多个值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is handed to EndDebug at the end. EndDebug runs only when
            // the method returns normally, so on an exception the pair is never closed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo.RealName is read before any try block, so a null userInfo throws
            // NullReferenceException with no BaseExceptionManager record. A null values array
            // makes string.Join throw ArgumentNullException here as well. For example, fieldName
            // "Code" and values {"A1","B2"} log the condition as "Code in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table that already carries the entity table name. The manager's
            // result replaces it, and this placeholder is never returned when an exception occurs.
            DataTable returnDataTable = new DataTable(LockerAutoRightEntity.TableName);
            // The helper type comes from the user-center database type setting. The using block
            // disposes it after the finally below has already called Close.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business helper and kept open until the very end. That way
                    // the inner catch can still record an exception raised by the business
                    // connection through this one.
                    helper.Open(UserCenterDbConnection);
                    // The operation entry is written before the business query runs, so the call
                    // shows in the log even when the query then fails.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // This second helper may be a different provider type from the user-center
                    // one. Because it is nested, it is always closed before the outer helper.
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            // A new manager is built for each call around the already opened
                            // business helper and the caller. No manager object is shared between
                            // calls or between methods.
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // Rows whose fieldName value is one of the given values are requested,
                            // always ordered by FieldSortCode. This overload lets the caller
                            // choose neither the sort nor the selected columns.
                            returnDataTable = dataManager.GetDataTable(fieldName, values, LockerAutoRightEntity.FieldSortCode);

                            // The name is set again after the query because a DataTable must have
                            // a TableName before it can be serialized into the WCF reply. It also
                            // gives clients the same name whatever the manager assigned.
                            returnDataTable.TableName = LockerAutoRightEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded through the user-center helper rather than
                            // businessHelper, since the business connection may be the one that
                            // failed.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            // The rethrow carries the exception out through the outer catch to the
                            // WCF caller. The ServiceBehavior setting on the class puts the
                            // exception details into the fault the client receives.
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both success
                            // and failure, before control goes back to the outer try.
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center connection and from writing
                    // the log entry, as well as exceptions rethrown by the inner block.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last so that every logging call above could still use it.
                    helper.Close();
                }
            }
            // Reached only on normal completion, which pairs with the StartDebug call at the top.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDataTable;

        }


        #endregion


        #region GetDataTable
        /// <summary>
        /// 返回数据表
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Starts the timing pair for this overload. The StartDebug/EndDebug pattern is the
            // same in every method of the class.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Concatenating a null string in C# gives an empty string, so unset optional arguments
            // log as blanks. For example, selectField null, whereSql "Deleted = 0" and sort null
            // log "返回DT：，条件：Deleted = 0，排序：". The caller's sort is logged before the default below
            // replaces it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode. A sort of only spaces is not
            // empty, so it passes through to the manager unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = LockerAutoRightEntity.FieldSortCode;
            }
            DataTable returnDataTable = new DataTable(LockerAutoRightEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection opens first here as well, so the entry written
                    // next and any later exception record have a live connection.
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // selectField and whereSql go to the manager exactly as received, and
                            // this method does not check or rewrite them. How a null selectField
                            // or whereSql is handled is decided by the manager.
                            returnDataTable = dataManager.GetDataTable(selectField, whereSql, sort);

                            // The name is reset for serialization, just as in the first overload.
                            returnDataTable.TableName = LockerAutoRightEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDataTable;

        }


        /// <summary>
        /// 返回数据表 
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameters">查询条件，参数化，如：new KeyValuePair（LockerAutoRightEntity.FieldChannel，Channel.App）</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the key/value condition list into text for the
            // log line. The sort shown is still the caller's value, from before the default is
            // applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The same fallback as the whereSql overload: a null or empty sort becomes
            // FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = LockerAutoRightEntity.FieldSortCode;
            }
            DataTable returnDataTable = new DataTable(LockerAutoRightEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The manager below needs an open connection, so the business helper
                            // must be opened before it is constructed.
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // The manager call takes selectField first and parameters second,
                            // which is a different argument order from this method's own
                            // signature. Keep the two orders apart when editing either side.
                            returnDataTable = dataManager.GetDataTable(selectField, parameters, sort);

                            // Named again so the table serializes with the entity table name.
                            returnDataTable.TableName = LockerAutoRightEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDataTable;

        }
        #endregion


        #region GetDataTableByPage
        /// <summary>
        /// 返回数据表 
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="sort">排序</param> 
        /// <param name="pageSize">页行数</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="selectField">查询列，为空时为 * </param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组条件</param>
        /// <param name="recordCount">记录总行数</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null
            , string whereSql = null, string group = null)
        {
            // The timing pair covers the paged read, including the count lookup DbLogic performs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageIndex is written to the text log but pageSize is not. A null whereSql or sort
            // appears as an empty string.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // The placeholder table is used only until DbLogic returns its page.
            DataTable returnDataTable = new DataTable(LockerAutoRightEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The entry is written before the paged query, so it exists even if paging
                    // fails.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);

                            // This method does not use the manager. It calls DbLogic with the
                            // business helper, the entity table name and FieldId as the key
                            // column, and passes sort, paging and group values through unchanged.
                            // Unlike the GetDataTable overloads, an empty sort gets no
                            // FieldSortCode default here. recordCount is assigned only by this
                            // call; the compiler accepts that because every path that skips it
                            // ends in a throw.
                            returnDataTable = DbLogic.GetDataTableByPage(businessHelper, out recordCount, LockerAutoRightEntity.TableName, LockerAutoRightEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);

                            // The page table gets the entity table name so it can be serialized in
                            // the reply.
                            returnDataTable.TableName = LockerAutoRightEntity.TableName;

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDataTable;
        }
        #endregion


        #region GetEntity
        /// <summary>
        /// 按Id取实体
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">主键</param>
        /// <returns>单个实体</returns>
        public LockerAutoRightEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // The timing pair for the lookup by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is logged as given, and a null id logs as an empty string.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager returns. Whatever GetEntity gives back for an id with
            // no row is handed to the caller unchanged.
            LockerAutoRightEntity returnEntity = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The read is logged before the business connection opens.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // The lookup goes by the id column through the manager, and the entity
                            // is returned without further checks.
                            returnEntity = dataManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnEntity;

        }

        #endregion


        #region GetEntityByCode
        /// <summary>
        /// 按代码取实体
        /// </summary>
        /// <param name="code">代码</param> 
        /// <returns>单个实体</returns>
        public LockerAutoRightEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // The timing pair for the lookup by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Stays null unless the manager returns an entity.
            LockerAutoRightEntity returnEntity = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The entry is written before the query, so a failed lookup is still recorded
                    // as attempted.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // The code is passed straight to the manager. Which row answers when
                            // several rows share a code is up to the manager.
                            returnEntity = dataManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnEntity;
        }

        #endregion


        #region GetNameById
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">编号</param> 
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // The timing pair for the Code-to-Id lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Remains null if the manager call throws, although in that case the method rethrows
            // instead of returning.
            string returnField = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The operation entry is written before the business connection opens.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // The lookup uses a single Code = code condition and reads the Id
                            // column. For example, code "L01" gives the Id of the record whose
                            // Code is "L01". The result is one string, so at most one Id comes
                            // back even if several rows match.
                            returnField = dataManager.GetProperty(new KeyValuePair<string, object>(LockerAutoRightEntity.FieldCode, code), LockerAutoRightEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnField;
        }

        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">编号</param> 
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // The timing pair for the Code-to-Name lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string returnField = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // Logged before the query, as in the other read methods.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // Same shape as GetIdByCode: the condition is Code = code, but the
                            // column read is FieldName instead of FieldId.
                            returnField = dataManager.GetProperty(new KeyValuePair<string, object>(LockerAutoRightEntity.FieldCode, code), LockerAutoRightEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnField;
        }


        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="Id">Id</param> 
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // The timing pair for the Id-to-Name lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string returnField = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The entry is written before the business connection is used.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // The condition is on FieldId and the column read is FieldName. The
                            // parameter is named Id with a capital letter, unlike the lowercase id
                            // in the other methods.
                            returnField = dataManager.GetProperty(new KeyValuePair<string, object>(LockerAutoRightEntity.FieldId, Id), LockerAutoRightEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnField;
        }
        #endregion


        #region GetProperty
        /// <summary>
        /// 获取特定的列值 
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标列</param>
        /// <returns>单个值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // The timing pair for reading one column of the record with a given primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // targetField is logged as given. This method does not check it against the entity's
            // columns.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnString = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // Logged before the business query runs.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // The id is wrapped into a FieldId condition, so this overload gives
                            // the same result as the single-pair overload called with FieldId and
                            // id.
                            returnString = dataManager.GetProperty(new KeyValuePair<string, object>(LockerAutoRightEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnString;

        }


        /// <summary>
        /// 获取特定的列值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameter">查询条件，参数化，如：new KeyValuePair（LockerAutoRightEntity.FieldChannel，Channel.App）</param>
        /// <param name="targetField">目标列</param>
        /// <returns>单个值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // The timing pair for the single-condition column read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any try block. A null Value throws
            // NullReferenceException here, without a BaseExceptionManager record. KeyValuePair is
            // a struct, so parameter itself cannot be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnString = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The entry is written before the query.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // The condition and the target column go to the manager as a pair. The
                            // result is one string even if several rows match.
                            returnString = dataManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnString;

        }


        /// <summary>
        /// 获取特定的列值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameters">查询条件，参数化，如：new KeyValuePair（LockerAutoRightEntity.FieldChannel，Channel.App）</param>
        /// <param name="targetField">目标列</param>
        /// <returns>单个值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // The timing pair for the read with a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the whole condition list for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnString = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // Logged before the business connection opens.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // The whole list is passed through; how its conditions are combined is
                            // decided by the manager. The method returns a single string value.
                            returnString = dataManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnString;

        }

        #endregion


        #region SetProperty
        /// <summary>
        /// 按Id设置属性
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数化，如：new KeyValuePair（LockerAutoRightEntity.FieldChannel，Channel.App）</param>
        /// <returns>受影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // The timing pair for the update by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the id and every column/value pair about to be written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless SetProperty returns. It holds the manager's affected-row count.
            int returnInt = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no operation entry is written before the work. The
                    // entry for this update is written only after it succeeds.
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // GetUpdateLog is called before SetProperty, so any row data it reads
                            // is still the pre-update state, and its text goes into the operation
                            // entry below.
                            string log = dataManager.GetUpdateLog(id, parameters);
                            // A single manager call with no explicit transaction on the business
                            // helper.
                            returnInt = dataManager.SetProperty(id, parameters);
                            // The entry records the id and the change text from GetUpdateLog. It
                            // is written only if the update returned without throwing.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(),
                                "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }

        /// <summary>
        /// 按条件设置属性
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="whereParameter">查询条件，参数化，如：new KeyValuePair（LockerAutoRightEntity.FieldChannel，Channel.App）</param>
        /// <param name="parameters">参数化，如：new KeyValuePair（LockerAutoRightEntity.FieldChannel，Channel.App）</param>
        /// <returns>受影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // The timing pair for the update located by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called with the single condition pair and then
            // with the list of new values, so both appear in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnInt = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            // The manager is built before the id is resolved, because the lookup
                            // and the update both go through it.
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // The condition is first resolved to an Id through GetProperty, which
                            // returns one string. At most one record's id therefore feeds the
                            // update, even when several rows meet the condition.
                            string id = dataManager.GetProperty(whereParameter, LockerAutoRightEntity.FieldId);
                            // The change text is built for the resolved id before the write, so it
                            // reflects the values before the update.
                            string log = dataManager.GetUpdateLog(id, parameters);
                            // The update runs by id, not by the original condition, and without an
                            // explicit transaction.
                            returnInt = dataManager.SetProperty(id, parameters);

                            // The entry is written after the update and names the resolved id
                            // rather than the caller's condition.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(),
                                "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }


        /// <summary>
        /// 按条件设置属性
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="whereParameters">查询条件数组</param>
        /// <param name="parameters">赋值参数</param>
        /// <returns>受影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters,
            List<KeyValuePair<string, object>> parameters)
        {
            // The timing pair for the update located by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the conditions and the new values are rendered with
            // ConvertUtil.ParametersToString for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnInt = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // Every Id matching the condition list is fetched before any update,
                            // so rows changed inside the loop do not alter which ids are visited.
                            string[] ids = dataManager.GetProperties(whereParameters, LockerAutoRightEntity.FieldId);
                            // Each id is updated on its own and the affected counts are added up.
                            // For example, ids {"1","2","3"} each returning 1 give 3, and an empty
                            // ids array gives 0 with no log entries. No transaction is opened, so
                            // an exception on a later id leaves the earlier ids updated.
                            foreach (string id in ids)
                            {
                                // The change text for each id is taken before that id's update.
                                string log = dataManager.GetUpdateLog(id, parameters);
                                returnInt += dataManager.SetProperty(id, parameters);

                                // One entry is written for each updated id, right after its
                                // update.
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }


        /// <summary>
        /// 按条件设置属性
        /// </summary>
        /// <param name="name">条件列</param>
        /// <param name="userInfo">操作员</param>
        /// <param name="values">条件列值</param>
        /// <param name="parameter">参数化，如：new KeyValuePair（LockerAutoRightEntity.FieldChannel，Channel.App）</param>
        /// <returns>受影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // The timing pair for the update located by a column name and a set of values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array uses each element's ToString. For example, name
            // "Code" and values {"A","B"} log "Code:A,B".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnInt = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and every
                            // update below run inside it.
                            businessHelper.BeginTransaction();
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // Finds the Id of every row whose name column holds one of values. The
                            // single pair in parameter is then written to each of them.
                            string[] ids = dataManager.GetProperties(name, values, LockerAutoRightEntity.FieldId);
                            // Affected counts from all ids are summed into returnInt. An empty ids
                            // array leaves it at 0.
                            foreach (string id in ids)
                            {
                                // The single-pair overload of GetUpdateLog matches the single-pair
                                // SetProperty on the next line.
                                string log = dataManager.GetUpdateLog(id, parameter);
                                returnInt += dataManager.SetProperty(id, parameter);

                                // Entries go through the user-center helper, which is outside the
                                // business transaction, so entries already written stay even if
                                // the business work is rolled back.
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + log);
                            }
                            // The commit is reached only after every id has been updated without
                            // an exception.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every update already made in the loop, so either
                            // all matched rows change or none do. The user-center log entries are
                            // not undone.
                            businessHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }


        /// <summary>
        /// 按条件设置属性
        /// </summary>
        /// <param name="name">条件列</param>
        /// <param name="userInfo">操作员</param>
        /// <param name="values">条件列值</param>
        /// <param name="parameters">参数化的设置，如：new KeyValuePair（LockerAutoRightEntity.FieldChannel，Channel.App）</param>
        /// <returns>受影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // The timing pair for the multi-value update that takes a list of new values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Like the single-pair version, it logs the condition column with its values and the
            // list of new values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnInt = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            // The transaction covers both the optional lookup and all updates.
                            businessHelper.BeginTransaction();
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            string[] ids = null;
                            // name.ToLower() is compared with "id", so "Id", "ID" or "id" make
                            // values be used directly as ids, each converted with ToString and
                            // nulls kept as null. For example, name "ID" and values {5,"a"} give
                            // ids {"5","a"} with no lookup. Any other name triggers a
                            // GetProperties lookup of FieldId, as in the single-pair overload. A
                            // null name throws NullReferenceException on ToLower, but only after
                            // the log line has already run.
                            if (name.ToLower() != "id")
                                ids = dataManager.GetProperties(name, values, LockerAutoRightEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each resolved id is updated in turn, and the counts are summed.
                            foreach (string id in ids)
                            {
                                // The change text is taken before each write, so it reflects the
                                // values before the update.
                                string log = dataManager.GetUpdateLog(id, parameters);
                                // Runs within the transaction begun above, so a failure on any id
                                // is rolled back together with the others.
                                returnInt += dataManager.SetProperty(id, parameters);
                                // One user-center entry is written per id. These entries are not
                                // part of the business transaction.
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + log);
                            }
                            // The commit runs once, after the whole loop.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes all updates from this call before the exception
                            // is recorded and rethrown.
                            businessHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }


        #endregion


        #region SetBatchProperties
        /// <summary>
        /// 批量设置字段值（按顺序一一设置）
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="ids">集合</param>
        /// <param name="updateField">设置字段</param>
        /// <param name="updateValues">设置值</param>
        /// <returns>有效记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // The timing pair for the element-by-element batch update by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log, so a null ids or updateValues throws
            // ArgumentNullException here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnInt = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The start entry is written before the length check, so a mismatched call is
                    // still recorded as started.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // ids and updateValues are paired by position and must be the same
                            // length. For example, 3 ids with 2 values throw here instead of
                            // updating anything.
                            if (ids.Length != updateValues.Length)
                            {
                                // A plain Exception carries the mismatch message. The catch blocks
                                // below treat it like any other failure.
                                Exception errorException = new Exception("源键值数组与更新键值数组数量不符");
                                // It is recorded here and then again by the catch blocks it passes
                                // through on the way out.
                                BaseExceptionManager.LogException(helper, userInfo, errorException);
                                throw errorException;
                            }
                            else
                            {
                                // The transaction begins only after the length check has passed,
                                // so the mismatch path never starts one.
                                businessHelper.BeginTransaction();
                                // pos moves in step with the foreach, so ids[0] receives
                                // updateValues[0], ids[1] receives updateValues[1], and so on.
                                int pos = 0;
                                foreach (string id in ids)
                                {
                                    // A single updateField/value pair is built for each id, and
                                    // the change text is taken before the write.
                                    string log = dataManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[pos]));
                                    // For example, ids {"7","9"}, updateField "Name" and
                                    // updateValues {"x","y"} set Name to "x" on record 7 and to
                                    // "y" on record 9. returnInt becomes the sum of both affected
                                    // counts.
                                    returnInt += dataManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[pos]));
                                    // One entry is written per id, through the user-center helper
                                    // and outside the business transaction.
                                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(),
                                        "更新(id:" + id + ")：" + log);
                                    // Incremented after each id so it stays aligned with the next
                                    // element of ids.
                                    pos++;
                                }
                                // The commit happens only when every pair has been written.
                                businessHelper.CommitTransaction();
                            }
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes the updates made so far in this call. Exceptions
                            // raised before BeginTransaction, such as the length mismatch, also
                            // reach this line.
                            businessHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }



        /// <summary>
        /// 批量设置字段值（按顺序一一设置）
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">设置字段</param>
        /// <param name="updateValues">设置值</param>
        /// <returns>有效记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // The timing pair for the element-by-element batch update by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log, so a null array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnInt = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // There is no length check in this method. If codes has more elements
                            // than updateValues, updateValues[pos] throws
                            // IndexOutOfRangeException, which lands in the catch below and rolls
                            // everything back. Extra values beyond the number of codes are
                            // ignored.
                            businessHelper.BeginTransaction();
                            // pos pairs codes[i] with updateValues[i] by position.
                            int pos = 0;
                            foreach (string code in codes)
                            {
                                // The update is located directly by a Code = code condition rather
                                // than through a resolved id. Affected counts are summed, so a
                                // code shared by two rows can add 2.
                                returnInt += dataManager.SetProperty(new KeyValuePair<string, object>(LockerAutoRightEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[pos]));
                                // The entry records the code, the field and the new value as text.
                                // No GetUpdateLog call is made here, so the previous values are
                                // not captured.
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[pos]);
                                // Kept aligned with the foreach so the next code takes the next
                                // value.
                                pos++;
                            }
                            // The commit makes all code updates permanent together.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every code update from this call before the
                            // exception is logged and rethrown.
                            businessHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }
        #endregion


        #region GetProperties
        /// <summary>
        /// 按条件取值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="fieldName">查询字段</param>
        /// <param name="values">传入的多个值</param>
        /// <param name="targetField">取值列</param>
        /// <returns>数据集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // The timing pair for reading one column from all rows whose fieldName value is in
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log shows the condition as "field in (v1,v2)". A null values array throws
            // ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Starts as an empty array rather than null, although the manager's result replaces it
            // whenever the call returns.
            string[] returnStrings = { };
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // Logged before the query runs.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // The manager's array is returned as is, and its order and duplicates
                            // are whatever the manager produces.
                            returnStrings = dataManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStrings;

        }

        /// <summary>
        /// 按条件取值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="whereParameters">查询条件，使用参数化，如：new KeyValuePair（LockerAutoRightEntity.FieldChannel，Channel.App）</param>
        /// <param name="targetField">目标列</param>
        /// <returns>数据集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // The timing pair for the column read with a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Starts as an empty array, which the manager's result replaces.
            string[] returnStrings = { };
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The entry is written before the business connection opens.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // The condition list and the target column go straight to the manager,
                            // and its array becomes the result.
                            returnStrings = dataManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStrings;

        }
        #endregion


        #region Add
        /// <summary>
        ///  新增实体
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">方法返回状态</param>
        /// <param name="statusMessage">方法返回信息</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, LockerAutoRightEntity entity, out string statusCode, out string statusMessage)
        {
            // The timing pair for a single insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Holds the id returned by AddEntity. It stays empty only if the method throws, and
            // then it is never returned.
            string returnValue = string.Empty;
            // statusCode is given a value up front. statusMessage is assigned only inside the try
            // below; the compiler allows that because every path that skips it ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // The manager inserts the entity and returns its id, which becomes the
                            // method's result.
                            returnValue = dataManager.AddEntity(entity);
                            // The status code is the name of the OKAdd member as a string.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the status code into the message returned through
                            // the out parameter.
                            statusMessage = dataManager.GetStateMessage(statusCode);

                            // The entry, which includes the new id, is written only after a
                            // successful insert. No transaction is opened for this single insert.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion


        #region Update
        /// <summary>
        ///  更新实体
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">方法返回状态</param>
        /// <param name="statusMessage">方法返回信息</param>
        /// <returns>影响的记录数</returns>
        public int Update(BaseUserInfo userInfo, LockerAutoRightEntity entity, out string statusCode, out string statusMessage)
        {
            // The timing pair for a single entity update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            // Declared outside the try, and filled with the change text before the update.
            string log = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // The change text is built before UpdateEntity, so it compares the
                            // incoming entity with the stored row while that row is unchanged.
                            log = dataManager.GetUpdateLog(entity);
                            // returnValue holds the manager's affected-row count.
                            returnValue = dataManager.UpdateEntity(entity);
                            // The status code is the OKUpdate member name. It is set only after
                            // UpdateEntity returns.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // statusMessage follows the same rule as in Add: it is assigned only
                            // on the success path.
                            statusMessage = dataManager.GetStateMessage(statusCode);
                            // The entry records entity.Id together with the change text. It runs
                            // after the update, so an exception here is logged and rethrown after
                            // the row has already changed.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion


        #region SetDelete
        /// <summary>
        /// 根据Id置删除状态
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">Id</param> 
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // The timing pair for marking one record deleted by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The entry, which includes the id, is written before the business connection
                    // opens, so it is recorded even if marking fails.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // The manager's SetDeleted is called with the id and false. The
                            // id-array and list-condition calls in this class pass false in the
                            // same position.
                            returnValue = dataManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameter">查询条件，使用参数化，如：new KeyValuePair（LockerAutoRightEntity.FieldChannel，Channel.App）</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // The timing pair for marking records deleted by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException for a null Value, before
            // any helper opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The condition is written into the operation entry before the delete runs. It
                    // uses the same Value.ToString() as the text log above.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // This call passes only the condition, with no second argument, unlike
                            // the id and list forms.
                            returnValue = dataManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameters">查询条件，使用参数化，如：new KeyValuePair（LockerAutoRightEntity.FieldChannel，Channel.App）</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // The timing pair for marking records deleted by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The rendered conditions go into the entry, written before the delete runs.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // The list form passes false as the second argument, like the id form.
                            returnValue = dataManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 根据编号置删除状态
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">代码</param> 
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // The timing pair for marking records deleted by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // The code is wrapped in a FieldCode condition and goes through the
                            // single-condition SetDeleted. Every row with that code is affected,
                            // as far as the manager's condition handling allows.
                            returnValue = dataManager.SetDeleted(new KeyValuePair<string, object>(LockerAutoRightEntity.FieldCode, code));

                            // Unlike the id and condition forms, this entry is written after the
                            // delete succeeds.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        #endregion



        #region BatchAdd
        /// <summary>
        /// 批量添加实体 返回字符串
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">方法返回状态</param>
        /// <param name="statusMessage">方法返回信息</param>
        /// <returns>最后添加的实体Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, LockerAutoRightEntity[] entities, out string statusCode, out string statusMessage)
        {
            // The timing pair for a batch insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            // statusMessage, like in Add, is assigned only on the path that commits.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            // One transaction spans every insert, so the whole batch is stored or
                            // none of it is.
                            businessHelper.BeginTransaction();
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // Entities are inserted in array order.
                            foreach (LockerAutoRightEntity entity in entities)
                            {
                                // Each new id overwrites returnValue, so the method returns the id
                                // of the last entity. For example, three entities return the third
                                // one's id. An empty array leaves it as string.Empty.
                                returnValue = dataManager.AddEntity(entity);
                                // One entry per inserted id, written through the user-center
                                // helper outside the business transaction.
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // Set after the loop, so an empty entities array still reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dataManager.GetStateMessage(statusCode);
                            // The commit comes after the status values are filled.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every insert from this batch. Log entries
                            // already written for earlier ids remain.
                            businessHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        #endregion


        #region BatchUpdate
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">方法返回状态</param>
        /// <param name="statusMessage">方法返回信息</param>
        /// <returns>更新成功的记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, LockerAutoRightEntity[] entities, out string statusCode, out string statusMessage)
        {
            // The timing pair for a batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Accumulates affected-row counts across all entities, and stays 0 for an empty array.
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            // One transaction covers all updates in the batch.
                            businessHelper.BeginTransaction();
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            foreach (LockerAutoRightEntity entity in entities)
                            {
                                // The change text for each entity is taken before that entity's
                                // update.
                                string log = dataManager.GetUpdateLog(entity);
                                // Counts are added up. For example, three entities each affecting
                                // one row give 3, and an entity that matches no row adds whatever
                                // UpdateEntity returns for that case.
                                returnValue += dataManager.UpdateEntity(entity);
                                // One entry per entity, including its Id and change text, written
                                // right after that entity's update.
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            // The status is set once after the loop, including when the array was
                            // empty.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dataManager.GetStateMessage(statusCode);
                            // The commit is reached only when every entity updated without an
                            // exception.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes all updates from this batch. The user-center
                            // entries are not undone.
                            businessHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;

        }
        #endregion


        #region BatchSetDelete
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // The timing pair for marking several ids deleted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws ArgumentNullException in string.Join here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // A single entry listing all ids is written before the work. It stays even if
                    // the delete later rolls back.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);
                            // The transaction wraps one manager call, so every id in the array is
                            // marked together or none is.
                            businessHelper.BeginTransaction();
                            // The whole id array goes to the manager in one call, with false as
                            // the second argument as in SetDeleted by id.
                            returnValue = dataManager.SetDeleted(ids, false);
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 按条件置删除状态
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="codes">code数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // The timing pair for marking records deleted by their codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            // Declared outside the helper blocks and assigned by the lookup below.
            string[] ids = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessHelper.Open(BusinessDbConnection);
                            LockerAutoRightManager dataManager = new LockerAutoRightManager(businessHelper, userInfo);

                            // Codes are resolved to Ids before the transaction begins, so the
                            // lookup is not part of it. A code with no matching row contributes no
                            // id, and an empty result leads to a SetDeleted call with an empty
                            // array.
                            ids = dataManager.GetProperties(LockerAutoRightEntity.FieldCode, codes, LockerAutoRightEntity.FieldId);

                            // The transaction begins only around the delete itself.
                            businessHelper.BeginTransaction();
                            // Marks all resolved ids in one call, passing false as the other
                            // SetDeleted calls do.
                            returnValue = dataManager.SetDeleted(ids, false);
                            businessHelper.CommitTransaction();
                            // The entry is written only after the commit, and it lists the
                            // resolved ids rather than the codes passed in.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the delete if it was under way. Exceptions from the code
                            // lookup, which ran before BeginTransaction, also pass through here.
                            businessHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

    }
}
