/*
 * Exposes create, read, update and soft-delete operations on MobilePaySplitCountEntity rows as
 * service calls, each one building a MobilePaySplitCountManager (or, for paging, calling DbLogic)
 * over a business-database helper opened just for that call. Each service method follows the same
 * path: start a debug timer, write a text log line, open a user-center helper, open a business
 * helper nested inside it, do the work, then close both in finally blocks and stop the timer. The
 * user-center helper carries no entity data; it only receives BaseLogManager audit entries and
 * BaseExceptionManager records. Several multi-row writes run inside a transaction begun on the
 * business helper alone, so audit entries already written through the user-center helper are
 * outside it. Calls share no state beyond the three fields set when the instance is built.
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
    /// 充值到账拆分统计
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class MobilePaySplitCountService : System.MarshalByRefObject, IMobilePaySplitCountService, IMobilePaySplitCountServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager audit entry and written into
        /// each text log line, so audit rows from this class can be told apart from those of other
        /// services.
        /// </summary>
        string serviceName = "MobilePaySplitCount";

        /// <summary>
        /// Read from BaseSystemInfo once, when the instance is constructed; a readonly field
        /// initializer runs per instance, so a later change to BaseSystemInfo is seen only by
        /// instances created afterwards.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Same rule as the user-center string: captured at construction and reused for every
        /// business helper this instance opens.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Has no body; the three fields above are set by their initializers, which run before this
        /// constructor.
        /// </summary>
        public MobilePaySplitCountService()
        {
        }

        /// <summary>
        /// 服务接口：获取数据列表内容
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>        
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes at the end of the method;
            // EndDebug sits after the using blocks with no finally around it, so a call that
            // throws does not reach it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws if values is null and userInfo.RealName throws if userInfo is
            // null; both happen here, before either database connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dataTable = new DataTable(MobilePaySplitCountEntity.TableName);
            // The user-center helper is opened first and closed last, so it is still open when the
            // inner catch needs it to record a failure from the business step.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Reads are audited before the query runs, so this entry is written even when
                    // the business query then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper lives only inside the user-center block; its using
                    // disposes it before the outer finally closes the user-center connection.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // The manager gets fieldName and values as the filter and
                            // FieldSortCode as the sort, so callers of this overload cannot choose
                            // the order.
                            dataTable = manager.GetDataTable(fieldName, values, MobilePaySplitCountEntity.FieldSortCode);
                            //设置表名与数据库表相一致
                            dataTable.TableName = MobilePaySplitCountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Failures are recorded through the user-center helper, not the
                            // business one, and the exception is then rethrown to the outer block.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure, closing the business connection
                            // before control returns to the user-center block.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection, from the audit
                    // write, and whatever the inner catch rethrows.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection whether the call succeeded or threw.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when no exception escaped; pairs with the marker taken by StartDebug at
            // the start of the method.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 服务接口：通过SQL语句获取数据表中的内容
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">列名</param>
        /// <param name="whereSql">Where条件语句</param>
        /// <param name="sort">排序条件</param>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Timer marker for EndDebug at the end of this overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are concatenated as given, so null values simply
            // appear as empty text in the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so a caller passing "" gets the
            // same order as one passing nothing.
            if (string.IsNullOrEmpty(sort))
            {
                sort = MobilePaySplitCountEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(MobilePaySplitCountEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the business query, so the entry exists even if whereSql
                    // turns out to be rejected by the database.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // selectField and whereSql go to the manager unchanged, including when
                            // they are null; what a null means there is decided by the manager.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            //设置表名与数据库表相一致
                            dataTable.TableName = MobilePaySplitCountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Records the failure through the user-center helper, then rethrows to
                            // the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection is closed here whether the query succeeded or
                            // not.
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
                    // User-center connection closes last, after the business helper has been
                    // disposed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 服务接口：按查询条件获取数据表中的内容
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">列名</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="sort">排序条件</param>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Timer marker for this overload, read by EndDebug before the return.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the log line; sort is
            // logged as received, before the default below is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the SQL-string overload: empty or null sort becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = MobilePaySplitCountEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(MobilePaySplitCountEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry for the parameter-based read is written before the query runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // The manager takes selectField first and the condition list second,
                            // the reverse of this method's own parameter order; parameters carries
                            // the filter as key/value pairs instead of a raw where clause.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            //设置表名与数据库表相一致
                            dataTable.TableName = MobilePaySplitCountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both paths.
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
            // Not reached if the query or either connection threw.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据列表内容（分页取数据）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页索引</param>
        /// <param name="pageSize">每页多少条</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组统计</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Timer marker for the paged read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // pageIndex is logged but pageSize is not; recordCount is not known yet at this point.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder table; the paged query below replaces it on success.
            DataTable dataTable = new DataTable(MobilePaySplitCountEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before paging starts.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Only the business connection is used for the data itself.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic directly instead of the manager, passing
                            // the table name and FieldId as the key column; sort is not defaulted
                            // in this method, so a null sort reaches DbLogic as null. recordCount
                            // is assigned only by this call, and C# requires an out parameter to
                            // be set on every normal return, which this single assignment
                            // satisfies because every catch rethrows.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, MobilePaySplitCountEntity.TableName, MobilePaySplitCountEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            //设置表名与数据库表相一致
                            dataTable.TableName = MobilePaySplitCountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Failure is logged through the user-center helper, then rethrown; the
                            // caller's recordCount is then left unset along with the return value.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closes whether paging succeeded or not.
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
            // Closes the timing pair opened at the start of the paged read.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据列表实体(取得Entity实体类)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public MobilePaySplitCountEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Timer marker for the single-entity read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The id is written into the text log as received, before any lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            // Returned as is only if the manager call is skipped, which cannot happen on a normal
            // return; on success it holds whatever the manager returned.
            MobilePaySplitCountEntity mobilePaySplitCountEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // The manager decides what a missing id yields; this method passes its
                            // result through without checking it.
                            mobilePaySplitCountEntity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, then rethrown.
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
            // May be whatever the manager returned for an unknown id; no default entity is
            // substituted here.
            return mobilePaySplitCountEntity;
        }

        /// <summary>
        /// 获取实体，根据编号
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public MobilePaySplitCountEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Timer marker for the lookup by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);
            MobilePaySplitCountEntity mobilePaySplitCountEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry for the code lookup is written before the business query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Looks the entity up by its code column rather than the primary key;
                            // the result passes through unchanged.
                            mobilePaySplitCountEntity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // Recorded via the user-center helper and rethrown.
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
            return mobilePaySplitCountEntity;
        }

        /// <summary>
        /// 根据编号获取主键
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Timer marker for the code-to-id lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            // Declared without a value; the compiler accepts the return at the end because the
            // only normal path to it goes through the assignment in the inner try, and every catch
            // rethrows.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Builds a single condition on FieldCode and reads FieldId through the
                            // single-parameter GetProperty; which row is used when several share a
                            // code is decided by the manager.
                            result = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitCountEntity.FieldCode, code), MobilePaySplitCountEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Timer marker for the code-to-name lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            // Assigned only in the inner try; the rethrowing catches make that the only way to
            // reach the return.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Same pattern as the id lookup but reads FieldName instead of
                            // FieldId, still matching on FieldCode.
                            result = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitCountEntity.FieldCode, code), MobilePaySplitCountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 根据主键获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Timer marker for the id-to-name lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the business query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Matches on FieldId and reads FieldName; the Id parameter keeps its
                            // capitalised name and is wrapped into the key/value condition as
                            // received.
                            result = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitCountEntity.FieldId, Id), MobilePaySplitCountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 获取属性列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Timer marker for reading one column by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // targetField is logged as received; it is not checked here against the entity's field
            // constants.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Wraps id into a FieldId condition, so this is the general form of
                            // GetNameById with a caller-chosen column.
                            result = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitCountEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 获取属性列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Timer marker for reading one column by an arbitrary single condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when Value is null, so a
            // null condition value fails here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // The condition goes to the manager unchanged, so Key must name a
                            // column the manager can filter on.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 获取属性列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Timer marker for reading one column by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the log line by
            // ConvertUtil.ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // All pairs in parameters are handed to the manager together; how they
                            // are combined is decided there.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 更新属性列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Timer marker for updating columns of one row by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The new values are logged before the update; the previous values are captured below
            // for the audit entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at zero so a failing call leaves nothing counted; on success it holds the
            // count from SetProperty.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written at this point; writes are audited only after they
                    // succeed.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // GetUpdateLog is called before SetProperty, so whatever it reads from
                            // the row is read before the update changes it; calling it afterwards
                            // would read the updated row.
                            string oldValue = manager.GetUpdateLog(id, parameters);
                            // Returns the manager's count for this update.
                            result = manager.SetProperty(id, parameters);
                            // Written only once the update has returned, so a failed update leaves
                            // no audit entry; the captured oldValue is attached to it.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + oldValue);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown; no transaction
                            // is open here, so there is nothing to roll back.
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
            // Count reported by the manager for the single-id update.
            return result;
        }

        /// <summary>
        /// 更新属性列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">更新条件参数</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Timer marker for updating by a single condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ParametersToString is used for both the single condition and the update list in the
            // log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Stays zero unless the update below runs and reports rows.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry before the work; it is added after the update succeeds.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // The condition is first turned into one id through GetProperty, and
                            // the update and its audit entry then work by that id rather than by
                            // the condition.
                            string id = manager.GetProperty(whereParameter, MobilePaySplitCountEntity.FieldId);
                            // Old values are read for the resolved id before it is updated.
                            string oldValue = manager.GetUpdateLog(id, parameters);
                            // Updates only the resolved id, not every row the condition might
                            // match.
                            result = manager.SetProperty(id, parameters);
                            // Audit entry records the resolved id and the values read before the
                            // update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + oldValue);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 更新属性列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">更新条件参数列表</param>
        /// <param name="parameters">更新参数列表</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Timer marker for updating every row that matches a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log line shows the conditions and the update list as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates counts across the loop below.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry yet; one is written per id inside the loop.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun in this method, so each per-id update stands
                            // on its own.
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Every id matching whereParameters is collected first, then updated
                            // one at a time, so rows that change between this query and the loop
                            // are still updated by the ids gathered here.
                            string[] ids = manager.GetProperties(whereParameters, MobilePaySplitCountEntity.FieldId);
                            // An empty id array skips the loop, leaving result at 0 and writing no
                            // audit entry.
                            foreach (string id in ids)
                            {
                                // Old values for this id are read before its update, as in the
                                // single-id overload.
                                string oldValue = manager.GetUpdateLog(id, parameters);
                                // Counts add up across ids; for example three ids each reporting
                                // one row give a result of 3. If an update throws, ids already
                                // updated stay updated because there is no transaction to roll
                                // back.
                                result += manager.SetProperty(id, parameters);
                                // One audit entry per id, written right after that id's update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + oldValue);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 更新属性列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">更新条件字段</param>
        /// <param name="values">与条件字段组合的待更新条件数组</param>
        /// <param name="parameter">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Timer marker for updating one column on every row whose name column matches any of
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws if values is null, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Accumulates counts across the matched ids.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry here; one is written per id inside the transaction.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Transaction is begun on the business helper only, before the ids are
                            // looked up, so the lookup and every update share it.
                            businessDbHelper.BeginTransaction();
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Collects FieldId for every row whose name column matches any entry
                            // in values.
                            string[] ids = manager.GetProperties(name, values, MobilePaySplitCountEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Takes the single-pair overload of GetUpdateLog because only one
                                // column is being set.
                                string oldValue = manager.GetUpdateLog(id, parameter);
                                // Counts add up across ids; with no matching ids result stays 0
                                // and the empty transaction is still committed.
                                result += manager.SetProperty(id, parameter);
                                // These entries go through the user-center helper, which is not
                                // part of the business transaction, so they remain written even if
                                // a later update rolls back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + oldValue);
                            }
                            // Commits only after every id has been updated; a failure on any id
                            // leaves the commit unreached.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all updates made so far in this call before the failure is
                            // logged and rethrown.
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
            return result;
        }

        /// <summary>
        /// 更新属性列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">更新条件字段</param>
        /// <param name="values">与条件字段组合的待更新条件数组</param>
        /// <param name="parameters">更新参数列表</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Timer marker for updating several columns on rows matched by name and values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws if values is null, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates counts across the ids handled below.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry yet; one is written per id inside the transaction.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Transaction on the business helper covers the id lookup and all
                            // updates.
                            businessDbHelper.BeginTransaction();
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // name is compared case-insensitively through ToLower, so "Id", "ID"
                            // and "id" all take the shortcut in the else branch; name being null
                            // makes ToLower throw inside the transaction, which is then rolled
                            // back.
                            if (name.ToLower() != "id")
                            {
                                // Any other column name is resolved to FieldId values through a
                                // query.
                                ids = manager.GetProperties(name, values, MobilePaySplitCountEntity.FieldId);
                            }
                            else
                            {
                                // When name is an id column, values are used as ids directly with
                                // no lookup: values {5, null} become ids {"5", null}, and ids that
                                // match no row are passed to SetProperty just the same.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each id is processed in array order.
                            foreach (string id in ids)
                            {
                                // Old values for this id are read before the update.
                                string oldValue = manager.GetUpdateLog(id, parameters);
                                // Counts add up across ids; the total is what this method returns.
                                result += manager.SetProperty(id, parameters);
                                // Audit entries written here are outside the business transaction
                                // and stay even if it is rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + oldValue);
                            }
                            // Committed only after the loop finishes without an exception.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call before logging and rethrowing.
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
            return result;
        }

        /// <summary>
        /// 批量更新属性列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键</param>
        /// <param name="updateField">待更新字段</param>
        /// <param name="updateValues">待更新值</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Timer marker for the paired batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws if ids or updateValues is null, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates the counts returned for each pair.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry is written before the work; per-id entries follow inside the
                    // loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is created before the length check, so it exists even
                            // when the check fails.
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // be equal; for example ids {"a","b"} with updateValues {"1"} fails
                            // here and no row is updated.
                            if (ids.Length != updateValues.Length)
                            {
                                // The exception is recorded here and then thrown into the catch
                                // below, which records it again through the same helper.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // Transaction starts only after the lengths have been checked.
                            businessDbHelper.BeginTransaction();
                            // Position into updateValues that moves in step with the foreach over
                            // ids.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // Pairs id and value by position: ids {"7","9"} with updateValues
                                // {"x","y"} set the column to "x" on row 7 and "y" on row 9; the
                                // old value is read first.
                                string oldValue = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Counts from each update are added into result.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // One audit entry per id, written through the user-center helper
                                // outside the transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + oldValue);
                                // Advances to the value that belongs with the next id.
                                index = index + 1;
                            }
                            // Commits only after every pair has been written.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all paired updates made so far before logging and rethrowing.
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
            return result;
        }

        /// <summary>
        /// 批量更新属性列值（按编号更新）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号</param>
        /// <param name="updateField">待更新字段</param>
        /// <param name="updateValues">待更新值</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Timer marker for the paired batch update by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws if codes or updateValues is null, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates counts for each code.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry before the work; one is written per code.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Transaction starts after the manager is built and covers every
                            // per-code update.
                            businessDbHelper.BeginTransaction();
                            // Position into updateValues, moved in step with the loop over codes.
                            int index = 0;
                            // codes and updateValues are paired by position: values beyond the
                            // number of codes are not used, and fewer values than codes make
                            // updateValues[index] throw, which rolls the transaction back.
                            foreach (string code in codes)
                            {
                                // Matches rows by FieldCode directly through the condition
                                // overload of SetProperty, with no id lookup and no GetUpdateLog
                                // call.
                                result += manager.SetProperty(new KeyValuePair<string, object>(MobilePaySplitCountEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The audit entry holds the code, the field and the new value
                                // rather than an old-value log.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // Advances to the value paired with the next code.
                                index = index + 1;
                            }
                            // Commits after every code has been processed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all per-code updates made so far, then logs and rethrows.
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
            return result;
        }

        /// <summary>
        /// 获取目标列数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>        
        /// <param name="targetField">目标列</param>
        /// <returns>目标列数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Timer marker for reading one column across rows matched by fieldName and values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws if values is null, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Returns the targetField value of every matched row as a string
                            // array; the same call is used by the write methods to turn codes or
                            // other columns into ids.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 获取目标列数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Timer marker for reading one column across rows matched by a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition list is rendered into the log line by ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Same manager call that SetProperty with a condition list uses to
                            // collect ids before updating.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 新增，返回主键
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">新增的实体对象</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        public string Add(BaseUserInfo userInfo, MobilePaySplitCountEntity entity, out string statusCode, out string statusMessage)
        {
            // Timer marker for adding one entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Add");
            // Holds the key returned by AddEntity once it succeeds.
            string result = string.Empty;
            // Set before the work so the out parameter has a value; statusMessage gets its only
            // assignment later, which the compiler accepts because every failure path rethrows.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry before the insert; it is written once the key is known.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // AddEntity returns the new row's key, which becomes this method's
                            // return value.
                            result = manager.AddEntity(entity);
                            // OKAdd is reported only after AddEntity returned without throwing.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text is resolved by the manager from the status code
                            // string.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry includes the new key, so it can only be written
                            // after the insert.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown; no transaction
                            // is used for a single insert.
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
            // Key from AddEntity on success.
            return result;
        }

        /// <summary>
        /// 修改，返回受影响的行数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">修改的实体对象</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        public int Update(BaseUserInfo userInfo, MobilePaySplitCountEntity entity, out string statusCode, out string statusMessage)
        {
            // Timer marker for updating one entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Update");
            // Holds the count returned by UpdateEntity.
            int result = 0;
            // Given a value up front so the out parameter is set; statusMessage is set only on
            // success.
            statusCode = string.Empty;
            // Filled before the update so the audit entry can carry the values read before the
            // update.
            string oldLogValue = string.Empty;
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
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Called before UpdateEntity so whatever it reads from the stored row
                            // is read before the update changes it.
                            oldLogValue = manager.GetUpdateLog(entity);
                            // The returned count becomes this method's result.
                            result = manager.UpdateEntity(entity);
                            // OKUpdate is reported once UpdateEntity returns, whatever count it
                            // returned.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is read for the audit text after the update has already
                            // run.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + oldLogValue);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 置删除状态，返回受影响的行数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">待置删除的主键</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Timer marker for soft-deleting one row by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");
            // Holds the count from the manager's SetDeleted.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the delete, so the entry is written even if the delete then
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Marks the row as deleted through the manager rather than removing
                            // it, going by the method's documented purpose.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 置删除状态，返回受影响的行数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">查询条件</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Timer marker for soft-deleting rows matched by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws when Value is null, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The condition is rendered again for the audit entry, which is written before
                    // the delete runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // The condition goes to the manager unchanged; every row it matches is
                            // affected there.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 置删除状态，返回受影响的行数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">查询组合条件</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Timer marker for soft-deleting rows matched by a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry with the full condition list is written before the delete.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // No transaction is begun here; the manager applies the condition list
                            // in a single call.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 置删除状态，返回受影响的行数（按编号）
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Timer marker for soft-deleting by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry before the work; this method audits only after success.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Builds a FieldCode condition and reuses the condition overload of
                            // SetDeleted, so no id lookup happens.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(MobilePaySplitCountEntity.FieldCode, code));
                            // Written only when the delete returned without throwing, unlike the
                            // id and condition overloads which audit first.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper and rethrown.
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
            return result;
        }

        /// <summary>
        /// 批量新增，返回最后新增的主键
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">新增实体数组</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>返回Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, MobilePaySplitCountEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timer marker for adding several entities.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchAdd");
            // Overwritten by each insert, so it ends up holding the key of the last entity added.
            string result = string.Empty;
            // Set before the work so the out parameter has a value; statusMessage is set only on
            // success.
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
                            // Transaction covers every insert, so a failure on any entity undoes
                            // the ones before it.
                            businessDbHelper.BeginTransaction();
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // With an empty array no insert runs, the result stays string.Empty
                            // and OKAdd is still reported.
                            foreach (MobilePaySplitCountEntity entity in entities)
                            {
                                // Only the latest key is kept; for three entities the method
                                // returns the key of the third.
                                result = manager.AddEntity(entity);
                                // One audit entry per insert, written through the user-center
                                // helper outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status is set before the commit; if the commit throws, the exception
                            // replaces any return value.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all inserts together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert from this call, then logs and rethrows.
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
            return result;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">批量更新的实体数组</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        public int BatchUpdate(BaseUserInfo userInfo, MobilePaySplitCountEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timer marker for updating several entities.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchUpdate");
            // Accumulates the counts of all updates.
            int result = 0;
            // Set before the work so the out parameter has a value; statusMessage is set only on
            // success.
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
                            // Transaction covers every entity's update.
                            businessDbHelper.BeginTransaction();
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // With an empty array the result stays 0, OKUpdate is still reported
                            // and the empty transaction is committed.
                            foreach (MobilePaySplitCountEntity entity in entities)
                            {
                                // Read for each entity just before its own update, so it shows
                                // that row as it was before this call changed it.
                                string oldLogValue = manager.GetUpdateLog(entity);
                                // Counts add up across entities, for example two entities updating
                                // one row each give 2.
                                result += manager.UpdateEntity(entity);
                                // One audit entry per entity, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + oldLogValue);
                            }
                            // Status is set once every update has returned, before the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all updates together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update from this call, then logs and rethrows.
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
            return result;
        }

        /// <summary>
        /// 批量置删除状态，返回受影响的行数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">待置删除的主键列表</param>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Timer marker for soft-deleting several ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws if ids is null, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // One audit entry listing all ids is written before the delete, so it exists
                    // even if the delete is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Transaction is begun after the manager is created and wraps the
                            // single delete call.
                            businessDbHelper.BeginTransaction();
                            // All ids are handed to the manager in one call; the returned count is
                            // the method's result.
                            result = manager.SetDeleted(ids);
                            // Commits the soft-delete of every id together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the soft-delete, then logs and rethrows.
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
            return result;
        }

        /// <summary>
        /// 批量置删除状态，返回受影响的行数（按编号）
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编号</param>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Timer marker for soft-deleting rows by their codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws if codes is null, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the helpers so it can hold the ids resolved from codes for the
            // audit entry.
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
                            MobilePaySplitCountManager manager = new MobilePaySplitCountManager(businessDbHelper, userInfo);
                            // Codes are turned into ids before the transaction begins, so this
                            // lookup is not part of it; codes that match no row add no id.
                            ids = manager.GetProperties(MobilePaySplitCountEntity.FieldCode, codes, MobilePaySplitCountEntity.FieldId);
                            // Transaction covers only the delete, not the preceding lookup.
                            businessDbHelper.BeginTransaction();
                            // Soft-deletes by the resolved ids in one manager call.
                            result = manager.SetDeleted(ids);
                            // Commit happens before the audit entry, so a failure while writing
                            // that entry does not undo the delete.
                            businessDbHelper.CommitTransaction();
                            // The audit entry lists the resolved ids, not the codes the caller
                            // passed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back when the lookup, the delete, the commit or the audit
                            // write throws, then logs and rethrows.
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
            // Count reported by the manager for the resolved ids.
            return result;
        }
    }
}
