/*
 * Serves create, read, update and soft-delete calls for tCardNoAndPeople records over WCF, plus
 * two calls that bind or unbind a person record and a card-stock record together. Each public
 * method starts a debug timer, writes a text log line, opens a user-center helper used for
 * operation and exception logs, then opens a business-database helper and hands the work to
 * tCardNoAndPeopleManager, DbLogic or CardStockManager. Errors are logged through the user-center
 * helper and rethrown, and both helpers are closed in finally blocks, inner first. SetProperty04,
 * SetProperty05, the SetBatch and Batch methods and the two card-binding methods wrap their writes
 * in a business transaction. Calls share no state beyond three instance fields that are only read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF put the details of the exceptions rethrown by these
    /// methods into the fault sent to the client. Deriving from MarshalByRefObject also lets an
    /// instance be used by reference through .NET remoting. The class implements both contract
    /// interfaces named on the declaration.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tCardNoAndPeopleService : MarshalByRefObject, ItCardNoAndPeopleService, ItCardNoAndPeopleServiceAuto
    {
        #region 成员变量
        /// <summary>
        /// 业务类名
        /// </summary>
        private string serviceName = "tCardNoAndPeople";
        /// <summary>
        /// Both connection strings are read from BaseSystemInfo when the instance is built, so a
        /// later change in BaseSystemInfo does not reach an existing service object.
        /// UserCenterDbConnection feeds only the helper used for operation and exception logs, and
        /// BusinessDbConnection feeds the helper that reads and writes the entity tables.
        /// serviceName, just above, is the service label passed to BaseLogManager in every
        /// operation log entry.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region public DataTable GetDataTable 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段</param>
        /// <param name="values">值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes at the end of the method.
            // Because every catch below rethrows, EndDebug is reached only when the call succeeds,
            // and failed calls skip it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The text log line is built before any database is touched. A null userInfo fails at
            // RealName and a null values array makes string.Join throw, both before any connection
            // is made. An empty array logs "in ()" and is still passed on to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // The empty table is only a placeholder: every successful path replaces it with the
            // manager's result and every failing path throws, so a caller never receives this
            // object.
            DataTable resultTable = new DataTable(tCardNoAndPeopleEntity.TableName);
            // The user-center helper is opened first and closed last, so it stays available for
            // logging an exception raised anywhere inside the business block. Its provider comes
            // from BaseSystemInfo.UserCenterDbType through DbHelperFactory, independent of the
            // business provider.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // If this Open fails, the outer catch still hands this same helper to
                    // LogException before rethrowing, and the business helper is never created.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The operation log entry is written before the query, so it records the
                    // attempt even when the business query later fails. The label and the
                    // MethodInfo tell apart which overload was called.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodInfo.GetCurrentMethod());
                    // The business using block sits inside the user-center try, so an exception
                    // from creating, opening or querying the business helper reaches both catch
                    // blocks.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager tCardNoAndPeopleManager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // Rows are selected where fieldName matches any entry in values, and
                            // they are always ordered by FieldSortCode, since this overload takes
                            // no sort argument from the caller.
                            resultTable = tCardNoAndPeopleManager.GetDataTable(fieldName, values, tCardNoAndPeopleEntity.FieldSortCode);
                            // TableName is set again after the manager returns, so the table a
                            // client receives carries the entity table name whatever the manager
                            // called it; a DataTable cannot be serialised without a name.
                            resultTable.TableName = tCardNoAndPeopleEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception from the business block is logged here with the
                            // user-center helper and rethrown; the rethrow then reaches the outer
                            // catch, which logs it again before it goes to WCF.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on success and
                            // on failure, before control returns to the user-center block; the
                            // using block then disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch receives both failures of the user-center Open and log call and
                    // the exceptions rethrown by the inner catch, and forwards each one to the
                    // caller.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center helper is closed only after the business block has finished,
                    // because the inner catch may still need it to write the exception log.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回列，如果有多列，用“，”隔开</param>
        /// <param name="whereSql">WHERE子句</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so results from this overload
            // always have a defined order; any non-empty sort text is passed to the manager
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tCardNoAndPeopleEntity.FieldSortCode;
            }
            DataTable resultTable = new DataTable(tCardNoAndPeopleEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager tCardNoAndPeopleManager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // selectField and whereSql are forwarded as text to the manager, nulls
                            // included; how the manager builds its query from them decides which
                            // columns come back and which rows match.
                            resultTable = tCardNoAndPeopleManager.GetDataTable(selectField, whereSql, sort);
                            resultTable.TableName = tCardNoAndPeopleEntity.TableName;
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">返回列，如果有多列，用“，”隔开</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString flattens the key/value list into one string for the
            // text log only; the list itself is what the manager uses as the filter.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the whereSql overload: with sort null or empty, rows are ordered by
            // FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tCardNoAndPeopleEntity.FieldSortCode;
            }
            DataTable resultTable = new DataTable(tCardNoAndPeopleEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager tCardNoAndPeopleManager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // Here the filter is a list of column/value pairs instead of SQL text;
                            // the manager receives selectField, parameters and sort in that order,
                            // while the overload above passes selectField, whereSql and sort.
                            resultTable = tCardNoAndPeopleManager.GetDataTable(selectField, parameters, sort);
                            // As in the other GetDataTable overloads, the name is reset so the
                            // serialised table always carries the entity table name.
                            resultTable.TableName = tCardNoAndPeopleEntity.TableName;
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null) 取分页数据表
        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="selectField">查询列,如果有多列，用“，”隔开</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="whereSql">查询条件</param>
        /// <returns>分页数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder only; the successful path replaces it with the table built by DbLogic.
            DataTable dataTable = new DataTable(tCardNoAndPeopleEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging goes straight to DbLogic instead of tCardNoAndPeopleManager,
                            // given the entity table name and FieldId along with sort, pageIndex
                            // and pageSize. sort is not defaulted here, unlike the GetDataTable
                            // overloads, so an empty sort reaches DbLogic as given. recordCount is
                            // assigned by DbLogic; when it throws, the method throws too, so the
                            // out value is only used on success. group is forwarded as the last
                            // argument.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tCardNoAndPeopleEntity.TableName, tCardNoAndPeopleEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql,group);
                            dataTable.TableName = tCardNoAndPeopleEntity.TableName;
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
            // Like the other methods, the debug end is recorded only when both helpers were closed
            // without an exception.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region GetEntity 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">物理Id</param>
        /// <returns>实体</returns>
        public tCardNoAndPeopleEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The result is whatever manager.GetEntity returns; this method adds no check of its
            // own for an id that matches no row.
            tCardNoAndPeopleEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The operation is logged before the entity is read, so lookups of any id are
                    // recorded whether or not they find a row.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            entity = manager.GetEntity(id);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public tCardNoAndPeopleEntity GetEntityByCode(BaseUserInfo userInfo, string code) 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编码</param>
        /// <returns>实体</returns>
        public tCardNoAndPeopleEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tCardNoAndPeopleEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // The lookup uses the code column instead of the physical Id; the
                            // manager's entity is returned as it comes, with no extra check here.
                            entity = manager.GetEntityByCode(code);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region GetIdByCode 按编码取物理Id
        /// <summary>
        /// 按编码取物理Id
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编码</param>
        /// <returns>按编码取物理Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // id starts as the empty string, but the successful path always overwrites it with the
            // GetProperty result, so the caller receives whatever the manager returns.
            string id = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // GetProperty is given one condition pair, FieldCode = code, and asked
                            // for the FieldId column, so the Id of the row with that code comes
                            // back as a string.
                            id = manager.GetProperty(new KeyValuePair<string, object>(tCardNoAndPeopleEntity.FieldCode, code), tCardNoAndPeopleEntity.FieldId);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region GetNameByCode 按编码取名称
        /// <summary>
        /// 按编码取名称
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // name is overwritten by the manager's result on the successful path; failures throw
            // instead of returning the empty default.
            string name = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // Same shape of lookup as GetIdByCode, but the target column is
                            // FieldName while the condition stays FieldCode = code.
                            name = manager.GetProperty(new KeyValuePair<string, object>(tCardNoAndPeopleEntity.FieldCode, code), tCardNoAndPeopleEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region GetNameById 按Id取名称
        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // The condition is FieldId = Id and the target is FieldName;
                            // GetProperty01 below runs the same kind of query with the target
                            // column chosen by the caller.
                            name = manager.GetProperty(new KeyValuePair<string, object>(tCardNoAndPeopleEntity.FieldId, Id), tCardNoAndPeopleEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region GetProperty 按条件取属性
        /// <summary>
        /// 按条件取属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id"></param>
        /// <param name="targetField"></param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // propertyValue has no initial value; the compiler accepts the return because every
            // catch rethrows, so control reaches the return only after the assignment in the inner
            // try has run.
            string propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // targetField is a column name chosen by the caller and passed through
                            // unchanged; the condition is always the physical Id.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(tCardNoAndPeopleEntity.FieldId, id), targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region GetProperty 按条件取属性
        /// <summary>
        /// 按条件取属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameter"></param>
        /// <param name="targetField"></param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() runs while this log line is built, so a null Value throws
            // a NullReferenceException here, before any helper is created or any log entry
            // written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // The single pair is handed to the manager unchanged, so any column,
                            // not only Id or Code, can serve as the condition.
                            propertyValue = manager.GetProperty(parameter, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region GetProperty 按条件取属性
        /// <summary>
        /// 按条件取属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters"></param>
        /// <param name="targetField"></param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // Every pair in the list is part of the condition; ParametersToString
                            // above only formats them for the text log.
                            propertyValue = manager.GetProperty(parameters, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region SetProperty 设置属性值
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">id</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // resultCode is returned as the manager's count; a failing call throws instead of
            // returning this 0.
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The write methods add no operation log entry before the work; the entry is
                    // written only after the write succeeds, so a failed write leaves only the
                    // exception log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so the change description is
                            // taken from the row as it stands before this update.
                            string propertyValue = manager.GetUpdateLog(id, parameters);
                            // The count returned by the manager is passed straight back; an id
                            // that matches no row yields whatever count the manager reports for
                            // it.
                            resultCode = manager.SetProperty(id, parameters);
                            // The log entry pairs the id with the description built before the
                            // update, and it is written on the user-center connection while the
                            // business connection is still open.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + propertyValue);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region SetProperty 设置属性值
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameter">whereParameter</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int resultCode = 0;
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
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // The condition is first turned into a single Id through GetProperty
                            // on FieldId, and only that Id is updated; SetProperty03 uses
                            // GetProperties instead and updates every matching Id.
                            string id = manager.GetProperty(whereParameter, tCardNoAndPeopleEntity.FieldId);
                            // The description is built for that one Id before the update, as in
                            // SetProperty01.
                            string propertyValue = manager.GetUpdateLog(id, parameters);
                            resultCode = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + propertyValue);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region SetProperty 设置属性值
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int resultCode = 0;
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
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // GetProperties returns the Ids of the rows matching all where pairs;
                            // an empty array skips the loop and the method returns 0.
                            string[] ids = manager.GetProperties(whereParameters, tCardNoAndPeopleEntity.FieldId);
                            // No transaction is opened here, so if one update in the loop throws,
                            // the rows updated earlier in the loop keep their new values and the
                            // later ones are not touched.
                            foreach (string id in ids)
                            {
                                string propertyValue = manager.GetUpdateLog(id, parameters);
                                // Counts are summed per Id; for example three matching Ids that
                                // each report 1 give a result of 3.
                                resultCode += manager.SetProperty(id, parameters);
                                // One operation log entry is written per Id, each carrying its own
                                // before-update description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + propertyValue);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region SetProperty 设置属性值
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">name</param>
        /// <param name="values">values</param>
        /// <param name="parameter">参数</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // string.Join over the object array calls ToString on each element; with name "Code"
            // and values {"A1","B2"} the condition part of the log reads "Code:A1,B2".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int resultCode = 0;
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
                            // The transaction is opened before the Id lookup, so the lookup and
                            // every update run inside it and are committed or rolled back
                            // together.
                            businessDbHelper.BeginTransaction();
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // Ids are found where the column called name equals any entry in
                            // values; each Id is then updated with the single pair in parameter.
                            string[] ids = manager.GetProperties(name, values, tCardNoAndPeopleEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string propertyValue = manager.GetUpdateLog(id, parameter);
                                // Each call updates one Id with one column/value pair, and the
                                // counts are added into resultCode.
                                resultCode += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + propertyValue);
                            }
                            // Commit happens only after every Id was updated and logged. The
                            // operation log entries go through the user-center helper, which is
                            // outside this transaction, so they remain even when a later step
                            // rolls back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolling back here undoes every update made in the loop; the
                            // exception is then logged and rethrown to the outer catch.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region SetProperty 设置属性值
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">name</param>
        /// <param name="values">values</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Values are joined the same way as in SetProperty04, while the update side lists
            // every pair in parameters.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int resultCode = 0;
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
                            businessDbHelper.BeginTransaction();
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // When name is "id" in any letter case, values are taken as the Ids
                            // themselves and converted to strings with no lookup, null elements
                            // staying null. Any other name triggers a lookup of the Ids whose
                            // column matches any value. For example name "ID" and values {5, 7}
                            // give ids {"5","7"}, while name "Code" with the same values gives the
                            // Ids of the rows whose Code is 5 or 7.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tCardNoAndPeopleEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Ids given directly are not checked for existence here; a value
                            // matching no row still leads to a GetUpdateLog and a SetProperty call
                            // for it.
                            foreach (string id in ids)
                            {
                                string propertyValue = manager.GetUpdateLog(id, parameters);
                                resultCode += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + propertyValue);
                            }
                            // The commit covers the whole list; a failure anywhere in the loop
                            // goes to the catch, which rolls back all updates of this call.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region SetBatchProperties 批量设置列值
        ///<summary>
        ///批量更改属性
        ///</summary>
        ///<param name="userInfo"></param>
        ///<param name="ids">原主键</param>
        ///<param name="updateField">更新列</param>
        ///<param name="updateValues">更新值</param>
        ///<returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // ids and updateValues are joined for the log before any check, so a null array in
            // either makes string.Join throw before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the other write methods, this one writes a start entry before doing
                    // any work and then one entry per updated Id.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // The two arrays are paired by position, so their lengths must match.
                            // On a mismatch the exception is logged here and thrown before any
                            // transaction starts or any row changes, and it then passes through
                            // the inner and outer catches, which log it again.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction begins only after the length check, so every update
                            // in the loop below commits or rolls back as one unit.
                            businessDbHelper.BeginTransaction();
                            // i indexes updateValues in step with the foreach over ids: with ids
                            // {"1","2"} and updateValues {"x","y"}, Id 1 gets updateField = "x"
                            // and Id 2 gets updateField = "y".
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The change description uses the same single pair as the update
                                // that follows it and is built before that update.
                                string propertyValue = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                resultCode += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + propertyValue);
                                i++;
                            }
                            // Commit runs after the whole loop, so the sum in resultCode is
                            // returned only for a fully committed batch.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 批量设置列值按编号
        /// <summary>
        /// 批量设置列值按编号
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="codes"></param>
        /// <param name="updateField"></param>
        /// <param name="updateValues"></param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int resultCode = 0;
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
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // The transaction starts after the manager is created; every update in
                            // the loop below belongs to it.
                            businessDbHelper.BeginTransaction();
                            int i = 0;
                            // There is no length check in this method: updateValues[i] is read by
                            // position, so a shorter updateValues throws IndexOutOfRangeException
                            // inside the loop and the catch rolls back every update made so far,
                            // while values beyond codes.Length are ignored.
                            foreach (string code in codes)
                            {
                                // The manager's SetProperty overload taking a condition pair is
                                // used, so rows are matched by FieldCode = code with no Id lookup
                                // and no GetUpdateLog description.
                                resultCode += manager.SetProperty(new KeyValuePair<string, object>(tCardNoAndPeopleEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The log entry records only the code, the column and the new
                                // value, since no before-update description was built.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // After the commit, resultCode holds the sum of the counts reported
                            // for all codes.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 获取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="fieldName">字段名字</param>
        /// <param name="values">值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] propertyValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Read methods write their operation log entry before the query, as here.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // Values are matched against fieldName, and the targetField column of
                            // the matching rows comes back as a string array exactly as the
                            // manager returns it.
                            propertyValues = manager.GetProperties(fieldName, values, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 获取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">传入参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] propertyValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // All where pairs together form the condition; the manager's array is
                            // returned unchanged.
                            propertyValues = manager.GetProperties(whereParameters, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, tCardNoAndPeopleEntity entity, out string statusCode, out string statusMessage) 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, tCardNoAndPeopleEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add" );
            // resultCode starts empty and receives the key from AddEntity. statusCode is preset so
            // the out parameter is assigned on every normal return; statusMessage is assigned only
            // inside the try, which is enough because every failing path throws.
            string resultCode = string.Empty;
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
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // AddEntity's return value is passed back as the new record's key and
                            // is also written into the operation log entry.
                            resultCode= manager.AddEntity(entity);
                            // Success is reported as the text of StatusCode.OKAdd, and
                            // GetStateMessage turns that code into the text returned through
                            // statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The log entry is added only after AddEntity succeeds, so a failed
                            // insert appears only in the exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodInfo.GetCurrentMethod(), "新增，Id（" + resultCode + ")");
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        #endregion

        #region public int Update(BaseUserInfo userInfo, tCardNoAndPeopleEntity entity, out string statusCode, out string statusMessage) 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tCardNoAndPeopleEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int resultCode = 0;
            statusCode = string.Empty;
            // propertyValue holds the change description, built before UpdateEntity runs so that
            // it is taken from the stored row before the write.
            string propertyValue = string.Empty;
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
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            propertyValue = manager.GetUpdateLog(entity);
                            // UpdateEntity's return value is passed back as resultCode, documented
                            // as the affected row count.
                            resultCode = manager.UpdateEntity(entity);
                            // statusCode and statusMessage are set only after the update returned,
                            // so a caller that receives OKUpdate knows UpdateEntity did not throw.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entry combines the entity's Id with the description built before
                            // the update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + propertyValue);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id) 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">物理Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The SetDeleted overloads log the operation before the work, like the read
                    // methods, so an entry exists even when the change fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // The count returned by the manager's SetDeleted for this Id is passed
                            // back unchanged.
                            resultCode = manager.SetDeleted(id);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string,object> parameter) 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // As in GetProperty02, a null parameter.Value throws here while the log line is built,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The same condition text is stored with the operation log entry, again
                    // through Value.ToString().
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // The pair goes to the manager as the condition, and the count it
                            // reports is the result.
                            resultCode = manager.SetDeleted(parameter);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The whole parameter list is recorded with the entry so that the condition of
                    // each call can be read back from the log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // No transaction is opened here; the manager's SetDeleted handles the
                            // list as one call.
                            resultCode = manager.SetDeleted(parameters);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int resultCode = 0;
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
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // The code column becomes the condition pair for the manager's
                            // SetDeleted.
                            resultCode = manager.SetDeleted(new KeyValuePair<string, object>(tCardNoAndPeopleEntity.FieldCode, code));
                            // This entry follows the change instead of preceding it as in the
                            // other SetDeleted overloads, so a failed call writes no operation log
                            // entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), "编号：" + code);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, tCardNoAndPeopleEntity[] entities, out string statusCode, out string statusMessage) 批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, tCardNoAndPeopleEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd" );
            // resultCode is overwritten on each pass of the loop, so the method returns the key of
            // the last entity added; with an empty entities array the loop does not run, the empty
            // string is returned and statusCode is still OKAdd.
            string resultCode = string.Empty;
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
                            // All inserts share one transaction, so on any failure the catch rolls
                            // back every entity added by this call.
                            businessDbHelper.BeginTransaction();
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            foreach (tCardNoAndPeopleEntity entity in entities)
                            {
                               resultCode= manager.AddEntity(entity);
                                // Each key gets its own entry on the user-center connection; these
                                // entries stay even if a later insert fails and the business
                                // transaction is rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodInfo.GetCurrentMethod(), "Id（" + resultCode + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The status is set before the commit, and the commit is the last step
                            // inside the try.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, tCardNoAndPeopleEntity[] entities, out string statusCode, out string statusMessage) 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, tCardNoAndPeopleEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            // resultCode sums UpdateEntity results; two entities that each report 1 give 2.
            int resultCode = 0;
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
                            // Every update below runs in this one transaction and is committed or
                            // rolled back together.
                            businessDbHelper.BeginTransaction();
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            foreach (tCardNoAndPeopleEntity entity in entities)
                            {
                                // The description for each entity is built before its own
                                // UpdateEntity call, against the row before that update.
                                string propertyValue = manager.GetUpdateLog(entity);
                                resultCode += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + propertyValue);
                            }
                            // The status is set only after every entity was updated, just before
                            // the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">物理Id数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The entry listing all ids is written before the transaction starts, so it
                    // remains even when the change is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // The whole Id array is handed to the manager in one SetDeleted call;
                            // the transaction around it means a failure leaves this call's changes
                            // rolled back.
                            resultCode = manager.SetDeleted(ids);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 批量置删除状态按编号
        /// <summary>
        /// 批量置删除状态按编号
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="codes"></param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int resultCode = 0;
            // ids is declared outside the helpers; on the success path it holds the Ids found for
            // the given codes and is used both for the change and for the log entry.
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
                            tCardNoAndPeopleManager manager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // The codes are turned into Ids before BeginTransaction, so this
                            // lookup is not part of the transaction; only the SetDeleted call is.
                            ids = manager.GetProperties(tCardNoAndPeopleEntity.FieldCode, codes, tCardNoAndPeopleEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            resultCode = manager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                            // Unlike BatchSetDelete, the entry is written after the commit and
                            // lists the looked-up Ids instead of the codes that were received.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion 

        #region
        /// <summary>
        /// Binds a tCardNoAndPeople record to a card-stock record in one business transaction: it
        /// inserts the entity, then sets the card-stock entity's Status to 1 and Orderno to 0 and
        /// saves it through CardStockManager. Unlike the other methods it writes no debug timer,
        /// text log, operation log or exception log. It returns the key from AddEntity and reports
        /// OKAdd on success; statusMessage stays empty unless the finally block finds the
        /// transaction still open.
        /// </summary>
        public string AddJieZhi(BaseUserInfo UserInfo, tCardNoAndPeopleEntity tCardNoAndPeopleEntity, CardStockEntity CardStockEntity, out string statusCode, out string statusMessage)
        {
            string resultCode = string.Empty;
            statusCode = string.Empty;
            // statusMessage is preset to empty so the out parameter is assigned on success; only
            // the finally block below changes it.
            statusMessage = string.Empty;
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
                            // The insert and the card-stock update share this transaction, so a
                            // failure in the update also undoes the insert.
                            businessDbHelper.BeginTransaction();
                            // 1.个人绑定
                            tCardNoAndPeopleManager tCardNoAndPeopleManager = new tCardNoAndPeopleManager(businessDbHelper, UserInfo);
                            // Both managers are built on the same business helper, which is why
                            // their statements fall under the one transaction.
                            resultCode = tCardNoAndPeopleManager.AddEntity(tCardNoAndPeopleEntity);
                            // 2.卡分配
                            CardStockManager CardStockManager = new CardStockManager(businessDbHelper, UserInfo);
                            // The passed CardStockEntity has Status set to 1 and Orderno set to 0
                            // before it is saved; no other field of it is changed here.
                            CardStockEntity.Status = 1;
                            CardStockEntity.Orderno = 0;
                            CardStockManager.Update(CardStockEntity);
                            // The commit comes before statusCode is set, so OKAdd is reported only
                            // for a committed transaction.
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            // The InTransaction check skips RollbackTransaction when no
                            // transaction is open, for example when Open or BeginTransaction
                            // itself failed.
                            if (businessDbHelper.InTransaction)
                                businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // This check runs on every exit path; when the catch has already
                            // rolled back, InTransaction is checked again before any second
                            // rollback, and the retry message is set only if a transaction is
                            // still open.
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch only rethrows; nothing in these two methods writes to the
                    // exception log.
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // resultCode is the key from AddEntity; a failure anywhere throws instead of returning
            // it.
            return resultCode;
        }
        /// <summary>
        /// Reverses AddJieZhi in one business transaction: it deletes the t_CardNoAndPeople row
        /// whose id equals ID, then sets the card-stock entity's Status to 0 and Orderno to 0 and
        /// saves it. The delete runs as SQL text on the helper instead of through
        /// tCardNoAndPeopleManager. resultCode is never assigned after its empty start, so the
        /// method returns the empty string and success shows only in statusCode.
        /// </summary>
        public string RemoveJieZhi(BaseUserInfo UserInfo, string ID, CardStockEntity CardStockEntity, out string statusCode, out string statusMessage)
        {
            string resultCode = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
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
                            // The DELETE and the card-stock update share this transaction; ID is
                            // bound through MakeParameter with a placeholder from GetParameter
                            // instead of being joined into the SQL text, and if the update fails
                            // the catch rolls back the delete too.
                            businessDbHelper.BeginTransaction();
                            // 1.删除个人绑定
                            businessDbHelper.ExecuteNonQuery("delete  from t_CardNoAndPeople where id=" + businessDbHelper.GetParameter("id"), new IDbDataParameter[] { businessDbHelper.MakeParameter("id", ID) });
                            // 2.卡分配
                            CardStockManager CardStockManager = new CardStockManager(businessDbHelper, UserInfo);
                            // Status goes back to 0 here where AddJieZhi sets it to 1; Orderno is
                            // set to 0 in both methods.
                            CardStockEntity.Status = 0;
                            CardStockEntity.Orderno = 0;
                            CardStockManager.Update(CardStockEntity);
                            businessDbHelper.CommitTransaction();
                            // statusCode is set to the text of StatusCode.OKAdd here as well, the
                            // same value AddJieZhi reports, and only after the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            // As in AddJieZhi, rollback is attempted only when the helper reports
                            // an open transaction, and the exception is rethrown without being
                            // logged.
                            if (businessDbHelper.InTransaction)
                                businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // The same last check as in AddJieZhi: a transaction still open on
                            // exit is rolled back and the retry message is returned through
                            // statusMessage.
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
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
            // The empty resultCode is returned on every successful call; callers read statusCode
            // to learn whether the unbinding committed.
            return resultCode;
        }
        #endregion
    }
}
