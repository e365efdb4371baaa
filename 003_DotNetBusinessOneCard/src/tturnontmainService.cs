/*
 * Serves one business table as a WCF service. Every public method opens two helpers: a user-center
 * helper and a business helper. Table reads and writes go through tturnontmainManager, or through
 * DbLogic for paging, over the business helper. Audit entries and exception records go through the
 * user-center helper. Each call follows one fixed order: StartDebug, a LogUtil trace line, open
 * the user-center helper, open the business helper, do the work, close business, close
 * user-center, then EndDebug. The audit entry comes before the work in most reads and after it in
 * most writes. SetProperty with a name and value array, and every method whose name starts with
 * Batch or SetBatch, wrap their business work in one transaction that is committed after the work
 * and rolled back in the inner catch. Every failure is logged and rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// OneCard
    /// 开机补录
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tturnontmainService : MarshalByRefObject, ItturnontmainService, ItturnontmainServiceAuto
    {
        /// <summary>
        /// 默认构造
        /// </summary>
        public tturnontmainService()
        { }

        #region private string serviceName;
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "tturnontmain";
        #endregion

        #region private readonly string UserCenterDbConnection;
        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        #endregion

        #region private readonly string BusinessDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region public DataTable GetDataTable;
        /// <summary>
        /// 获取在指定字段在指定值列表内的数据表
        /// <field name="fieldName">字段名</field>
        /// <field name="values">值数组</field>
        /// <returns>数据表</returns>
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug takes the caller and this overload's MethodBase and returns an int start
            // value. The same int goes to EndDebug just before the return, so the pair brackets
            // the whole call. Every catch below rethrows, so EndDebug is reached only when the
            // call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The values are joined with commas, so fieldName "Code" with values {"A","B"} logs
            // "Code in (A,B)". userInfo.RealName and string.Join run before any helper is created.
            // A null userInfo or a null values array therefore throws here, and nothing is opened
            // or audited.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*"
                + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table with the entity's table name, and the manager's result
            // replaces it on success. On failure the method throws instead of returning, so the
            // caller never receives this placeholder. It exists only to give dt a definite value.
            DataTable dt = new DataTable(tturnontmainEntity.TableName);
            // The user-center helper's type comes from BaseSystemInfo.UserCenterDbType, and this
            // using block disposes it. It carries the audit entry and any exception record. Table
            // data travels through the separate business helper created inside this block.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // UserCenterDbConnection was read from BaseSystemInfo when this service
                    // instance was built. A later change to that setting is not seen by an
                    // existing instance. If Open throws, the outer catch still runs and the
                    // finally still calls Close.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the business query, so the read is
                    // recorded even when the query later fails. The text argument is the label
                    // that identifies this overload in the audit trail.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block. When the
                    // business work throws, the user-center helper is therefore still open for the
                    // inner catch to record the exception.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The manager filters fieldName against the values array and always
                            // sorts by FieldSortCode. Unlike the other two GetDataTable overloads,
                            // this one gives the caller no way to pick a sort.
                            dt = thisManager.GetDataTable(fieldName, values, tturnontmainEntity.FieldSortCode);
                            // The entity table name is set again on the table the manager
                            // returned. DataTable serialization across a WCF boundary needs a
                            // non-empty TableName, and clients then see the same name from every
                            // overload.
                            dt.TableName = tturnontmainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception from the business block is recorded here through the
                            // user-center helper and rethrown. It then passes through the outer
                            // catch as well, which records it again before rethrowing.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs on both success and failure, before the using block
                            // disposes the helper. The business connection is therefore released
                            // before control returns to the user-center block.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches a failed user-center Open, a failed audit write, and anything
                    // rethrown from the inner block. It logs through the same helper and rethrows,
                    // so the caller always receives the exception.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center helper is closed last, after the business helper, which
                    // reverses the order in which the two were opened.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取在指定服务端数据表
        /// <param name="userInfo">用户信息</param>
        /// <returns>数据表</returns>
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are concatenated into the trace as given. A null
            // argument becomes empty text, so a call that relies on all three defaults logs empty
            // columns, condition and sort.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02"
                + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode. A call with only userInfo
            // therefore passes a null select list and a null where text to the manager, ordered by
            // the entity's sort field.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tturnontmainEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tturnontmainEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label is "获取数据表02". It and the trace text above are the only
                    // places that tell this overload apart from the other reads in the logs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // selectField and whereSql reach the manager exactly as received. This
                            // method adds no quoting or checking of its own, so the where text
                            // must already be valid for the business database type.
                            dt = thisManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tturnontmainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取在指定条件列表内的数据表
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件列表</param>
        /// <returns>数据表</returns>
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition list into log text. It runs
            // before any helper is opened, so whatever it does with an empty or null list happens
            // before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03"
                + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the where-text overload: an empty or null sort becomes FieldSortCode
            // before the manager sees it.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tturnontmainEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tturnontmainEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The manager takes its arguments in a different order from this
                            // method's signature: selectField first, then the condition list, then
                            // sort. Keep this order when editing the call.
                            dt = thisManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tturnontmainEntity.TableName;
                                 
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 通过分页取得服务端数据表
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">输出参数：总记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <returns>数据表</returns>
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize
            , string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The trace records pageIndex but not pageSize or group, so two calls that differ only
            // in page size look alike in this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField
                + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(tturnontmainEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // Paging does not use tturnontmainManager. DbLogic is given the table
                            // name and FieldId as the key column and fills recordCount. Every
                            // other way out of this method throws, so recordCount is assigned
                            // whenever the method returns. No sort default is applied here, so an
                            // empty sort reaches DbLogic unchanged.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tturnontmainEntity.TableName, tturnontmainEntity.FieldId, sort, pageIndex, pageSize, 
                            selectField, whereSql, group);
                            // As in the other reads, the entity table name is put back on the page
                            // DbLogic returns so the serialized table carries that name.
                            dt.TableName = tturnontmainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public tturnontmainEntity GetEntity(string id);
        /// <summary>
        /// 通过主键获取实体
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键，值为空时返回新增后未保存的实体，和默认值</param>
        /// </summary>
        public tturnontmainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager returns. Any exception makes the method throw rather
            // than return, so a null result can only come from the manager's own answer for that
            // id.
            tturnontmainEntity thisEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The entity read is audited before the lookup, with the label "取实体01".
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The id is passed to the manager unchanged. What an empty or unknown
                            // id produces is decided there, not in this method.
                            thisEntity = thisManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return thisEntity;
        }
        #endregion

        #region public tturnontmainEntity GetEntityByCode(string code);
        /// <summary>
        /// 用键值获取实体
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">键值，为空时返回新增后未保存的实体，和默认值</param>
        /// </summary>
        public tturnontmainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // As in GetEntity, a null here can reach the caller only if the manager itself returns
            // null for the code.
            tturnontmainEntity thisEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // This lookup is by the code column rather than the key. The manager's
                            // GetEntityByCode decides which entity comes back.
                            thisEntity = thisManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return thisEntity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// 用键值得Id
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">键值</param>
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code："
                + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because the only normal path to
            // the return passes through the assignment below, and every other path throws.
            string val;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // Reads FieldId from the row selected by FieldCode. For code "K01",
                            // the condition pair is (FieldCode, "K01") and the returned text is
                            // that row's key column value as the manager reports it.
                            val = thisManager.GetProperty(new KeyValuePair<string, object>(tturnontmainEntity.FieldCode, code), tturnontmainEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// 通过编号获取名称
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code："
                + code + "，获取 Name");
            // Left unassigned like the other single-value reads. It reaches the return only after
            // the manager call below succeeds.
            string val;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The same single-condition lookup as GetIdByCode, but the target is
                            // FieldName. The result is the name stored on the row whose code
                            // matches.
                            val = thisManager.GetProperty(new KeyValuePair<string, object>(tturnontmainEntity.FieldCode, code), tturnontmainEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id);
        /// <summary>
        /// 获取某属性列通过ID
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">唯一标识</param>
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id："
                + Id + "，获取 Name");
            // Holds the name read by key. Every failure path throws before this is returned.
            string val;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The condition uses FieldId instead of FieldCode. The result is the
                            // same as calling GetProperty with this id and FieldName as the target
                            // field.
                            val = thisManager.GetProperty(new KeyValuePair<string, object>(tturnontmainEntity.FieldId, Id), tturnontmainEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string Id, string targetField);
        /// <summary>
        /// 获取某属性列通过ID
        /// <param name="userInfo">用户信息</param>
        /// <param name="targetField">目标字段名</param>
        /// <param name="Id">值</param>
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ："
                + id + " ，获取数据列：" + targetField);
            // Receives the single column value read below, as a string.
            string val;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The key condition is fixed to FieldId, and targetField is passed
                            // through without checking. Any column name the manager accepts can be
                            // read, and an unknown name fails inside the manager and comes back
                            // here as an exception.
                            val = thisManager.GetProperty(new KeyValuePair<string, object>(tturnontmainEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField);
        /// <summary>
        /// 获取某一属性列
        /// <param name="userInfo">用户信息</param>
        /// <param name="targetField">目标字段</param>
        /// <param name="parameter">参数</param>
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any helper is created. A pair whose Value is
            // null throws a NullReferenceException at this point, and no audit entry is written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "="
                        + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string val;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The caller's pair is forwarded unchanged as the only condition, so
                            // the caller chooses both the column and the value to match on.
                            val = thisManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        /// <summary>
        /// 获取在指定条件列表内的某一属性列
        /// <param name="userInfo">用户信息</param>
        /// <param name="targetField">目标字段</param>
        /// <param name="parameters">列表</param>
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The whole condition list is rendered for the trace before any connection exists.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件："
            + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string val;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // Every pair in the list is handed to the manager in one call. How the
                            // pairs are combined into the query is decided by the manager, not
                            // here.
                            val = thisManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string ID, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置指定ID的属性
        /// <param name="userInfo">用户信息</param>
        /// <param name="ID">值</param>
        /// <param name="parameters">列表</param>
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")："
            + ConvertUtil.ParametersToString(parameters));
            // Holds the manager's count for the single update. It stays 0 only if the manager
            // reports 0, because a failed update throws instead of returning.
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, no audit entry is written at this point. The write methods
                    // audit after the update, so the entry can include the change text.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // GetUpdateLog is called before SetProperty. Whatever it reads from
                            // the stored row therefore reflects the values before this update, and
                            // the audit text can show what changed.
                            var log = thisManager.GetUpdateLog(id, parameters);
                            // The value SetProperty returns becomes this method's result
                            // unchanged.
                            val = thisManager.SetProperty(id, parameters);
                            // Written only after the update returns. If SetProperty throws, the
                            // attempt leaves an exception record but no audit entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置在指定条件下的属性
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数列表</param>
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（"
                + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Receives the count from the one update made after the key lookup below.
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The where pair is first resolved to one key through GetProperty on
                            // FieldId. The change text and the update then both use that key, so
                            // only the row the lookup returns is targeted, even if several rows
                            // meet the condition.
                            var id = thisManager.GetProperty(whereParameter, tturnontmainEntity.FieldId);
                            var log = thisManager.GetUpdateLog(id, parameters);
                            val = thisManager.SetProperty(id, parameters);
                            // The audit text names the resolved key, not the caller's condition,
                            // so the trail shows which row was touched.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置在指定条件列表内的属性
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="parameters">参数列表</param>
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the counts over every key found for the condition list. For three
            // matching keys that each update one row, it ends at 3.
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // Every key that meets the condition list is collected first. Each row
                            // is then updated on its own, with its own change text and its own
                            // audit entry.
                            var ids = thisManager.GetProperties(whereParameters, tturnontmainEntity.FieldId);
                            // This loop runs without BeginTransaction. Each SetProperty call is
                            // made and counted on its own, unlike SetProperty04 and SetProperty05,
                            // which commit their whole loop as one unit.
                            foreach (var id in ids)
                            {
                                var log = thisManager.GetUpdateLog(id, parameters);
                                val += thisManager.SetProperty(id, parameters);
                                // One audit entry is written per key, each carrying that key and
                                // its own change text.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        /// <summary>
        /// 设置在指定条件列表内的属性
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">指定条件名称</param>
        /// <param name="values">指定条件值列表</param>
        /// <param name="parameter">参数</param>
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over the object array uses each element's ToString. A null values array
            // throws here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（"
                            + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the key lookup, so the lookup and all
                            // the updates run in one business transaction. The audit entries go
                            // through the user-center helper, which is not part of that
                            // transaction.
                            businessDbHelper.BeginTransaction();
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // Keys are looked up by matching the column named by name against
                            // values. Only the keys the lookup returns are updated; this overload
                            // never treats values as keys itself.
                            var ids = thisManager.GetProperties(name, values, tturnontmainEntity.FieldId);
                            foreach (var id in ids)
                            {
                                var log = thisManager.GetUpdateLog(id, parameter);
                                // A single pair is passed, so exactly one column is changed per
                                // row. Its count is added to val.
                                val += thisManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commits only after every key has been updated. An exception in any
                            // iteration jumps to the catch, which rolls back the updates made
                            // earlier in the loop.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs first, then the exception is recorded and rethrown, so
                            // the business database is reset before the failure is reported.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 属性列设置
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">指定条件名称</param>
        /// <param name="values">指定条件值列表</param>
        /// <param name="parameters">值</param>
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers the key lookup, when there is one, and every
                            // update in the loop.
                            businessDbHelper.BeginTransaction();
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // The name is lower-cased and compared with "id", so "Id", "ID" and
                            // "id" all take the direct path, where values are used as keys without
                            // a lookup. Any other name, for example "Code" with {"A1","A2"}, first
                            // resolves the matching keys through GetProperties.
                            if (name.ToLower() != "id")
                                ids = thisManager.GetProperties(name, values, tturnontmainEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // On the direct path each value's ToString becomes a key, and a null
                            // element stays null. ids then has one entry per value, duplicates
                            // included: {5, null} becomes {"5", null}.
                            foreach (var id in ids)
                            {
                                var log = thisManager.GetUpdateLog(id, parameters);
                                // Each row gets the full list of column changes, and the per-row
                                // counts are summed into val.
                                val += thisManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit happens only after the whole loop, so a failure on any key
                            // undoes every earlier update in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        /// <summary>
        /// 设置将ID在指定ID数组位置的值设置为指定数组指定项的值
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">ID指定ID数组</param>
        /// <param name="updateField">列名数</param>
        /// <param name="updateValues">指定更新数组值对象</param>
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the trace before any check. A null ids or updateValues
            // therefore throws here rather than reaching the length check.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据："
                + "： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start marker is audited before validation. It appears even when the call
                    // is rejected because the array lengths differ.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The arrays are paired by position, so their lengths must match. ids
                            // {"a","b"} with updateValues {"1"} is rejected here. The check runs
                            // before BeginTransaction, so a rejected call changes nothing in the
                            // business database.
                            if (ids.Length != updateValues.Length)
                            {
                                // The exception is recorded before it is thrown. It then leaves
                                // through the catch blocks below and reaches the caller.
                                var ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            businessDbHelper.BeginTransaction();
                            // i tracks the position in ids so that updateValues[i] belongs to the
                            // current key. For ids {"a","b"} and values {"x","y"}, row a gets x
                            // and row b gets y in updateField.
                            var i = 0;
                            foreach (var id in ids)
                            {
                                // The change text is built for the single field and value before
                                // the write, as in the other SetProperty paths.
                                var log = thisManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each call changes only updateField on one key, and its count is
                                // added to val.
                                val += thisManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                i++;
                            }
                            // All positional updates commit together. A failure on any pair rolls
                            // back the whole batch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        /// <summary>
        /// 设置将ID在指定ID数组位置的值设置为指定数组指定项的值
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">要更新的指定列名</param>
        /// <param name="updateValues">指定更新数组值对象</param>
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据："
                + "： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Sums the counts of every code-based update in the loop.
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The transaction begins after the manager is created and covers every
                            // update in the loop.
                            businessDbHelper.BeginTransaction();
                            var i = 0;
                            // No length check comes before this loop. If updateValues is shorter
                            // than codes, updateValues[i] throws IndexOutOfRangeException at the
                            // first missing position and the transaction rolls back. Values beyond
                            // codes.Length are never read.
                            foreach (var value in codes)
                            {
                                // The condition is the code pair itself rather than a resolved
                                // key, and no change text is built. Whatever count the manager
                                // returns for that code is added to val.
                                val += thisManager.SetProperty(new KeyValuePair<string, object>(tturnontmainEntity.FieldCode, value), new KeyValuePair<string,object>(updateField, updateValues[i]));
                                // Instead of a change text, the audit records the code, the field
                                // and the new value for each position.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + value + ")，字段（" + updateField + "）："+updateValues[i]);
                                i++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        /// <summary>
        /// 获取在指定列表内某一属性的列表
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">指定字段名</param>
        /// <param name="values">指定值列表</param>
        /// <param name="targetField">目标属性</param>
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The trace shows the condition as fieldName in (values), followed by the target
            // column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName
                + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] val;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // Returns the targetField values of the rows whose fieldName matches
                            // any of values, as a string array passed back unchanged.
                            val = thisManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        /// <summary>
        /// 获取在指定条件列表内某一属性的列表
        /// <param name="userInfo">用户信息</param>
        /// <param name="targetField">目标属性</param>
        /// <param name="whereParameters">条件列表</param>
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition list is rendered for the trace before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件："
            + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] val;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The condition list and the target column go to the manager in one
                            // call, and its array is returned as is.
                            val = thisManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, tturnontmainEntity entity, out string statusCode, out string statusMessage);
        /// <summary>
        /// 新增实体
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">操作状态描述</param>
        /// </summary>
        public string Add(BaseUserInfo userInfo, tturnontmainEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // val starts empty and is replaced by the value AddEntity returns. statusCode is set
            // up front, while statusMessage is assigned only after a successful add. The compiler
            // allows this because every other path throws.
            string val = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // AddEntity's return value serves as the new row's id. It is both the
                            // method's result and part of the audit text.
                            val = thisManager.AddEntity(entity);
                            // The status code is the name of StatusCode.OKAdd. GetStateMessage
                            // turns that code into the message text handed back to the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = thisManager.GetStateMessage(statusCode);

                            // The insert is audited only after it succeeds, so a failed add leaves
                            // an exception record and no audit entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + val + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion
        
        #region public int Update(BaseUserInfo userInfo, tturnontmainEntity entity, out string statusCode, out string statusMessage);
        /// <summary>
        /// 修改实体
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">操作状态描述</param>
        /// </summary>
        public int Update(BaseUserInfo userInfo, tturnontmainEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Holds the count UpdateEntity returns for the entity.
            int val = 0;
            statusCode = string.Empty;
            var log = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The change text is built from the entity before UpdateEntity runs,
                            // so any stored values it reads are the ones being replaced.
                            log = thisManager.GetUpdateLog(entity);
                            val = thisManager.UpdateEntity(entity);
                            // The status code and message are set only after the update returns.
                            // On failure the method throws before out values reach the caller.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = thisManager.GetStateMessage(statusCode);

                            // entity.Id is written into the audit text together with the change
                            // text, after the update has been made.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id);
        /// <summary>
        /// 设置对象的删除标志
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the business helper opens, unlike
                    // SetDeletedByCode. The delete request is therefore recorded even if marking
                    // the row fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The manager sets the delete flag for this key, and its count becomes
                            // the result.
                            val = thisManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        /// <summary>
        /// 设置对象的删除状态
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The trace reads parameter.Value.ToString(), so a null Value throws here before any
            // connection or audit.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件："
                + parameter.Key + "=" + parameter.Value.ToString());
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit text is built from the same key and value as the trace line and is
                    // written before the flag is set.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件："
                    + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The single condition pair goes to the manager, which marks every row
                            // it matches.
                            val = thisManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置对象的删除状态
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the trace before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The same rendered condition text is written to the audit before any row is
                    // marked.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数："
                    + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // All condition pairs go to the manager in one call, and its count is
                            // returned.
                            val = thisManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// 设置对象的删除状态
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code
            + "）");
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The code becomes a single FieldCode condition for SetDeleted, the
                            // same manager call the KeyValuePair overload makes.
                            val = thisManager.SetDeleted(new KeyValuePair<string, object>(tturnontmainEntity.FieldCode, code));
                            // Audited after the flag is set, so a failed call leaves only an
                            // exception record.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region 批量操作____________________________________________________
        /// <summary>
        /// 批量新增实体
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">操作状态描述</param>
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tturnontmainEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // val is overwritten on every insert, so after the loop it holds the last entity's id.
            // For an empty array the loop never runs: val stays string.Empty, statusCode is still
            // OKAdd, and an empty transaction is committed.
            string val = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers every insert. If the third of five entities
                            // fails, the rollback also undoes the first two inserts in the
                            // business database.
                            businessDbHelper.BeginTransaction();
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            foreach (var entity in entities)
                            {
                                val = thisManager.AddEntity(entity);
                                // One audit entry is written per inserted entity, each naming the
                                // id AddEntity returned for it.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + val + "）");
                            }
                            // The status is set after all inserts and before the commit. If the
                            // commit throws, the method throws instead of returning these values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = thisManager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, tturnontmainEntity[] entities, out string statusCode, out string statusMessage);
        /// <summary>
        /// 批量修改实体
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">操作状态描述</param>
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tturnontmainEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Sums the counts over all entities. Two entities that each update one row give 2.
            int val = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The whole batch of updates shares one transaction, so either all of
                            // them commit or the rollback undoes all of them.
                            businessDbHelper.BeginTransaction();
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            foreach (var entity in entities)
                            {
                                // Each entity's change text is taken before its own UpdateEntity
                                // call, so it reflects the stored row before that entity is
                                // written.
                                var log = thisManager.GetUpdateLog(entity);
                                val += thisManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id："
                                + entity.Id + "，" + log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = thisManager.GetStateMessage(statusCode);
                            // Commit follows the loop and the status assignment. A failure on any
                            // entity rolls back the updates already made for the earlier ones.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        /// <summary>
        /// 批量设置对象的删除状态
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键</param>
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："
            + string.Join(",", ids));
            int val = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit lists every requested id and is written before any flag is set, so
                    // rejected or failed batches are still recorded.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id："
                    + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // The transaction begins after the manager is created. A single
                            // SetDeleted call below handles the whole array.
                            businessDbHelper.BeginTransaction();
                            // The entire ids array goes to the manager in one call, and the count
                            // it returns is the result.
                            val = thisManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        /// <summary>
        /// 批量设置对象的删除状态
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code："
            + string.Join(",", codes));
            int val = 0;
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tturnontmainManager thisManager = new tturnontmainManager(businessDbHelper, userInfo);
                            // Codes are turned into keys before BeginTransaction, so this lookup
                            // runs outside the transaction. Only the flag update is inside it.
                            ids = thisManager.GetProperties(tturnontmainEntity.FieldCode, codes, tturnontmainEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            //批量设置删除标志
                            val = thisManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                            // Written after the commit, this audit lists the resolved ids rather
                            // than the codes the caller sent.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id："
                            + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when nothing above threw, and closes the timing started by StartDebug
            // for this call.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return val;
        }
        #endregion
    }
}
