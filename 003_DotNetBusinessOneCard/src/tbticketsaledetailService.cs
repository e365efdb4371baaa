/*
 * Serves tbticketsaledetail records to remote callers as WCF operations that read tables, entities
 * and single column values, change columns, add and update entities, and call the manager's
 * SetDeleted. Most operations follow one path: start a debug timer, write a LogUtil text line,
 * open a helper on the user-center database for audit and exception entries, open a second helper
 * on the business database, build a tbticketsaledetailManager over that helper and the caller's
 * userInfo, and hand the work to it. Both helpers are created per call and closed in finally
 * blocks, so the instance keeps only its service name and two connection strings. Batch writes run
 * inside a transaction on the business helper that is committed after the loop and rolled back
 * when a step throws. The debug timer is closed only when a call returns normally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tbticketsaledetailService
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tbticketsaledetailService : MarshalByRefObject, ItbticketsaledetailService, ItbticketsaledetailServiceAuto
    {
        /// <summary>
        /// Used as the service label in the LogUtil lines and in the BaseLogManager entries written
        /// by this class, so changing it changes the label stored with each audit entry.
        /// </summary>
        private string serviceName = "tbticketsaledetail"; // 服务名称 取(tbticketsaledetail + sName)相同的名称。
        /// <summary>
        /// Copied from BaseSystemInfo when the instance is constructed, so a later change to
        /// BaseSystemInfo is not seen by an existing instance. Each operation opens a fresh helper
        /// on it, and this code uses that helper only for BaseLogManager entries and
        /// BaseExceptionManager records.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the detail rows; like the field
        /// above it is read once at construction and opened anew by each operation.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;


        /// <summary>
        /// 取得数据表
        /// </summary>
        /// <param name="fieldName">自定义列名</param>
        /// <param name="values">查询条件</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            #region code
            // StartDebug returns a start marker that EndDebug needs at the end of the method.
            // EndDebug is reached only after the nested blocks finish without throwing, so a
            // failed call never closes its debug entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log is written before any database work, so calls that later fail are still
            // recorded. string.Join throws ArgumentNullException when values is null, and a null
            // userInfo fails on RealName; both happen before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Replaced by the manager's table below; a call that gets past the query never returns
            // this empty instance.
            DataTable dt = new DataTable(tbticketsaledetailEntity.TableName);
            // The user-center helper is opened first and closed last. It must stay open across the
            // business work because the inner catch logs exceptions through it, and the using
            // block disposes it after its finally has closed it.
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the query runs, so the read is recorded in
                    // the user-center log even when the business query fails.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper lives entirely inside the user-center try, so a failure
                    // opening the business database is still logged through the already open
                    // user-center helper.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Asks the manager for rows whose fieldName column matches the values,
                            // as the log line above shows with its in-list. Sorting is fixed to
                            // FieldSortCode in this overload. For example fieldName Code with
                            // values {"A","B"} asks for rows coded A or B.
                            dt = lManager.GetDataTable(fieldName, values, tbticketsaledetailEntity.FieldSortCode);

                            dt.TableName = tbticketsaledetailEntity.TableName; //设置表名，以区别缓存的数据表名
                        }
                        catch (Exception exception)
                        {
                            // The exception is logged through the user-center helper and rethrown.
                            // It then passes through the outer catch below, which passes it to
                            // LogException a second time before it leaves the method.
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query succeeded or not, before control returns to the user-center
                            // block.
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Reached by failures opening the user-center database or writing the audit
                    // entry, and by every exception rethrown from the inner block.
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed after the business helper, because the inner catch may still need it
                    // for exception logging.
                    userCenterDBHelper.Close();
                }
            }
            // Only reached on success; the marker from StartDebug is handed back to close the
            // timing for this method.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
            #endregion
        }


        /// <summary>
        /// 取得数据表
        /// </summary>
        /// <param name="selectField">用户自定义 SQL select 中间的字符段</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same pattern as the fieldName overload. selectField, whereSql and sort are SQL
            // fragments passed on to the manager; a null selectField or whereSql is passed through
            // as null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // whereSql goes into the log text exactly as the caller sent it, so the log shows the
            // raw condition fragment.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode. For example sort "" becomes
            // FieldSortCode, while sort "Id desc" is kept as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tbticketsaledetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tbticketsaledetailEntity.TableName);
            // Helpers are created per call here as in every operation, so concurrent calls on the
            // same instance never share a connection.
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // Audit before the query, as in the first overload; a failed read is still
                    // recorded.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // The manager builds the statement from the three fragments. Its
                            // argument order (selectField, whereSql, sort) matches this method's
                            // own order.
                            dt = lManager.GetDataTable(selectField, whereSql, sort);

                            dt.TableName = tbticketsaledetailEntity.TableName; //设置表名，以区别缓存的数据表名
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            // Rethrown into the outer catch, which logs it again through the same
                            // user-center helper.
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last so that exception logging from the inner catch still has an open
                    // connection.
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // dt is the manager's table with its name reset above.
            return dt;
        }

        /// <summary>
        /// 取得数据表
        /// </summary>
        /// <param name="selectField">用户自定义 SQL select 中间的字符段</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Timing starts before parameters is turned into log text, so that conversion counts
            // toward the debug time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the key/value conditions into text for the log
            // line only; the list itself goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the whereSql overload: a null or empty sort becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tbticketsaledetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tbticketsaledetailEntity.TableName);
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // Audit entry recorded before the business helper is opened.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Conditions arrive as key/value pairs rather than a SQL fragment. The
                            // manager takes (selectField, parameters, sort), which is a different
                            // order from this method's own (parameters, selectField, sort).
                            dt = lManager.GetDataTable(selectField, parameters, sort);

                            dt.TableName = tbticketsaledetailEntity.TableName; //设置表名，以区别缓存的数据表名
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            // Logged here and again by the outer catch.
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取得数据表
        /// </summary>
        /// <param name="recordCount">返回的记录条数</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页尺寸（一页的记录条数）</param>
        /// <param name="selectField">用户自定义 SQL select 中间的字符段</param>
        /// <param name="whereSql">用户自定义 SQL select 中 where 后面的字符段</param>
        /// <param name="group">用户自定义 SQL select 中 group 后面的字符段</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Timing covers both the page query and the count returned through recordCount.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // pageIndex is included in the log text, and pageSize is not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，" +
                "分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Replaced by DbLogic's result below.
            DataTable dt = new DataTable(tbticketsaledetailEntity.TableName);
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // Audit entry written before paging starts.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // Paging goes to DbLogic directly instead of through the manager. It
                            // names the table and uses FieldId as the key column, and DbLogic
                            // fills recordCount, which reaches the caller through the out
                            // parameter. sort is passed as given here with no FieldSortCode
                            // fallback. For example pageIndex 2 and pageSize 20 ask DbLogic for
                            // page 2 with 20 rows per page.
                            dt = DbLogic.GetDataTableByPage(helper, out recordCount, tbticketsaledetailEntity.TableName, tbticketsaledetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so that the caller sees the entity table name, whatever name
                            // DbLogic gave the table.
                            dt.TableName = tbticketsaledetailEntity.TableName; //设置表名，以区别缓存的数据表名
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            // If DbLogic throws, recordCount is never assigned, which the compiler
                            // allows because the method then exits by exception.
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // Returned together with recordCount from DbLogic.
            return dt;

        }


        /// <summary>
        /// 取得实体
        /// </summary>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public tbticketsaledetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Timing for a single entity read by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager returns; whatever GetEntity yields is returned to the
            // caller unchanged.
            tbticketsaledetailEntity entity = null;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // Audit entry for the read, written before the business database is touched.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // The lookup is done entirely by the manager's GetEntity with the
                            // string id as given.
                            entity = lManager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // Returned as the manager produced it.
            return entity;
        }

        /// <summary>
        /// 根据编号取实体
        /// </summary>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public tbticketsaledetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The code is put into the log text as received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tbticketsaledetailEntity entity = null;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // Audit entry written before the lookup, so unmatched codes are still
                    // recorded.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Uses the manager's own GetEntityByCode rather than a GetProperty
                            // lookup.
                            entity = lManager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 根据&quot;编号&quot;取&quot;Id&quot;
        /// </summary>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because every path either
            // assigns it in the inner try or leaves through a throw.
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // Audit entry written before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Reads the Id column of the row whose Code equals code; for example
                            // code T01 yields that row's Id as a string. What comes back when no
                            // row or several rows match is decided by the manager's GetProperty.
                            result = lManager.GetProperty(new KeyValuePair<string, object>(tbticketsaledetailEntity.FieldCode, code), tbticketsaledetailEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据&quot;编号&quot;取&quot;名称&quot;
        /// </summary>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only in the inner try, like the result in GetIdByCode.
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Same lookup as GetIdByCode, but the target column is FieldName
                            // instead of FieldId.
                            result = lManager.GetProperty(new KeyValuePair<string, object>(tbticketsaledetailEntity.FieldCode, code), tbticketsaledetailEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据&quot;Id&quot;取&quot;名称&quot;
        /// </summary>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The Id argument is logged as received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // The condition is on FieldId and the target on FieldName, the reverse
                            // direction of GetIdByCode's lookup pair.
                            result = lManager.GetProperty(new KeyValuePair<string, object>(tbticketsaledetailEntity.FieldId, Id), tbticketsaledetailEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="id"> Id </param>
        /// <param name="targetField"> 目标字段 </param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            #region
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The target column name and id both appear in the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Only the condition column is fixed, to Id; targetField is any column
                            // name the caller gives, passed straight to the manager.
                            result = lManager.GetProperty(new KeyValuePair<string, object>(tbticketsaledetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="parameter"> 条件键值对 </param>
        /// <param name="targetField"> 目标字段 </param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            #region
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException for a null Value, before
            // any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // The key/value pair is forwarded unchanged, so the condition column
                            // is chosen by the caller.
                            result = lManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="parameters"> 条件键值对 </param>
        /// <param name="targetField"> 目标字段 </param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            #region
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The whole condition list is turned into one string for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // All pairs in parameters go to the manager together; how they are
                            // combined into one condition is up to GetProperty.
                            result = lManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="id"> Id </param>
        /// <param name="parameters"> 列,值 </param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            #region
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 if SetProperty is never reached.
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // In this and the other write operations the audit entry follows the change,
                    // unlike most reads, so a failed update leaves no BaseLogManager entry.
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // The update log is built before SetProperty runs, while the row still
                            // holds the values being replaced. Swapping these two lines would
                            // build the log after the change.
                            string log = lManager.GetUpdateLog(id, parameters);
                            // result is the count SetProperty returns for this single id.
                            result = lManager.SetProperty(id, parameters);
                            // The audit text joins the id with the log from GetUpdateLog, so id 42
                            // is recorded with the changes made to row 42.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="whereParameter"> sql 条件 </param>
        /// <param name="parameters"> 列,值 </param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            #region
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both the condition pair and the update list are turned into text for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // The single where pair is first reduced to one Id through
                            // GetProperty, so only the row with that one id is updated, even if
                            // the condition fits more rows. SetProperty03 instead collects every
                            // Id GetProperties returns.
                            string id = lManager.GetProperty(whereParameter, tbticketsaledetailEntity.FieldId);
                            // Built before the update so it reflects the row before the change.
                            string log = lManager.GetUpdateLog(id, parameters);
                            // Updates by the Id found above rather than by the where pair.
                            result = lManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="whereParameters"> sql 条件 </param>
        /// <param name="parameters"> 列,值 </param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            #region
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // All Ids the manager finds for whereParameters are collected before
                            // any update starts.
                            string[] ids = lManager.GetProperties(whereParameters, tbticketsaledetailEntity.FieldId);
                            // Each id gets its own log, update and audit entry, and no transaction
                            // is begun around the loop. result sums the counts, so three ids each
                            // updated once give 3; an empty ids array leaves result at 0.
                            foreach (string id in ids)
                            {
                                string log = lManager.GetUpdateLog(id, parameters);
                                result += lManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }

            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="name"> 字段名称 </param>
        /// <param name="values"> 字段的值数组 </param>
        /// <param name="parameter"> 条件键值对 </param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            #region
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // name and values are shown as the condition and parameter as the update; a null
            // values array makes string.Join throw here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // The transaction is begun before the Ids are looked up, so the lookup
                            // and every update run inside it.
                            helper.BeginTransaction();
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Collects the Id values the manager finds for the name column and
                            // values.
                            string[] ids = lManager.GetProperties(name, values, tbticketsaledetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = lManager.GetUpdateLog(id, parameter);
                                // The same single column/value pair is applied to every id found,
                                // and result adds up the counts returned.
                                result += lManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit comes after all audit entries. Those entries go through the
                            // user-center helper, which is not the helper the transaction was
                            // begun on, so a rollback leaves them in place.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolled back before the exception is logged and rethrown, so none of
                            // the loop's updates are committed after a failure.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }

                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="name"> 字段名称 </param>
        /// <param name="values"> 字段的值数组 </param>
        /// <param name="parameters"> 列的 键值对 集合 </param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            #region
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Same log shape as SetProperty04, but the update side is a list of pairs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // As in SetProperty04, the transaction covers the Id lookup and every
                            // update.
                            helper.BeginTransaction();
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // When name is id, the values are turned into id strings directly,
                            // with null entries kept as null; for example {5, "7", null} becomes
                            // {"5", "7", null}.
                            string[] ids = null;
                            // The check is case-insensitive through ToLower, so ID, Id and id all
                            // take the direct path, and any other column name is resolved to Ids
                            // through GetProperties. A null name throws NullReferenceException
                            // here, inside the transaction, which is then rolled back.
                            if (name.ToLower() != "id")
                                ids = lManager.GetProperties(name, values, tbticketsaledetailEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Every entry, including a null one produced by the direct path, is
                            // passed on to GetUpdateLog and SetProperty as it is.
                            foreach (string id in ids)
                            {
                                string log = lManager.GetUpdateLog(id, parameters);
                                // The full list of pairs is applied to each id, and the counts are
                                // summed into result.
                                result += lManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Reached only when every id in the loop has been updated without an
                            // exception.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }

                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
        }

        /// <summary>
        /// 批量设置
        /// </summary>
        /// <param name="ids">Ids</param>
        /// <param name="updateField">更新的列</param>
        /// <param name="updateValues">对应每行更新的值</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Both arrays are joined for the log, so a null ids or updateValues array throws here
            // before anything is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // This start entry is written before the lengths are checked, so even a
                    // rejected batch is recorded.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // ids and updateValues pair up by position, so their lengths must
                            // match. For example ids {"1","2"} with updateValues {"x"} is rejected
                            // here, before the transaction begins.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                                // The thrown exception goes on into the catch blocks below, which
                                // pass it to LogException again.
                                throw exception;
                            }
                            helper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids: ids
                            // {"1","2"} with updateValues {"x","y"} sets updateField to x on row 1
                            // and to y on row 2.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each row gets its own one-column pair built from updateField and
                                // its matching value, and the log is built before that pair is
                                // applied.
                                string log = lManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += lManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                i++;
                            }
                            // All pairs are committed together, after the last audit entry is
                            // written.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;

        }

        /// <summary>
        /// 批量设置
        /// </summary>
        /// <param name="codes">编号</param>
        /// <param name="updateField">更新的列</param>
        /// <param name="updateValues">对应每行更新的值</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The codes and values are joined into the log line; a null array throws before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // The transaction begins after the manager is built and before the
                            // first update, so a failure anywhere in the loop rolls back every
                            // update.
                            helper.BeginTransaction();
                            // codes and updateValues are paired by position with no length check
                            // here, so updateValues needs at least as many entries as codes. A
                            // shorter array throws IndexOutOfRangeException inside the transaction
                            // and the batch is rolled back; extra values are not used.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Rows are matched on the Code column through the manager's
                                // where/set overload of SetProperty, so there is no Id lookup and
                                // no GetUpdateLog. The audit text records the code, column and new
                                // value instead.
                                result += lManager.SetProperty(new KeyValuePair<string, object>(tbticketsaledetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 取得数据列数组
        /// </summary>
        /// <param name="fieldName">自定义列名</param>
        /// <param name="values">查询值数组</param>
        /// <param name="targetField">查询结果的列</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            #region
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The in-list form of the log mirrors the lookup: fieldName, the values and the column
            // wanted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Returns one string per value found in targetField for rows matched
                            // on fieldName; how many come back is up to the manager.
                            result = lManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
        }

        /// <summary>
        /// 取得数据列数组
        /// </summary>
        /// <param name="whereParameters">条件键值对</param>
        /// <param name="targetField">查询结果的列</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            #region
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Conditions are turned into text for the log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // The list of condition pairs is forwarded as a whole.
                            result = lManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
        }

        /// <summary>
        /// 增加对象实体 tbticketsaledetailEntity
        /// </summary>
        /// <param name="entity">对象实体</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public string Add(BaseUserInfo userInfo, tbticketsaledetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // An empty string is returned only if AddEntity is never reached, which can happen
            // only by an exception.
            string result = string.Empty;
            // statusCode is set up front, while statusMessage is assigned only on the success
            // path; the compiler permits this because every other path throws.
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // AddEntity's return value is the string that the audit entry below
                            // records as the new Id and that the caller receives.
                            result = lManager.AddEntity(entity);
                            // The OKAdd value is turned into its name with ToString, and
                            // GetStateMessage maps that name to the message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = lManager.GetStateMessage(statusCode);
                            // Written only after the insert succeeded, so failed adds leave no
                            // audit entry.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;

        }

        /// <summary>
        /// 修改对象实体 tbticketsaledetailEntity
        /// </summary>
        /// <returns>bool</returns>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int Update(BaseUserInfo userInfo, tbticketsaledetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Filled by GetUpdateLog before the update and used in the audit text.
            string log = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Built against the stored row before UpdateEntity changes it.
                            log = lManager.GetUpdateLog(entity);
                            // result is the count UpdateEntity reports for this one entity.
                            result = lManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = lManager.GetStateMessage(statusCode);
                            // The audit text pairs the entity's Id with the change log built
                            // above.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除标识状态
        /// </summary>
        /// <param name="id">编号</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The id is logged as received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // Here the audit entry comes before the business helper opens, so the request
                    // is recorded even when the delete fails.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Passes false as the second argument to the manager's SetDeleted and
                            // returns its count.
                            result = lManager.SetDeleted(id, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="parameter">条件键值对</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException for a null Value before any
            // connection opens; the same text is built again for the audit entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // Audit entry written before the business call, with the condition as text.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Uses the single-pair overload of SetDeleted, called with no second
                            // argument.
                            result = lManager.SetDeleted(parameter);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="parameters">条件键值对</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // The condition list is turned into text both for the log line and for the
                    // audit entry.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Passes the whole list with false as the second argument.
                            result = lManager.SetDeleted(parameters, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编码置删除状态
        /// </summary>
        /// <param name="code">编号</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Matches on the Code column through the single-pair overload, so no
                            // Id lookup is done here.
                            result = lManager.SetDeleted(new KeyValuePair<string, object>(tbticketsaledetailEntity.FieldCode, code));
                            // The audit entry follows the call, so only a successful request is
                            // recorded.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量增加对象实体tbticketsaledetailEntity
        /// </summary>
        /// <param name="entities">对象实体</param>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public string BatchAdd(BaseUserInfo userInfo, tbticketsaledetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Returned as string.Empty when entities is empty, since the loop then never assigns
            // it.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // The transaction is begun before the manager is built, so every
                            // insert in the loop runs inside it.
                            helper.BeginTransaction();
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // result is overwritten on each pass, so the caller gets only the Id
                            // of the last entity added: for entities {a, b, c} it is c's Id.
                            // Earlier Ids show up only in the audit entries.
                            foreach (tbticketsaledetailEntity entity in entities)
                            {
                                result = lManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set after the loop, so an empty entities array still reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = lManager.GetStateMessage(statusCode);
                            // Commit follows the status assignment, so a commit failure still
                            // takes the rollback path in the catch.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量修改对象实体tbticketsaledetailEntity
        /// </summary>
        /// <returns>bool</returns>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int BatchUpdate(BaseUserInfo userInfo, tbticketsaledetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Starts at 0 and accumulates over the loop, so an empty array returns 0.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            helper.BeginTransaction();
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // result adds up UpdateEntity counts; three entities each reporting 1
                            // give 3.
                            foreach (tbticketsaledetailEntity entity in entities)
                            {
                                // Built before each UpdateEntity so it reflects that row before
                                // its change.
                                string log = lManager.GetUpdateLog(entity);
                                result += lManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            // Set only after every entity in the loop is updated.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = lManager.GetStateMessage(statusCode);
                            // Commit runs after the status is set; a commit failure still reaches
                            // the rollback in the catch.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量置删除标识状态
        /// </summary>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The ids are joined into the log; a null array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    // Audit entry written before the business work, listing the joined ids, for
                    // example 3,4 for {"3","4"}.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // The transaction wraps a single manager call that takes the whole ids
                            // array.
                            helper.BeginTransaction();
                            // false is passed as the second argument, as in the single-id
                            // SetDeleted.
                            result = lManager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号批量置删除标识状态
        /// </summary>
        [System.ServiceModel.OperationBehavior(AutoDisposeParameters = true)]
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            string[] ids = null;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // Codes are turned into Ids before the transaction begins, so this
                            // lookup runs outside it; the delete is then one call on those Ids.
                            ids = lManager.GetProperties(tbticketsaledetailEntity.FieldCode, codes, tbticketsaledetailEntity.FieldId);
                            helper.BeginTransaction();
                            // Same manager call as BatchSetDelete, on the Ids found above.
                            result = lManager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                            // Written after commit, so a rolled-back batch leaves no entry, and it
                            // lists Ids rather than the codes the caller sent.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 取得tbticketsale_detailEntity实体类
        /// </summary>
        /// <param name="tb_ticketsale_detail_id">tb_ticketsale_detail_id</param>
        /// <returns>tbticketsale_detailEntity</returns>	
        public tbticketsaledetailEntity GetEntityBytb_ticketsale_detail_id(BaseUserInfo userInfo, string tb_ticketsale_detail_id)
        {
            // Fetches a row by the tb_ticketsale_detail_id column with its own SQL. Unlike the
            // other operations it writes no debug timing, text log, audit entry or exception
            // record, and it carries no OperationBehavior attribute.
            tbticketsaledetailEntity entity = null;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDBHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaledetailManager lManager = new tbticketsaledetailManager(helper, userInfo);
                            // The id is bound as a database parameter made with MakeParameter, and
                            // GetParameter supplies the matching placeholder for the database type
                            // in use, so the value is not concatenated into the SQL text.
                            DataTable dt = helper.Fill("select *  from tb_ticketsale_detail where tb_ticketsale_detail_id = " + helper.GetParameter("tb_ticketsale_detail_id"),
                                new IDbDataParameter[] { helper.MakeParameter("tb_ticketsale_detail_id", tb_ticketsale_detail_id) });
                            // The entity is built from the whole DataTable by the
                            // tbticketsaledetailEntity constructor; how zero or several rows are
                            // handled is up to that constructor.
                            entity = new tbticketsaledetailEntity(dt);
                        }
                        catch (Exception exception)
                        {

                            // Rethrown without being logged, as is the outer catch below.
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {

                    throw exception;
                }
                finally
                {
                    // Closed last, although this method never writes through the user-center
                    // helper.
                    userCenterDBHelper.Close();
                }
            }
            return entity;
        }
    }
}
