/*
 * Exposes create, read, update and soft-delete operations on mobile pay split records as a WCF
 * service, and every public method follows one pattern. It starts a debug timer and writes a text
 * log line, then opens a user-center helper and a business helper nested inside it. It hands the
 * real work to MobilePaySplitRecordManager, or to DbLogic for paging. Audit entries go through
 * BaseLogManager on the user-center connection, and failures are logged through
 * BaseExceptionManager on that same connection and rethrown. Batch writes and the SetProperty04/05
 * overloads wrap their loops in a business-database transaction that commits only after every item
 * succeeds.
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
    /// 支付分账记录
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class MobilePaySplitRecordService : MarshalByRefObject, IMobilePaySplitRecordService, IMobilePaySplitRecordServiceAuto
    {
        #region 公用方法

        /// <summary>
        /// Service label passed as the service name to every BaseLogManager.Add call below. The two
        /// connection strings after it are copied from BaseSystemInfo when the instance is built
        /// and are read by every method. Audit and exception logging always goes to the user-center
        /// connection, and record data always goes to the business connection.
        /// </summary>
        private string serviceName = "MobilePaySplitRecord";
        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion

        #region public DataTable GetDataTable() 获取数据表
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="values">条件值数组</param>
        /// <param name="fieldName">字段名</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that must be handed back to EndDebug at the end.
            // Because EndDebug sits after the using block, it runs only when the method returns
            // normally, never when an exception escapes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both userInfo and values must be non-null here. RealName is read and string.Join is
            // called on values before any connection opens, so a null argument fails at this line.
            // For values {"a","b"} the log reads "fieldName in (a,b)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table carrying the entity's table name. It is replaced by the
            // manager's result only if the query succeeds, and a failure rethrows, so the caller
            // never receives this placeholder.
            DataTable dt = new DataTable(MobilePaySplitRecordEntity.TableName);
            // The user-center helper is opened first and closed last, because both catch blocks
            // log exceptions through it. It has to stay open for the whole lifetime of the inner
            // business helper.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opening the user-center connection comes before any business work, so audit
                    // and exception logging is available for everything that follows.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the query runs, so it is recorded even
                    // when the business query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business-database helper is nested inside the user-center using block.
                    // It is disposed before the user-center helper, which reverses the order in
                    // which the two were opened.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Each call builds a fresh manager bound to this call's open helper
                            // and user, so no manager or connection is shared between calls or
                            // instances.
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The sort is always FieldSortCode in this overload, with no caller
                            // override. It returns rows whose fieldName matches any entry in
                            // values, as the log line's "in (...)" describes.
                            dt = manager.GetDataTable(fieldName, values, MobilePaySplitRecordEntity.FieldSortCode);
                            // The table name is set again after the manager returns, so the
                            // returned table always carries MobilePaySplitRecordEntity.TableName
                            // whatever name the manager gave it.
                            dt.TableName = MobilePaySplitRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged through the user-center helper, which is
                            // still open at this point because its using block encloses this one.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // The rethrown exception leaves the inner using block. It then reaches
                            // the outer catch, which logs it through the same helper and throws it
                            // again to the caller.
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both success
                            // and failure, before the using block disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Besides exceptions rethrown from the inner block, this catches failures from
                    // opening the user-center connection or writing the audit entry.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business helper has
                    // already been closed and disposed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序语句</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same connection and logging pattern as the overload above. This version takes the
            // column list, a raw where clause and a sort, and any of them may be left null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to FieldSortCode. So a call with sort "" sorts by
            // the sort-code column, while a call with sort "Id DESC" passes that text through
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = MobilePaySplitRecordEntity.FieldSortCode;
            }
            // Placeholder table with the entity's name. On success it is overwritten by the
            // manager's result.
            DataTable dt = new DataTable(MobilePaySplitRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry is recorded before the query, so failed reads are still
                    // recorded.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // selectField and whereSql are passed to the manager as raw strings. A
                            // null selectField or whereSql goes through as null, and the manager
                            // decides what that means.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // The name is forced back to the entity's table name, as in the first
                            // overload.
                            dt.TableName = MobilePaySplitRecordEntity.TableName;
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
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="parameters">参数数组</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="sort">排序语句</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the key/value condition list into text for the
            // log line only. The list itself is passed to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Falls back to FieldSortCode when no sort is given, the same as the previous
            // overload.
            if (string.IsNullOrEmpty(sort))
            {
                sort = MobilePaySplitRecordEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(MobilePaySplitRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry comes before the query runs, so it is written whether or not the
                    // read succeeds.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // Argument order differs from this method's own signature. The manager
                            // receives selectField first, then the parameter list, then the sort.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = MobilePaySplitRecordEntity.TableName;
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
        /// 获取分页数据表01
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序语句</param>
        /// <param name="pageIndex">页码（首页为0）</param>
        /// <param name="pageSize">分页大小</param>
        /// <param name="selectField">返回列名</param>
        /// <param name="whereSql">筛选条件</param>
        /// <param name="group">分组统计</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the plain GetDataTable overloads, sort is not defaulted here, so whatever the
            // caller passes, empty or not, goes straight to DbLogic.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder table. recordCount is an out parameter, so every normal return path must
            // pass through the DbLogic call below, which assigns it.
            DataTable dt = new DataTable(MobilePaySplitRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry is written before the page query, so it exists even if paging
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic rather than the manager, with the entity
                            // table and its Id column as the key. By the parameter note the first
                            // page is 0, so pageIndex 2 with pageSize 20 asks for the third page
                            // of 20 rows. recordCount receives the total row count across all
                            // pages.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, MobilePaySplitRecordEntity.TableName,
                              MobilePaySplitRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The returned page table is renamed to the entity's table name, the
                            // same as the non-paged reads.
                            dt.TableName = MobilePaySplitRecordEntity.TableName;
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

        #region public MobilePaySplitRecord GetEntity() 获取实体
        /// <summary>
        /// 获取实体01
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public MobilePaySplitRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Reads one record by primary key, using the same two-connection pattern as the table
            // reads.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager returns. Whatever the manager yields for an id with no
            // row is passed to the caller as is.
            MobilePaySplitRecordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry is recorded before the lookup, so lookups that fail are still
                    // logged.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The whole entity comes from the manager's GetEntity, and the method
                            // adds nothing to it.
                            entity = manager.GetEntity(id);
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

        /// <summary>
        /// 获取实体02
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public MobilePaySplitRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Reads one record by its code column instead of the primary key. The connection and
            // logging steps are the same as GetEntity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code："+code);
            MobilePaySplitRecordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // If several rows share a code, which one is returned is up to the
                            // manager's GetEntityByCode.
                            entity = manager.GetEntityByCode(code);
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
        /// <summary>
        /// 通过编号获取单据的Id字段
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="code">单据的编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned on purpose. The only normal path assigns it inside the try, and
            // every other path throws, so the compiler's definite-assignment check passes.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry is written before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // Builds a one-pair condition Code = code and asks the manager for the
                            // Id column of the matching row. The result is a single string, so at
                            // most one Id comes back even when the code matches many rows.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitRecordEntity.FieldCode, code), MobilePaySplitRecordEntity.FieldId);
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
            return returnValue;
        }

        /// <summary>
        /// 通过编号获取单据的Name字段
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="code">单据的编码</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup pattern as GetIdByCode, but the Name column is returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // Condition Code = code, target column Name. The manager returns a
                            // single value for the match.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitRecordEntity.FieldCode, code), MobilePaySplitRecordEntity.FieldName);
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
            return returnValue;
        }

        /// <summary>
        /// 通过Id获取单据的Name字段
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="Id">单据的Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Same lookup pattern, keyed by primary key instead of code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // Condition Id = Id, target column Name. The parameter keeps its
                            // capitalised spelling, so this local Id is the method argument, not
                            // an entity property.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitRecordEntity.FieldId, Id), MobilePaySplitRecordEntity.FieldName);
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
            return returnValue;
        }
        #endregion

        #region public string GetProperty 获取某属性
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="id">条件Id</param>
        /// <param name="targetField">目标列表</param>
        /// <returns>产出物</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generic single-column read by primary key. targetField names the column whose value
            // is returned as a string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列："+ targetField);
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The id is wrapped into an Id = id pair and passed to the same
                            // manager overload that the code-based lookups use. Any column name in
                            // targetField is passed through unchecked here.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitRecordEntity.FieldId, id), targetField);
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
            return returnValue;
        }

        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="parameter">需满足的条件参数（Key:字段名,Value:字段值）</param>
        /// <param name="targetField">目标列表</param>
        /// <returns>产出物</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // parameter.Value must be non-null, because ToString is called on it for the log line
            // before any connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The single condition pair goes to the manager unchanged. The result
                            // is one string even when several rows match.
                            returnValue = manager.GetProperty(parameter, targetField);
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
            return returnValue;
        }

        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="parameters">需满足的条件参数（Key:字段名,Value:字段值）</param>
        /// <param name="targetField">目标列表</param>
        /// <returns>产出物</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Multi-condition variant of GetProperty. The list is logged as text, then handed to
            // the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // All pairs in parameters together form the condition, and how they
                            // are combined is decided by the manager.
                            returnValue = manager.GetProperty(parameters, targetField);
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
            return returnValue;
        }
        #endregion

        #region public int SetProperty() 设置某属性
        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="id">条件Id</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns in parameters on the row with the given id. Unlike the read
            // methods, the audit entry is written only after the update succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:"+ id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written at this point. It comes after the update, so
                    // failed updates leave only an exception log entry.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The change description is built before SetProperty runs. Anything it
                            // reads from the row therefore reflects the state before this update.
                            string sLog = manager.GetUpdateLog(id, parameters);
                            // The manager returns the affected row count, which becomes the
                            // method's result. Zero means no row had this id.
                            returnValue = manager.SetProperty(id, parameters);
                            // The audit text combines the id with the description captured before
                            // the update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + sLog);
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
            return returnValue;
        }

        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="whereParameter">条件参数（Key:字段名,Value:字段值）</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves a single row id from one condition pair, then updates that row with the
            // same steps as SetProperty01.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters)+"）");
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

                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // Only one Id is fetched. For example, if Status = 1 matches rows 7
                            // and 9, only the one Id the manager returns is updated, not both.
                            string sId = manager.GetProperty(whereParameter, MobilePaySplitRecordEntity.FieldId);
                            // The pre-update description and the update both use the resolved sId,
                            // so they always refer to the same row.
                            string sLog = manager.GetUpdateLog(sId, parameters);
                            returnValue = manager.SetProperty(sId, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + sId + ")：" + sLog);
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
            return returnValue;
        }

        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="whereParameters">条件参数数组</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching the condition list, one id at a time. Unlike
            // SetProperty04 and 05, no transaction is begun here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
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

                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // All matching Ids are gathered first, so rows that start or stop
                            // matching during the loop do not change which rows are updated.
                            string[] sIds = manager.GetProperties(whereParameters, MobilePaySplitRecordEntity.FieldId);
                            // An empty Id array skips the loop, and the method returns 0.
                            foreach (string id in sIds)
                            {
                                string sLog = manager.GetUpdateLog(id, parameters);
                                // Row counts add up across ids. Three matched ids that each update
                                // one row give a result of 3.
                                returnValue += manager.SetProperty(id, parameters);
                                // One audit entry is written per id, each carrying that row's
                                // pre-update description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + sLog);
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
            return returnValue;
        }

        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="name">列名</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameter">参数数组</param>
        /// <returns> 影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // values must be non-null because string.Join reads it for the log line. parameter
            // supplies exactly one column and value to set on each matched row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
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
                            // Transaction on the business helper. All updates in the loop commit
                            // together or are rolled back together.
                            dbHelper.BeginTransaction();

                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // Ids are looked up inside the transaction, with name in (values). The
                            // lookup always goes through the database, even when name is the Id
                            // column, unlike SetProperty05.
                            string[] ids = manager.GetProperties(name, values, MobilePaySplitRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single-pair overloads of GetUpdateLog and SetProperty are
                                // used here, because only one column is updated per row.
                                string sLog = manager.GetUpdateLog(id, parameter);
                                returnValue += manager.SetProperty(id, parameter);
                                // Audit entries go through userCenterDbHelper, where no
                                // transaction is begun. The rollback below is issued only on
                                // dbHelper.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + sLog);
                            }
                            // Commit happens only after every id has been updated. A failure on
                            // any id skips this line and goes to the rollback.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes before logging, so the business transaction is ended
                            // first, then the exception is recorded and rethrown.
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
            return returnValue;
        }

        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="name">列名</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameters">参数数组</param>
        /// <returns> 影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04, but it sets a list of columns and skips the Id lookup when name
            // already names the Id column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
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
                            // One business transaction covers all the updates in the loop below.
                            dbHelper.BeginTransaction();

                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);

                            // Filled by one of the two branches below. Either way it holds the Ids
                            // the loop will update.
                            string[] ids = null;
                            // The name check ignores case, so "Id", "ID" or "id" skip the query
                            // and use values as the Ids directly. For name "Id" and values {5,
                            // "A7", null} the ids are "5", "A7" and null. Any other name, such as
                            // "Code", looks the Ids up through the manager.
                            if (name.ToLower() != "id") ids = manager.GetProperties(name, values, MobilePaySplitRecordEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (string id in ids)
                            {
                                // Description is captured before the update for each id, including
                                // a null id from the direct branch.
                                string sLog = manager.GetUpdateLog(id, parameters);
                                // Affected rows add up. Two ids each updating one row return 2.
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + sLog);
                            }
                            // Committed only after the loop ends without error, so a partial batch
                            // never commits.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes every update made in this call on dbHelper, then the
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
            return returnValue;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string[] updateFields, string[] updateValues) 批量设置某属性
        /// <summary>
        /// 批量修改属性（必须在同一个Task事务中操作）
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="ids">Id的数组</param>
        /// <param name="updateField">需更新的列名</param>
        /// <param name="updateValues">需更新的值的数组Values</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets one column on many rows, pairing ids and updateValues by position. ids must be
            // non-null because string.Join reads it for the log line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This "start" audit entry is written before any validation or update, so it
                    // appears even if the batch is rejected.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // Checks the lengths before the transaction begins. For ids
                            // {"a","b","c"} and updateValues {"1","2"} the counts 3 and 2 differ,
                            // so an exception is thrown and no row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // Transaction begins only after the length check passes, and it covers
                            // every update in the loop.
                            dbHelper.BeginTransaction();
                            // Index into updateValues that moves in step with the foreach over
                            // ids.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // For ids {"a","b"} and values {"1","2"}, the first pass describes
                                // setting updateField to "1" on row a, and the second pass does
                                // the same with "2" on row b.
                                string sLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each row gets its own value. The results add up, so two rows
                                // updated give 2.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + sLog);
                                // Moves on to the value that belongs to the next id.
                                i++;
                            }
                            // All paired updates commit together, and only after the loop
                            // completes.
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
            return returnValue;
        }
        /// <summary>
        /// 按编号批量设置属性
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Like SetBatchProperties, but rows are found by code, and codes and updateValues are
            // paired by position. No length check comes before the loop.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start audit entry is written. Audit entries are added per code inside the
                    // transaction loop.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The manager is created before the transaction begins. It holds the
                            // same dbHelper, so its updates still run inside the transaction.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by the condition Code = codes[i], without first
                                // resolving an Id. The row count reported by the manager is added
                                // to the total, and one code can count several rows if they share
                                // it.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(MobilePaySplitRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text records the code, the field and the new value. No
                                // pre-update description is built, unlike the Id-based batch.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Keeps the value index aligned with the current code.
                                i++;
                            }
                            // Commits all code-based updates together once the loop finishes
                            // without error.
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
            return returnValue;
        }
        #endregion

        #region public string[] GetProperties 批量获取某属性(返回string属性集)
        /// <summary>
        /// 取多属性01
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // values must be non-null for the log line's string.Join. The method returns
            // targetField from each row whose fieldName is in values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry is written before the read, so it exists even when the read
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The manager returns one string per matching row. The length follows
                            // the matched rows, not the length of values.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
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
            return returnValue;
        }

        /// <summary>
        /// 取多属性02
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="whereParameters">需满足的条件参数（Key:字段名,Value:字段值）</param>
        /// <param name="targetField">需返回属性的数据列名</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns targetField from every row that matches all the given condition pairs, as
            // combined by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The condition list goes to the manager unchanged, and the resulting
                            // array is returned as is.
                            returnValue = manager.GetProperties(whereParameters, targetField);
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
            return returnValue;
        }
        #endregion

        #region public int AddEntity() 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, MobilePaySplitRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one record. On success statusCode becomes OKAdd and statusMessage its text,
            // and the new key is returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            // Starts empty and is replaced by the key the manager returns.
            string returnValue = string.Empty;
            // statusCode is assigned up front, but statusMessage is assigned only on the success
            // path. On failure the exception escapes, so the caller never reads it.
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
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The key comes from the manager's AddEntity, and this method does not
                            // build it.
                            returnValue = manager.AddEntity(entity);
                            // The status code is the enum name as text, and the manager maps it to
                            // the message on the next line.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written only after the insert succeeds and
                            // includes the new key.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 

        #region public int UpdateEntity() 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, MobilePaySplitRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one whole record. The change description is captured before the write, and
            // the audit entry is recorded after it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            // Declared outside the blocks, but only read inside the try after GetUpdateLog fills
            // it.
            string sLog = string.Empty;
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
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // Built from the incoming entity before UpdateEntity runs, so anything
                            // it reads from the stored row is still the old state.
                            sLog = manager.GetUpdateLog(entity);
                            // The affected row count from the manager becomes the return value.
                            returnValue = manager.UpdateEntity(entity);
                            // Set only after the update returns, so OKUpdate never reaches a
                            // caller whose update threw.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit text pairs the entity's Id with the pre-update
                            // description.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + sLog);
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
            return returnValue;
        }
        #endregion

        #region public int SetDeleted() 设置指定对象删除状态
        /// <summary>
        /// 设置删除状态01
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Flags one record as deleted by id. The audit entry is written before the change, so
            // a failed delete is still recorded.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry with the id is recorded before the business connection opens.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The manager's SetDeleted receives the id and the flag false, and its
                            // row count is returned.
                            returnValue = manager.SetDeleted(id, false);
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
            return returnValue;
        }

        /// <summary>
        /// 设置删除状态02
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="parameter">条件（Key:字段名,Value:字段值）</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // parameter.Value must be non-null, because it is turned into text for both the log
            // line and the audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry is recorded before the change, so it appears even if the delete
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The single condition is wrapped in a one-element array, so it
                            // reaches the same array-based SetDeleted overload that
                            // SetDeletedByCode uses.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
            return returnValue;
        }

        /// <summary>
        /// 设置删除状态03
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="parameters">用于定义删除条件的参数数组</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Flags every record matching all the given conditions. The audit entry is written
            // before the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The condition list is logged as text before any business work starts.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // Unlike SetDeleted02, this calls the list overload with the flag
                            // false, the same flag as SetDeleted01.
                            returnValue = manager.SetDeleted(parameters, false);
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
            return returnValue;
        }

        /// <summary>
        /// 按编号删除
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Flags the records whose code matches. Here the audit entry is written after the
            // change, so only successful deletes are recorded.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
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
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // Condition Code = code, wrapped in a one-element array. Every row
                            // sharing the code counts toward the result.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(MobilePaySplitRecordEntity.FieldCode, code) });
                            // Audit entry is added only after SetDeleted returns without error.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 

        #region public int BatchAdd():  批量新增（必须在同一个事务中才有效果）
        /// <summary>
        /// 批量新增（必须使用数据事务并加入此方法才会有效果）
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="entities">批量实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, MobilePaySplitRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts many records in one business transaction and returns only the key of the
            // last insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            // Stays empty when entities has no elements. In that case the loop never runs, and the
            // status below is still OKAdd.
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
                            // The transaction begins before the manager is created and covers
                            // every insert in the loop.
                            dbHelper.BeginTransaction();
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // Entities are inserted in array order, which decides which key is
                            // returned last.
                            foreach (MobilePaySplitRecordEntity entity in entities)
                            {
                                // Each insert overwrites returnValue. For three entities that get
                                // keys 11, 12 and 13, the method returns "13".
                                returnValue = manager.AddEntity(entity);
                                // One audit entry per inserted key, written as each insert
                                // succeeds. These entries go through the user-center helper,
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit runs after the status fields are set. All inserts become
                            // permanent together, and none do if any insert throws.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback discards every insert made in this call on dbHelper before
                            // the exception is logged and rethrown.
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
            return returnValue;
        }

        /// <summary>
        /// 批量更新（必须使用数据事务并加入此方法才会有效果）
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="entities">更新实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, MobilePaySplitRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates many records in one business transaction. Per-entity row counts add up.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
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
                            // Transaction begins before the loop, so all updates commit or roll
                            // back as one batch.
                            dbHelper.BeginTransaction();
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            foreach (MobilePaySplitRecordEntity entity in entities)
                            {
                                // The description is captured per entity before its update, the
                                // same as the single-record Update.
                                string sLog = manager.GetUpdateLog(entity);
                                // Row counts add up. Two entities that each update one row return
                                // 2, and an empty array returns 0.
                                returnValue += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + sLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit happens after the status fields are set and all updates have
                            // finished.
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
            return returnValue;
        }

        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="ids">Id数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Flags many records as deleted by id in a single manager call inside a transaction.
            // The audit entry listing the ids is written first.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry lists the requested ids and is recorded before any change,
                    // so it appears even if the delete fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The manager is created before the transaction begins but shares the
                            // same dbHelper, so its call runs inside the transaction.
                            dbHelper.BeginTransaction();
                            // The whole id array goes to the manager in one call with the flag
                            // false, and its row count is returned.
                            returnValue = manager.SetDeleted(ids, false);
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
            return returnValue;
        }

        /// <summary>
        /// 批量更新删除状态
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Turns codes into ids, then flags those ids as deleted inside a transaction. The
            // audit entry lists the resolved ids, not the codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            // Declared outside the try and filled by the code lookup.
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
                            MobilePaySplitRecordManager manager = new MobilePaySplitRecordManager(dbHelper, userInfo);
                            // The code-to-Id lookup runs before BeginTransaction, so it is not
                            // part of the delete transaction. Two codes that match three rows give
                            // three ids.
                            ids = manager.GetProperties(MobilePaySplitRecordEntity.FieldCode, codes, MobilePaySplitRecordEntity.FieldId);
                            // Only the delete step runs inside the transaction.
                            dbHelper.BeginTransaction();
                            returnValue = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // The audit entry comes after commit, so only a completed delete is
                            // recorded. It lists the resolved ids.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
    }
}
