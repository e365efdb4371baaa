/*
 * Exposes read, update and soft-delete operations on BaseStaffNew records as a WCF service,
 * handing the data work to BaseStaffNewManager, or to DbLogic for paging, over a business-database
 * connection. Each call first opens a user-center connection, which carries the access-log and
 * exception-log writes, and nests the business connection inside it. Both connections are closed
 * in finally blocks, inner before outer. The name/values SetProperty overloads, the Batch methods,
 * SetBatchProperties, SetBatchPropertiesByCode, the card-aware Update and Delete run their writes
 * in one business transaction; the other writes run without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Reflection;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// BaseStaffNewService
    /// BaseStaffNew
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class BaseStaffNewService : MarshalByRefObject, IBaseStaffNewService, IBaseStaffNewServiceAuto
    {
        #region 属性
        /// <summary>
        /// Connection strings are copied from BaseSystemInfo when the instance is built. A change
        /// to BaseSystemInfo afterwards is not seen by an existing instance. The user-center string
        /// is used only for logging; the business string is used for the staff data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        /// <summary>
        /// Service label written into every BaseLogManager entry made by this class, so log rows
        /// can be filtered by service.
        /// </summary>
        private string serviceName = "BaseStaffNew";
        #endregion

        #region GetDataTable(userInfo, fieldName, values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">筛选列</param>
        /// <param name="values">筛选条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes at the end of the method.
            // EndDebug is reached only on a normal return; an exception leaves the method before
            // it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo is dereferenced here before any database work, so a null userInfo fails at
            // once. string.Join also throws on a null values array, so values must not be null
            // either.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Placeholder table that carries the entity table name; it is replaced by the
            // manager's result on success.
            DataTable dt = new DataTable(BaseStaffNewEntity.TableName);
            // The outer helper is for the user-center database. The using block disposes it even
            // if Close in the finally block is skipped by an earlier failure.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access log is written before the query runs, so an entry exists even
                    // when the query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business connection is nested inside the user-center one. This keeps the
                    // user-center helper open, so it can record exceptions raised by the business
                    // work.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to the open business helper and the caller's
                            // userInfo, and lives only for this call.
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);

                            // Filters rows where fieldName matches one of values, and orders them
                            // by the sort-code column. The caller cannot change this order through
                            // this overload.
                            dt = BaseStaffNewManager.GetDataTable(fieldName, values, BaseStaffNewEntity.FieldSortCode);
                            // The name is set again on the table the manager returned. A DataTable
                            // with no name cannot be serialized, and this result crosses the
                            // service boundary.
                            dt.TableName = BaseStaffNewEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The business error is written through the user-center helper. The
                            // business connection may be the one that failed, so it cannot be used
                            // for this.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The rethrow lets the inner finally close the business connection and
                            // then passes control to the outer handler.
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is
                            // released before the user-center connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This handler catches failures opening the user-center connection or writing
                    // the access log, and exceptions rethrown from the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection closes last, after every log write that needs it
                    // has finished.
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region GetDataTable(userInfo, selectField, whereSql, sort)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">输出列</param>
        /// <param name="whereSql">筛选条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same two-connection pattern as the filter-by-values overload. Here the caller
            // supplies the column list, a raw where clause and the sort.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column. For example, sort ""
            // becomes BaseStaffNewEntity.FieldSortCode, while sort "Id DESC" is passed through
            // unchanged.
            if (String.IsNullOrEmpty(sort))
            {
                sort = BaseStaffNewEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(BaseStaffNewEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);

                            // selectField and whereSql go to the manager as given; a null
                            // selectField is passed on as null.
                            dt = BaseStaffNewManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = BaseStaffNewEntity.TableName;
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region GetDataTable(userInfo, parameters, selectField, sort)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">输出列</param>
        /// <param name="parameters">筛选条件( Field="FullName", Value="乔丹", SqlLogic = SqlLogic.And, OrderType.And, CompareType.Equal)</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The list of conditions is flattened to text only for the debug line; the list passed
            // to the manager is unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The same empty-sort default as the where-clause overload applies here.
            if (String.IsNullOrEmpty(sort))
            {
                sort = BaseStaffNewEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(BaseStaffNewEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);

                            // The manager takes the column list first and the conditions second,
                            // which is the reverse of this method's parameter order.
                            dt = BaseStaffNewManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = BaseStaffNewEntity.TableName;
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region GetDataTableByPage(userInfo, out recordCount, sort, pageIndex, pageSize, selectField, whereSql, group)
        /// <summary>
        /// 获取数据表(分页)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">返回总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页数</param>
        /// <param name="selectField">输出列</param>
        /// <param name="whereSql">筛选条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The page index is written to the text log so that each page request can be told
            // apart.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Unlike the other overloads, sort is not defaulted here. Whatever the caller passes,
            // including null, goes straight to DbLogic.
            DataTable dt = new DataTable(BaseStaffNewEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic rather than the manager. The table name
                            // and the Id column are passed as the key for paging. recordCount is
                            // filled by DbLogic with the total match count, not the page size.
                            // Because it is an out parameter, it is assigned only on this path.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, BaseStaffNewEntity.TableName, BaseStaffNewEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = BaseStaffNewEntity.TableName;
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region GetEntity(userInfo, id)
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">编号</param>
        /// <returns>实体</returns>
        public BaseStaffNewEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // entity starts as null. If the manager finds no row and returns null, the caller gets
            // null and no exception.
            BaseStaffNewEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // Lookup by primary key through the manager.
                            entity = BaseStaffNewManager.GetEntity(id);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region GetEntityByCode(userInfo, code)
        /// <summary>
        /// 得到实体(按编号查询)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public BaseStaffNewEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // Same null-on-miss behaviour as GetEntity, but the lookup uses the Code column.
            BaseStaffNewEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // The code is handed to the manager's own by-code lookup, not to a
                            // generic GetProperty call.
                            entity = BaseStaffNewManager.GetEntityByCode(code);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region GetIdByCode(userInfo, code)
        /// <summary>
        /// 根据编号得到Id
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Left unassigned on purpose. Every path that leaves the try without assigning value
            // throws, so the compiler accepts the final return.
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // The code is wrapped as a Code-column condition, and the Id column is
                            // read from the matching row. For code "S001", the condition is Code =
                            // "S001" and the result is that row's Id.
                            value = BaseStaffNewManager.GetProperty(new KeyValuePair<string, object>(BaseStaffNewEntity.FieldCode, code), BaseStaffNewEntity.FieldId);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region GetNameByCode(userInfo, code)
        /// <summary>
        /// 根据编号得到Name
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Same shape as GetIdByCode; only the returned column differs.
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // The lookup is by the Code column and the result is the Name column.
                            value = BaseStaffNewManager.GetProperty(new KeyValuePair<string, object>(BaseStaffNewEntity.FieldCode, code), BaseStaffNewEntity.FieldName);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region GetNameById(userInfo, Id)
        /// <summary>
        /// 根据 Id 得到 Name
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            // The Id-keyed counterpart of GetNameByCode.
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // Builds an Id = Id condition and reads the Name column. It is the
                            // same call as GetProperty with targetField set to FieldName.
                            value = BaseStaffNewManager.GetProperty(new KeyValuePair<string, object>(BaseStaffNewEntity.FieldId, Id), BaseStaffNewEntity.FieldName);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region GetProperty(userInfo, id, targetField)
        /// <summary>
        /// 得到属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Generic single-value read keyed by Id. The column returned is chosen by the caller.
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // targetField is passed as a column name without checking it against
                            // the entity's fields. An unknown column fails in the manager and
                            // comes back through the catch blocks.
                            value = BaseStaffNewManager.GetProperty(new KeyValuePair<string, object>(BaseStaffNewEntity.FieldId, id), targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region GetProperty(userInfo, parameter, targetField)
        /// <summary>
        /// 得到属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">返回列</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition key and value are stitched into the text log before the query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // The caller's single key/value condition is passed through unchanged;
                            // this overload adds no Id condition.
                            value = BaseStaffNewManager.GetProperty(parameter, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region GetProperty(userInfo, parameters, targetField)
        /// <summary>
        /// 得到数据列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">返回列</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered once for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // Multi-condition single-value read; the manager decides how the list
                            // is combined.
                            value = BaseStaffNewManager.GetProperty(parameters, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region SetProperty(userInfo, id, parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">查询条件和更新条件</param>
        /// <returns>数量</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // count stays 0 if the manager updates nothing. That value is returned as-is rather
            // than raised as an error.
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no access log is written here before the work. The
                    // entry is written only after the update succeeds, and it carries the change
                    // text.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // The change log is built before SetProperty runs. Any values it reads
                            // from the row are therefore the ones in place before this update.
                            string log = BaseStaffNewManager.GetUpdateLog(id, parameters);
                            // The update runs without an explicit transaction, as a single call on
                            // the business connection.
                            count = BaseStaffNewManager.SetProperty(id, parameters);
                            // The access-log entry is written only after the update returns, so a
                            // failed update leaves no entry here.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region SetProperty(userInfo, whereParameter, parameters)
        /// <summary>
        /// 根据查询条件设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">查询条件和更新条件</param>
        /// <returns>数量</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // The condition is first turned into one Id, and the update is then applied to that
            // Id.
            int count = 0;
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
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // One Id is read for the condition. Only the row whose Id this returns
                            // is updated by the following calls.
                            string id = BaseStaffNewManager.GetProperty(whereParameter, BaseStaffNewEntity.FieldId);
                            // As in the Id overload, the change log is taken before the write.
                            string log = BaseStaffNewManager.GetUpdateLog(id, parameters);
                            // The update is keyed by the Id just read, not by whereParameter, so
                            // it touches at most the rows that Id selects.
                            count = BaseStaffNewManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region SetProperty(userInfo, whereParameters, parameters)
        /// <summary>
        /// 根据查询条件设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="parameters">更新条件</param>
        /// <returns>数量</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Each matching row is updated one at a time, and count adds up the per-row results.
            int count = 0;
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
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // All matching Ids are collected first, and then each is updated by
                            // Id. With no matches the loop does not run and count stays 0.
                            string[] ids = BaseStaffNewManager.GetProperties(whereParameters, BaseStaffNewEntity.FieldId);
                            // No transaction wraps this loop. If row three of five fails, rows one
                            // and two keep their new values when the exception propagates.
                            foreach (string id in ids)
                            {
                                // A fresh change log is built per row, before that row's update.
                                string log = BaseStaffNewManager.GetUpdateLog(id, parameters);
                                count += BaseStaffNewManager.SetProperty(id, parameters);
                                // One access-log entry is written per updated row, so a three-row
                                // update writes three entries.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region SetProperty(userInfo, name, values, parameter)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">查询条件的字段名</param>
        /// <param name="values">查询条件的字段值</param>
        /// <param name="parameter">更新条件</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // Transactional form of the by-field update for a single column/value pair.
            int count = 0;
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
                            // The transaction starts before the Id lookup, so the lookup and every
                            // per-row update run on the same transaction.
                            businessDbHelper.BeginTransaction();
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // Collects the Ids of rows where the named column equals any of
                            // values.
                            string[] ids = BaseStaffNewManager.GetProperties(name, values, BaseStaffNewEntity.FieldId);

                            foreach (string id in ids)
                            {
                                string log = BaseStaffNewManager.GetUpdateLog(id, parameter);
                                // count sums the per-row results. For example, three Ids that each
                                // update one row return 3.
                                count += BaseStaffNewManager.SetProperty(id, parameter);
                                // Log entries go through the user-center connection, outside the
                                // business transaction. They are not undone by the rollback below.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // The commit runs only after every row in the loop has been updated,
                            // so the batch lands as one unit.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes first, so the partial business changes are undone
                            // before the error is logged and rethrown.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region SetProperty(userInfo, name, values, parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">查询条件的字段名</param>
        /// <param name="values">查询条件的字段值</param>
        /// <param name="parameters">更新条件</param>
        /// <returns>数量</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int count = 0;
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
                            // Same transactional loop as the single-pair overload, but several
                            // columns are set per row.
                            businessDbHelper.BeginTransaction();
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // If name is "id" in any letter case, values are taken as the Ids
                            // themselves and no lookup is made. For example, name "ID" with values
                            // {5, null} gives ids {"5", null}. Any other name is looked up as a
                            // column, and the Ids of matching rows are returned.
                            if (name.ToLower() != "id") ids = BaseStaffNewManager.GetProperties(name, values, BaseStaffNewEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // When values were used directly, a null entry reaches GetUpdateLog
                            // and SetProperty as a null Id.
                            foreach (string id in ids)
                            {
                                string log = BaseStaffNewManager.GetUpdateLog(id, parameters);
                                count += BaseStaffNewManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // The commit happens once, after all Ids are processed.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region SetBatchProperties(userInfo, ids, updateField, updateValues)
        /// <summary>
        /// 批量键值对应设置数据
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">原键值</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新键值</param>
        /// <returns>数量</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // The Ids and the new values are paired by position, each Id receiving the value at
            // its own index.
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start marker is logged before the count check, so an attempt is recorded
                    // even if the arrays do not match.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            #region 检查批量数据的完整性
                            // The two arrays must have equal length. For example, 3 ids with 2
                            // updateValues throws here, before any transaction starts or any row
                            // is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                // The exception is written through the user-center helper before
                                // it is thrown, and then passes through the catch blocks below.
                                Exception exError = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exError);
                                throw exError;
                            }
                            #endregion 检查批量数据的完整性
                            // The transaction starts only after the length check passes.
                            businessDbHelper.BeginTransaction();
                            // The index shared with updateValues advances once per Id. With ids
                            // {"a","b"} and values {"x","y"}, row a gets x and row b gets y.
                            int counter = 0;
                            foreach (string id in ids)
                            {
                                // The change text for this Id and value pair is taken before the
                                // write.
                                string log = BaseStaffNewManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[counter]));
                                // A single-pair update for this Id; count adds up the results
                                // across the batch.
                                count += BaseStaffNewManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[counter]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);

                                counter++;
                            }
                            // The commit happens after every pair has been applied, so the whole
                            // batch succeeds or is rolled back together.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region SetBatchPropertiesByCode(userInfo, codes, updateField, updateValues)
        /// <summary>
        /// 批量键值对应设置数据(按编号)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">原键值</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新键值</param>
        /// <returns>数量</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int count = 0;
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
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // There is no length check here. updateValues needs at least as many
                            // entries as codes, because each code reads the value at its own
                            // index. An extra value is never used.
                            businessDbHelper.BeginTransaction();
                            int counter = 0;
                            // Codes are processed in array order, and counter tracks the matching
                            // index in updateValues.
                            foreach (string code in codes)
                            {
                                // Updates by a Code-column condition rather than by Id, so no Id
                                // lookup happens first. Every row with that code receives the new
                                // value.
                                count += BaseStaffNewManager.SetProperty(new KeyValuePair<string, object>(BaseStaffNewEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[counter]));
                                // Unlike the Id batch, no change log is built. The entry records
                                // only the code, the field and the new value.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[counter]);
                                counter++;
                            }
                            // The commit happens once, after all codes have been processed.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region GetProperties(userInfo, name, values, targetField)
        /// <summary>
        /// 得到数据列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">查询列</param>
        /// <param name="values">查询列的值</param>
        /// <param name="targetField">返回列</param>
        /// <returns>值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // The result is an array that may hold several values, one per matching row as
            // returned by the manager.
            string[] value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // Selects rows where fieldName is one of values, and returns
                            // targetField from each.
                            value = BaseStaffNewManager.GetProperties(fieldName, values, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region GetProperties(userInfo, whereParameters, targetField)
        /// <summary>
        /// 得到数据列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">返回列</param>
        /// <returns>值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // Same as the values overload, but the rows are selected by the
                            // condition list.
                            value = BaseStaffNewManager.GetProperties(whereParameters, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region Add(userInfo, entity)
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, BaseStaffNewEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

            // value stays empty unless AddEntity succeeds. On success it holds the Id the manager
            // returns.
            string value = string.Empty;
            // statusCode is set early so that the out parameter has a value. statusMessage is
            // assigned only on the success path, which the compiler accepts because every failure
            // path throws.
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
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // The insert runs without an explicit transaction.
                            value = BaseStaffNewManager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text is looked up by the manager from the success code
                            // just set.
                            statusMessage = BaseStaffNewManager.GetStateMessage(statusCode);
                            // The access-log entry is written after the insert and includes the
                            // new Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + value + ")");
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region Update(userInfo, entity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>数量</returns>
        public int Update(BaseUserInfo userInfo, BaseStaffNewEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");

            int count = 0;
            statusCode = string.Empty;
            string log = string.Empty;
            // In this method the names are swapped: userCenterDbHelper is the logging connection
            // and dbHelper is the business one. The catch blocks log through userCenterDbHelper.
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
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(dbHelper, userInfo);
                            // The change log is taken from the entity before UpdateEntity runs.
                            log = BaseStaffNewManager.GetUpdateLog(entity);
                            // count is what UpdateEntity returns. For an Id that matches no row
                            // this can be 0, and that is still reported as OKUpdate.
                            count = BaseStaffNewManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = BaseStaffNewManager.GetStateMessage(statusCode);
                            // entity.Id is dereferenced for the log text, so it must not be null
                            // here.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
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
            return count;
        }
        #endregion

        #region SetDeleted(userInfo, id)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <returns>数量</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For soft deletes the access log is written before the business work, so an
                    // entry exists even if the delete fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // Marks the row as deleted through the manager instead of removing it.
                            count = BaseStaffNewManager.SetDeleted(id);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region SetDeleted(userInfo, parameter)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>数量</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);

                            // The single condition is wrapped in a one-element array so that the
                            // manager's array-based SetDeleted can handle it.
                            count = BaseStaffNewManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region SetDeleted(userInfo, parameters)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件(目前支持"And"过滤条件)</param>
        /// <returns>数量</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);

                            // The condition list is passed through to the manager unchanged.
                            count = BaseStaffNewManager.SetDeleted(parameters);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region SetDeletedByCode(userInfo, code)
        /// <summary>
        /// 置删除状态(按编号)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>数量</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // By-code soft delete; the access-log entry follows the work instead of
                    // preceding it.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // The delete flag is set on every row the Code condition matches, with
                            // no Id lookup first.
                            count = BaseStaffNewManager.SetDeleted(new KeyValuePair<string, object>(BaseStaffNewEntity.FieldCode, code));
                            // Logged only after SetDeleted returns, so a failed delete leaves no
                            // entry here.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region BatchAdd(userInfo, entities, statusCode, statusMessage)
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, BaseStaffNewEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

            // value is overwritten on each loop pass. For three entities it ends up holding the
            // third new Id, and for an empty array it stays empty.
            string value = string.Empty;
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
                            // One transaction covers all inserts, so a failure on any entity rolls
                            // back the ones before it.
                            businessDbHelper.BeginTransaction();
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            foreach (BaseStaffNewEntity entity in entities)
                            {
                                // Each entity is inserted in array order through the same manager
                                // and transaction.
                                value = BaseStaffNewManager.AddEntity(entity);
                                // One access-log entry per inserted entity. These are written on
                                // the user-center connection and stay even if the business
                                // transaction rolls back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + value + "）");
                            }
                            // The status is set once after the loop, not per entity. An empty
                            // array still yields OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = BaseStaffNewManager.GetStateMessage(statusCode);
                            // The commit runs after the status values are set. An exception there
                            // still goes to the rollback path.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region BatchUpdate(userInfo, entities, statusCode, statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>数量</returns>
        public int BatchUpdate(BaseUserInfo userInfo, BaseStaffNewEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

            int count = 0;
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
                            // The whole batch of updates shares one transaction.
                            businessDbHelper.BeginTransaction();
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            foreach (BaseStaffNewEntity entity in entities)
                            {
                                // The change log is taken per entity, before its update.
                                string log = BaseStaffNewManager.GetUpdateLog(entity);
                                // count adds up each UpdateEntity result, so it can be lower than
                                // entities.Length if some Ids match no row.
                                count += BaseStaffNewManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = BaseStaffNewManager.GetStateMessage(statusCode);
                            // The commit runs last, so none of the updates is visible until every
                            // entity has been processed.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region BatchSetDelete(userInfo, ids)
        /// <summary>
        /// 批量置删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">Id</param>
        /// <returns>数量</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // All Ids are joined into one log entry written before the delete, rather than
                    // one entry per Id.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(businessDbHelper, userInfo);
                            // The transaction is opened after the manager is created; the manager
                            // uses the same helper, so its call joins the transaction.
                            businessDbHelper.BeginTransaction();
                            // A single manager call flags all the given Ids as deleted.
                            count = BaseStaffNewManager.SetDeleted(ids);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region BatchSetDeleteByCodes(userInfo, codes)
        /// <summary>
        /// 批量置删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">Code</param>
        /// <returns>数量</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int count = 0;
            // ids is declared outside the nested blocks but is read only inside them, for the
            // delete and the log.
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
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(dbHelper, userInfo);
                            // Codes are converted to Ids before the transaction starts, so this
                            // read is not part of the transaction.
                            ids = BaseStaffNewManager.GetProperties(BaseStaffNewEntity.FieldCode, codes, BaseStaffNewEntity.FieldId);

                            // Only the delete itself runs inside the transaction.
                            dbHelper.BeginTransaction();
                            count = BaseStaffNewManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // Logged after the commit, so the entry lists the Ids that were
                            // actually flagged.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
            return count;
        }
        #endregion



        #region Update(userInfo, tCardNoAndPeopleEntity，entity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="tCardNoAndPeopleEntity">卡号与人员实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>数量</returns>
        public int Update(BaseUserInfo userInfo, BaseStaffNewEntity entity, tCardNoAndPeopleEntity tCardNoAndPeopleEntity, out string statusCode, out string statusMessage)
        {

            // This overload skips the debug timing, the text log and the access log. It only
            // performs the update pair inside a transaction.
            int count = 0;
            statusCode = string.Empty;
            string log = string.Empty;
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
                            // The transaction is opened before either manager is created. The
                            // staff update and the card update therefore commit or roll back
                            // together.
                            dbHelper.BeginTransaction();

                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(dbHelper, userInfo);
                            // The staff row is updated first, inside the transaction.
                            count = BaseStaffNewManager.UpdateEntity(entity);
                            // The card record is optional; with null only the staff row is
                            // updated.
                            if (tCardNoAndPeopleEntity != null)
                            {
                                // The second manager shares the same helper, and with it the open
                                // transaction.
                                tCardNoAndPeopleManager tCardNoAndPeopleManager = new tCardNoAndPeopleManager(dbHelper, userInfo);
                                count = tCardNoAndPeopleManager.UpdateEntity(tCardNoAndPeopleEntity);
                            }
                            // The commit is followed by the status values, so a failed commit
                            // leaves them unset and the exception propagates.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = BaseStaffNewManager.GetStateMessage(statusCode);

                        }
                        catch (Exception ex)
                        {
                            // This handler rolls back and rethrows without writing to the
                            // exception log.
                            dbHelper.RollbackTransaction();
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
                    // The outer handler only rethrows; nothing is logged here either.
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            return count;
        }
        #endregion


        #region Delete(userInfo,  entity)
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <returns>数量</returns>
        public int Delete(BaseUserInfo userInfo, BaseStaffNewEntity entity)
        {

            // Hard-deletes the linked card and face/finger rows and soft-deletes the staff row,
            // all in one transaction.
            int count = 0;
            string log = string.Empty;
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
                            // The transaction covers both raw deletes and the soft delete. A
                            // failure in any of them undoes the rest.
                            dbHelper.BeginTransaction();

                            // The manager is created after the transaction starts, so its
                            // SetDeleted call runs in the same transaction as the raw SQL.
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(dbHelper, userInfo);
                            // Removes the card-link rows whose IDNumber equals the entity's
                            // IDNumber. The value is bound as a parameter built by the helper, not
                            // concatenated into the SQL.
                            dbHelper.ExecuteNonQuery(@"delete from t_CardNoAndPeople where   IDNumber=" + dbHelper.GetParameter("IDNumber"), new IDbDataParameter[] { dbHelper.MakeParameter("IDNumber", entity.IDNumber) });
                            // The face/finger table is matched on its cardno column, but the value
                            // bound is the entity's IDNumber, the same value used for the
                            // card-link delete.
                            dbHelper.ExecuteNonQuery(@"delete from t_FaceFingerInfo where   cardno=" + dbHelper.GetParameter("cardno"), new IDbDataParameter[] { dbHelper.MakeParameter("cardno", entity.IDNumber) });//105指纹和脸信息

                            // The staff row itself is not removed; it is only flagged through
                            // SetDeleted by Id. count reflects this step only.
                            count = BaseStaffNewManager.SetDeleted(entity.Id);
                            // The commit happens once, after all three steps succeed.
                            dbHelper.CommitTransaction();

                        }
                        catch (Exception ex)
                        {
                            // Rollback restores the card and face/finger rows if any step failed.
                            dbHelper.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Returns the SetDeleted result only; the rows removed by the two raw deletes are not
            // added to it.
            return count;
        }


        #endregion
    }
}
