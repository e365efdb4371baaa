/*
 * Exposes the tCardShopSplit table as a WCF service in which every public method follows one
 * pattern. It opens a helper on the user-center database, which receives the audit entry and any
 * exception log, and then a nested helper on the business database. On that second helper a
 * tCardShopSplitManager, or DbLogic for paging, performs the actual read or write. Each call
 * starts with StartDebug and a LogUtil text line, and reaches EndDebug only when it returns
 * normally; every exception is logged through BaseExceptionManager and rethrown. Multi-row writes
 * that call BeginTransaction commit once after all rows succeed and roll back on any exception,
 * but the audit rows they add go through the separate user-center helper. Between calls nothing is
 * shared except the two connection strings and the service name held in fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using Newtonsoft.Json;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IncludeExceptionDetailInFaults is set, so exception details from these methods travel to WCF
    /// clients inside the fault instead of a generic fault message. The instance holds no per-call
    /// state: the two connection strings come from BaseSystemInfo when the instance is created, and
    /// serviceName is the label every method writes into both the text log and the audit log.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tCardShopSplitService : MarshalByRefObject, ItCardShopSplitService, ItCardShopSplitServiceAuto
    {
        #region 属性
        /// <summary> 系统中心库 </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary> 业务库 </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        /// <summary> 服务名称 </summary>
        private string serviceName = "tCardShopSplit";
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="fieldName">属性01</param>
        /// <param name="values">选值</param>
        /// <returns>结果DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Timing starts here and is paired with EndDebug after the using block. Because
            // EndDebug sits outside the try blocks, a call that throws never records an end time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log is written before any connection opens. A null userInfo throws
            // NullReferenceException on RealName, and a null values array makes string.Join throw
            // ArgumentNullException, so either fails without touching a database. Example:
            // fieldName "Code" and values {"a","b"} log "Code in (a,b)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // A named empty table is created up front so dt always has a value; on success it is
            // replaced by the table the manager returns.
            DataTable dt = new DataTable(tCardShopSplitEntity.TableName);
            // The user-center helper is opened first and stays open for the whole call. Both the
            // audit entry and every exception log are written through it, including errors raised
            // inside the nested business block.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opening the user-center connection first means no business query runs unless
                    // the audit database can be reached.
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    // Read calls write their audit entry before the business query. An audit row
                    // therefore exists even when the query that follows fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A second, independent helper for the business database. It is nested inside
                    // the first so that it is closed before the user-center helper, which the
                    // catch blocks below still need.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened only after the audit entry is written, so a failure to reach
                            // the business database is logged against a call that is already
                            // recorded.
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The manager filters on fieldName matching any entry of values and
                            // receives tCardShopSplitEntity.FieldSortCode as its ordering
                            // argument. This overload gives the caller no way to choose the sort.
                            dt = manager.GetDataTable(fieldName, values, tCardShopSplitEntity.FieldSortCode);
                            // The name is set again because the manager's table replaces the one
                            // created above. A DataTable needs a non-empty TableName to be
                            // serialized back to a WCF client.
                            dt.TableName = tCardShopSplitEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The business helper is still closed by the finally below. The
                            // user-center helper is still open here, which is why the failure can
                            // be logged through it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on both success and failure, so the business connection is
                            // released before control reaches the outer catch or finally.
                            businessDbHelper.Close();//关闭业务数据库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch receives failures of the user-center steps (open, audit) and also
                    // exceptions rethrown by the inner catch. A business-side error is therefore
                    // passed to LogException a second time before it leaves the method.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center helper is closed last, after the business helper; the using
                    // statement then disposes it.
                    userCenterDbHelper.Close();//关闭系统数据库
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;

        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField, string whereSql, string sort)
        /// <summary>
        /// 获取数据表02——按条件取一般查询（传入SQL）
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="selectField">结果过虑 如 "top 3 *" </param>
        /// <param name="whereSql">条件SQL</param>
        /// <param name="sort">排序 如"order by Id"</param>
        /// <returns>获取数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same two-database flow as the first GetDataTable, but the caller supplies the column
            // list, the WHERE text and the ordering. Only the sort receives a default; the other
            // two strings reach the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The three strings are concatenated into the text log as given, and null values
            // appear as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort is replaced with the entity's sort-code field. Example: sort =
            // null becomes tCardShopSplitEntity.FieldSortCode, while any non-empty sort text from
            // the caller is passed on as is.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tCardShopSplitEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tCardShopSplitEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    // The audit label for this overload differs from those of the other two
                    // GetDataTable methods, which keeps them apart in the audit log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // selectField and whereSql are handed to the manager as raw SQL text.
                            // This method adds no default for them, so null values arrive at the
                            // manager as null.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tCardShopSplitEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();//关闭业务数据库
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
                    userCenterDbHelper.Close();//关闭系统数据库
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;

        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表03——按条件取一般查询（传入参数）
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">结果过虑 如 "top 3 *" </param>
        /// <param name="sort">排序 如"order by Id"</param>
        /// <returns>获取数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Like the SQL-text overload, but the conditions arrive as name/value pairs that the
            // manager turns into the filter. ConvertUtil.ParametersToString is used here only to
            // render them for the text log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the SQL-text overload: an empty or null sort becomes the sort-code
            // field before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tCardShopSplitEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tCardShopSplitEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The argument order differs from the service signature: the manager
                            // takes selectField first, then the parameter list, then sort.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tCardShopSplitEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();//关闭业务数据库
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
                    userCenterDbHelper.Close();//关闭系统数据库
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;

        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字段 "Field1 Asc,Field2 Desc"</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">要查询的字段，默认(*)</param>
        /// <param name="whereSql">查询条件(Where 语句之后的)</param>
        /// <param name="group">是否分组</param>
        /// <returns>获取数据集</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging bypasses tCardShopSplitManager and calls DbLogic.GetDataTableByPage directly
            // with the table name and the Id column. The total row count comes back through
            // recordCount.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageSize and group are left out of the text log; only the column list, condition,
            // sort and page index are recorded.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(tCardShopSplitEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // FieldId is passed as the key column for the paging query. Unlike
                            // GetDataTable02 and 03, sort is not defaulted here, so an empty sort
                            // reaches DbLogic as given. recordCount is assigned only by this call;
                            // if it throws, the exception leaves the method and the unassigned out
                            // value is never seen.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tCardShopSplitEntity.TableName
                                  , tCardShopSplitEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group
                                );
                            dt.TableName = tCardShopSplitEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();//关闭业务数据库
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
                    userCenterDbHelper.Close();//关闭系统数据库
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public tCardShopSplitEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="id">主键Id</param>
        /// <returns>实体</returns>
        public tCardShopSplitEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key. entity starts as null, and whatever
            // manager.GetEntity produces is returned unchanged, because this layer adds no
            // not-found check of its own.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tCardShopSplitEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The id string goes straight to the manager without conversion or
                            // validation in this service.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public tCardShopSplitEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取实体——按编号
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">自定义编号</param>
        /// <returns>实体</returns>
        public tCardShopSplitEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, except the row is located by the custom code column through
            // the manager's GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tCardShopSplitEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // code is passed unchanged; an empty or null code is not rejected
                            // here.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取主键
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">自定义编号</param>
        /// <returns>主键Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its primary key with a single-condition GetProperty call: the
            // condition is FieldCode = code and the column returned is FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // id is left unassigned until the manager call. This compiles because every path that
            // skips the assignment throws before reaching the return.
            string id;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The condition is a single name/value pair, so the manager's
                            // GetProperty overload yields one value for the FieldId column.
                            id = manager.GetProperty(new KeyValuePair<string, object>(tCardShopSplitEntity.FieldCode, code), tCardShopSplitEntity.FieldId);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">自定义编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Reads the FieldName column of the row whose FieldCode equals code. It takes the same
            // generic GetProperty path as GetIdByCode and differs only in the target column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    // GetNameById writes this same audit label, so in the audit log the two
                    // lookups are told apart only by the method recorded through MethodBase.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            name = manager.GetProperty(new KeyValuePair<string, object>(tCardShopSplitEntity.FieldCode, code), tCardShopSplitEntity.FieldName);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 根据Id获取名称
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="Id">主键Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Mirror of GetNameByCode with the condition column switched to FieldId. The parameter
            // Id plays the same role as id in the other methods.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The condition uses FieldId, so at most the key decides which row's
                            // FieldName is read.
                            name = manager.GetProperty(new KeyValuePair<string, object>(tCardShopSplitEntity.FieldId, Id), tCardShopSplitEntity.FieldName);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="id">主键Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generic single-value read by primary key: the condition is fixed to FieldId = id,
            // and targetField names the column whose value is returned as a string. targetField is
            // passed to the manager without being checked against the entity's fields.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            value = manager.GetProperty(new KeyValuePair<string, object>(tCardShopSplitEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameter">条件参数 如：new KeyValuePair("Code","admin")</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Single-value read where the caller chooses the condition column. The pair goes to
            // the manager unchanged, and targetField selects the returned column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated for the text log before any database work,
            // so a pair whose Value is null throws NullReferenceException here. Example: new
            // KeyValuePair("Code","admin") logs "Code=admin".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            value = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">条件参数组</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Single-value read under several conditions, which the manager combines. The list is
            // turned into text by ConvertUtil only for the log line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            value = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据主键设置一或多个属性列值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">参数 如 new List签 new KeyValuePair("F1","v1") }</param>
        /// <returns>成功个数1有0没有</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates one or more columns of the row with the given id and returns the manager's
            // SetProperty result. No transaction is opened here, so that single SetProperty call
            // is the only business write.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no audit entry is written before the work. The
                    // audit row is added only after the update returns, so a failed update leaves
                    // only the exception log.
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The change description is built before the write, so it is computed
                            // against the row as it stood before this update.
                            string UpdateLog = manager.GetUpdateLog(id, parameters);
                            count = manager.SetProperty(id, parameters);
                            // The audit text combines the id with the change description built
                            // above. It is written through the user-center helper while the
                            // business helper is still open.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + UpdateLog);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按条件（单个字段）设置一或多个属性列值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="whereParameter">条件参数 如 new KeyValuePair("id","v1")</param>
        /// <param name="parameters">更新参数 如 new List签 new KeyValuePair("F1","v1") }</param>
        /// <returns>成功个数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds the id of a row matching one condition, then updates that row as SetProperty01
            // does. Only the single id returned by GetProperty is updated, whereas SetProperty03
            // fetches and updates every matching id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The condition is resolved to one FieldId value, and that value is
                            // passed to GetUpdateLog and SetProperty without being checked here.
                            string id = manager.GetProperty(whereParameter, tCardShopSplitEntity.FieldId);
                            string UpdateLog = manager.GetUpdateLog(id, parameters);
                            count = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + UpdateLog);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按条件（多个字段）设置一或多个属性列值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="whereParameters">条件参数 如 new List签 new KeyValuePair("F1","v1") }</param>
        /// <param name="parameters">更新参数 如 new List签 new KeyValuePair("F1","v1") }</param>
        /// <returns>成功总记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row that matches a list of conditions. GetProperties collects the
            // matching ids, and each row is then logged, updated and audited in turn, with count
            // adding up the per-row results. Example: three matching rows that each report 1 give
            // count = 3.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    // This overload opens no transaction of its own, unlike SetProperty04 and
                    // SetProperty05, so the per-row updates are not grouped into one commit.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // When an empty array comes back, the loop does not run, count stays 0
                            // and no audit row is written.
                            string[] ids = manager.GetProperties(whereParameters, tCardShopSplitEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string UpdateLog = manager.GetUpdateLog(id, parameters);
                                count += manager.SetProperty(id, parameters);
                                // One audit entry is written per updated id, immediately after
                                // that row's update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + UpdateLog);
                            }
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }//执行错误
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 按字段（选值取出记录）设置一或多个属性列值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="name">条件Key</param>
        /// <param name="values">条件值数组组</param>
        /// <param name="parameter">更新参数 如 new KeyValuePair("F1","v1")</param>
        /// <returns>成功更改总记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column on every row whose name column holds one of values, inside a
            // business-database transaction. All the rows commit together, and any exception rolls
            // every row back before it is logged and rethrown.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition values and the update pair are rendered into the text log; a null
            // values array makes string.Join throw before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and every
                            // update run inside it.
                            businessDbHelper.BeginTransaction();
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The matching rows are reduced to their FieldId values, and each id
                            // is then updated separately with the same single pair.
                            string[] ids = manager.GetProperties(name, values, tCardShopSplitEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string UpdateLog = manager.GetUpdateLog(id, parameter);
                                count += manager.SetProperty(id, parameter);
                                // Audit rows go through the user-center helper, which is not part
                                // of the business transaction. If a later row fails and the
                                // business work is rolled back, the audit entries already added
                                // for earlier rows are not undone by that rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + UpdateLog);
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) { businessDbHelper.RollbackTransaction(); BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按字段（选值取出记录）设置一或多个属性列值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="name">条件Key</param>
        /// <param name="values">条件值数组组 如 new string[] { "f1", "f2" }</param>
        /// <param name="parameters">更新参数 如 new List签 new KeyValuePair("F1","v1") }</param>
        /// <returns>成功更改总记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same transactional multi-row update as SetProperty04, but it applies a list of
            // column updates, and it skips the lookup when the condition column is the key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // If name equals "id" ignoring case, values are taken as the ids
                            // themselves and no lookup runs; otherwise GetProperties resolves them
                            // to FieldId values. Example: name "ID" and values {7, null} give ids
                            // {"7", null}. A null name throws NullReferenceException here, after
                            // BeginTransaction, so the catch rolls back.
                            if (name.ToLower() != "id") { ids = manager.GetProperties(name, values, tCardShopSplitEntity.FieldId); }
                            else { ids = Array.ConvertAll(values, value => value == null ? null : value.ToString()); }
                            // A null entry in ids is passed as is to GetUpdateLog and SetProperty;
                            // this loop does not skip it.
                            foreach (string id in ids)
                            {
                                string UpdateLog = manager.GetUpdateLog(id, parameters);
                                count += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + UpdateLog);
                            }
                            // Commit happens once after every id has been updated. With an empty
                            // ids array it commits a transaction that contains only the lookup.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) { businessDbHelper.RollbackTransaction(); BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新属性——指定键与值数组更新指定记录 同时更新相同列
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="ids">键数组</param>
        /// <param name="updateField">更新的字段名</param>
        /// <param name="updateValues">要更新的值数组</param>
        /// <returns>成功记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs each id with the value at the same index in updateValues and writes it into
            // updateField, all inside one business transaction. Example: ids {"1","2"},
            // updateField "Remark" and updateValues {"x","y"} set Remark to x on row 1 and y on
            // row 2, and count is the sum of the two SetProperty results.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws when either ids or updateValues is null, before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + ")，对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    // This method writes an audit entry marking the start before validating its
                    // input, so even a rejected call leaves an audit row.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The lengths must match, or index i would run past updateValues or
                            // leave values unused. The check runs before BeginTransaction, so a
                            // mismatch writes nothing to the business database. The exception is
                            // logged here and again by both enclosing catch blocks as it
                            // propagates.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            businessDbHelper.BeginTransaction();
                            // i is the parallel index into updateValues and is advanced at the end
                            // of each pass, so the k-th id is paired with updateValues[k].
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The change description for each id is built before that id's
                                // SetProperty call, so it describes the value being replaced.
                                string UpdateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                count += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + UpdateLog);
                                i++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) { businessDbHelper.RollbackTransaction(); BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新属性——指定键与值数组更新指定记录 同时更新相同列——按编号
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="codes">键数组</param>
        /// <param name="updateField">更新的字段名</param>
        /// <param name="updateValues">要更新的值数组</param>
        /// <returns>成功记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Code-keyed counterpart of SetBatchProperties. Each code becomes a FieldCode
            // condition for the manager's condition-pair SetProperty overload, which writes
            // updateValues[i] into updateField, and the whole loop runs in one business
            // transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + ")，对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The transaction starts after the manager is built and before the
                            // first update. Example: codes {"a","b","c"} with updateValues
                            // {"x","y"} update a and b, then updateValues[2] throws
                            // IndexOutOfRangeException and the rollback undoes both; values beyond
                            // codes.Length are never read.
                            businessDbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                #region 更新记录
                                // The audit text built below records the code, the field and the
                                // new value directly, rather than a change description from
                                // GetUpdateLog.
                                count += manager.SetProperty(new KeyValuePair<string, object>(tCardShopSplitEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                #endregion
                                i++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) { businessDbHelper.RollbackTransaction(); BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取多属性01
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="fieldName">属性名</param>
        /// <param name="values">选项组</param>
        /// <param name="targetField">目标列</param>
        /// <returns>值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of all rows whose fieldName column holds one of
            // values. The code-based batch delete uses the same manager call to turn codes into
            // ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is logged in "field in (v1,v2)" form; a null values array fails here
            // with ArgumentNullException.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] resultValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The manager's array is returned unchanged; this method does not
                            // remove duplicates or reorder it.
                            resultValues = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resultValues;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取多属性02
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Variant of GetProperties that takes a list of conditions. SetProperty03 uses the
            // same manager call to gather ids before it updates them.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] resultValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            resultValues = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resultValues;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, tCardShopSplitEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>新增主键Id</returns>
        public string Add(BaseUserInfo userInfo, tCardShopSplitEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key the manager reports. statusCode starts empty
            // and becomes OKAdd only after AddEntity returns. statusMessage is assigned only on
            // the success path, which compiles because every other path throws.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // A single insert opens no transaction; AddEntity is the only business
                            // write.
                            id = manager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text comes from the manager for the OKAdd code, so its
                            // wording is set there, not in this service.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written only after a successful insert and
                            // carries the new id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, tCardShopSplitEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>大于0成功</returns>
        public int Update(BaseUserInfo userInfo, tCardShopSplitEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity. The change description is taken before UpdateEntity runs and is
            // then attached, together with entity.Id, to the audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int count = 0;
            statusCode = string.Empty;
            // updateLog is declared outside the using blocks but read only inside them.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            updateLog = manager.GetUpdateLog(entity);//获取变更日志
                            // count is the manager's result. statusCode is set to OKUpdate
                            // whenever UpdateEntity returns without throwing, including when count
                            // is 0.
                            count = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry follows the update, so only updates that succeeded
                            // appear here with their change description.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 置删除状态（单个）
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="id">主键Id</param>
        /// <returns>大于0成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Sets the delete state of one row by id through the manager and returns its count.
            // The audit entry is written before the business call, so an attempted deletion is
            // recorded even if it then fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // A single id string is passed; BatchSetDelete hands the manager an
                            // array instead.
                            count = manager.SetDeleted(id);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置删除状态（单个条件）
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>大于0成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Sets the delete state by one condition pair. The pair is wrapped in a one-element
            // array so that the manager's condition-array overload can be used.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs here for the text log and again for the audit text,
            // so a null Value throws NullReferenceException at this line before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The count returned is whatever the manager reports for all rows
                            // matching the single condition.
                            count = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置删除状态（多个条件）
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>大于0成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Sets the delete state by several conditions, passing the list itself to the manager.
            // The audit entry is written first, with the conditions rendered by ConvertUtil.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The conditions are not checked here; an empty list goes to the
                            // manager as is.
                            count = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 置删除状态（按编号）
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>大于0成功</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Builds the condition FieldCode = code and makes the same one-element-array call as
            // SetDeleted02. Unlike SetDeleted01 through 03, the audit entry comes after the call,
            // so a failed call leaves only the exception log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The condition pair is built from FieldCode, so every row the manager
                            // matches on that code is affected.
                            count = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tCardShopSplitEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, tCardShopSplitEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>新增Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tCardShopSplitEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one business transaction and returns only the id of the last
            // insert, because id is overwritten on each pass. Example: three entities with new ids
            // 11, 12 and 13 return "13". An empty array returns string.Empty and still reports
            // OKAdd.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the first insert, so all inserts
                            // commit or roll back together.
                            businessDbHelper.BeginTransaction();
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            foreach (tCardShopSplitEntity entity in entities)
                            {
                                id = manager.AddEntity(entity);
                                // Each insert gets its own audit row on the user-center
                                // connection. These rows are outside the business transaction and
                                // are not removed if it rolls back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit comes after the status values are set. If the commit throws,
                            // the catch rolls back and rethrows, and those status values never
                            // reach the caller.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) { businessDbHelper.RollbackTransaction(); BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, tCardShopSplitEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>成功记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tCardShopSplitEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and adds each UpdateEntity result to count.
            // Example: four entities that each return 1 give 4; an entity for which UpdateEntity
            // returns 0 adds nothing, and the call still reports OKUpdate.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int count = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            foreach (tCardShopSplitEntity entity in entities)
                            {
                                // Each entity's change description is taken before its own update,
                                // inside the same transaction.
                                string UpdateLog = manager.GetUpdateLog(entity);
                                count += manager.UpdateEntity(entity);
                                // The audit text is the entity's Id followed by its change
                                // description, one row per entity.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + UpdateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) { businessDbHelper.RollbackTransaction(); BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 置删除状态批量
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">主键Id组</param>
        /// <returns>大于0成功</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Hands the whole id array to the manager in a single SetDeleted call inside a
            // transaction, so on an exception none of the delete states stay applied.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws on a null ids array before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    // The audit entry lists all the ids and is written before the business work
                    // starts.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            count = manager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) { businessDbHelper.RollbackTransaction(); BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 置删除状态批量-按编号
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">Code组</param>
        /// <returns>大于0成功</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Converts the codes to ids with GetProperties, then sets the delete state for those
            // ids in one transaction, and afterwards audits the resolved ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int count = 0;
            // ids is declared outside the using blocks but used only inside them.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);//打开系统数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardShopSplitManager manager = new tCardShopSplitManager(businessDbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it is not part of the
                            // transaction that follows.
                            ids = manager.GetProperties(tCardShopSplitEntity.FieldCode, codes, tCardShopSplitEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            count = manager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                            // The audit entry is written only after the commit succeeds, and it
                            // lists the resolved ids rather than the codes that were passed in.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex) { businessDbHelper.RollbackTransaction(); BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                        finally { businessDbHelper.Close(); }//关闭业务数据库
                    }
                }
                catch (Exception ex) { BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex); throw ex; }
                finally { userCenterDbHelper.Close(); }//关闭系统数据库
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

    }
}
