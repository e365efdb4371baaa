/*
 * Exposes member data as a service by wrapping MemberManager calls in a fixed sequence. Each
 * operation starts a debug timer and opens the user-center connection, which receives operation
 * and exception logs. It then opens the business connection, builds a MemberManager on it and does
 * its work. Finally blocks close both connections, and the timer is stopped at the end. An
 * exception is logged by the inner catch, then again by the outer catch, and then rethrown. Most
 * multi-row writes run in a business transaction, but log rows use the other connection and stay
 * outside it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    ///Member 接口实现
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class MemberService : MarshalByRefObject, IMemberService, IMemberServiceAuto
    {
        /// <summary>
        /// The connection string is read from BaseSystemInfo when the instance is created. This
        /// connection is opened only for log and exception records; no member data is read through
        /// it.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Every MemberManager in this class works on a helper opened with this string.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        /// <summary>
        /// Passed as the source name to every BaseLogManager entry written by this class.
        /// </summary>
        private string serviceName = "Member";

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">参数字段</param>
        /// <param name="values">参数字段的值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value StartDebug returns must be handed back to EndDebug at the end of the
            // method, where the elapsed time is taken from it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                    System.Reflection.MethodBase.GetCurrentMethod());
            // On success this table is replaced by the manager's result. On failure the method
            // throws, so this empty table is never returned.
            DataTable table = new DataTable(MemberEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The request is logged before the query, so it is recorded even when the
                    // query fails. string.Join on a null values array throws ArgumentNullException
                    // here, before the business database is opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                   "GetDataTable01，返回DT：*，条件：" + fieldName + " in (" + string.Join(",",values)+")", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // This overload always orders by the sort-code column; the caller
                            // cannot change the order.
                            table = manager.GetDataTable(fieldName, values, MemberEntity.FieldSortCode);
                            // The name is set again because the manager returns a different table
                            // object from the one created above.
                            table.TableName = MemberEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Exception records go through the user-center helper even when the
                            // business connection failed. The outer catch then records the same
                            // exception a second time.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether the query succeeded or not, before the using block
                            // disposes the helper.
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
            // Skipped when an exception escapes, because the throw leaves the method first.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return table;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">可选字段 如："EnCode, FullName"</param>
        /// <param name="whereSql">查询条件 如："del=false "</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {

            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            // A null or empty sort falls back to the sort-code column, so rows always come back in
            // a defined order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = MemberEntity.FieldSortCode;
            }
            DataTable table = new DataTable(MemberEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The sort is already defaulted at this point, so the log shows the order that
                    // is actually used. selectField and whereSql appear exactly as the caller
                    // passed them.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                    "GetDataTable02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort, System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // selectField and whereSql are forwarded unchanged; MemberManager
                            // decides how null values are treated.
                            table = manager.GetDataTable(selectField, whereSql, sort);
                            table.TableName = MemberEntity.TableName;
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return table;
        }

        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">字段</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {

            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            // Same fallback as the whereSql overload: an empty sort becomes the sort-code column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = MemberEntity.FieldSortCode;
            }
            DataTable table = new DataTable(MemberEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // ConvertUtil.ParametersToString turns the conditions into text only for the
                    // log; the list itself goes to the manager as it is.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                    "GetDataTable03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort, System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The manager takes selectField before the parameter list, the reverse
                            // of this method's own signature.
                            table = manager.GetDataTable(selectField, parameters, sort);
                            table.TableName = MemberEntity.TableName;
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return table;
        }

        #endregion
        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount,string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取数据表分页
        /// </summary> 
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">可选字段 如："EnCode, FullName" 可为空</param>
        /// <param name="whereSql">查询条件 如："del=false " 可为空</param>
        /// <param name="group">分组字段 如："EnCode" 可为空</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, 
            string sort,
            int pageIndex, 
            int pageSize,string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                    System.Reflection.MethodBase.GetCurrentMethod());
            DataTable table = new DataTable(MemberEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The log records the page index but not the page size.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                    "GetDataTableByPage01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort +"，页："+ pageIndex, System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging is done by DbLogic directly on the business helper rather
                            // than through MemberManager, with the Id column passed as the key.
                            // Unlike the GetDataTable overloads, sort gets no default here, so the
                            // caller must supply one. recordCount is assigned only by this call;
                            // failure paths rethrow, so the out parameter never reaches the caller
                            // unset.
                            table = DbLogic.GetDataTableByPage(businessDbHelper,out  recordCount, MemberEntity.TableName,
                            MemberEntity.FieldId,
                             sort,
                            pageIndex,
                            pageSize,
                            selectField,
                            whereSql,
                            group);
                            table.TableName = MemberEntity.TableName;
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return table;
        }
        #endregion

        #region public MemberEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        ///  获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">标识</param>
        /// <returns>实体</returns>
        public MemberEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            // This stays null only if MemberManager.GetEntity returns null; failures throw
            // instead.
            MemberEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, so a failed read still leaves an entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "GetEntity01，获取实体 Id：" + id,
                       System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manger = new MemberManager(businessDbHelper, userInfo);
                            // The id is passed through as a string; any conversion belongs to
                            // MemberManager.GetEntity.
                            entity = manger.GetEntity(id);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return entity;
        }
        #endregion

        #region public MemberEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        ///  获取实体 根据 Code
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">标识</param>
        /// <returns>实体</returns>
        public MemberEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            MemberEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The log records the code that was requested; the Id of the row is not known
                    // yet.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "GetEntityByCode，获取实体 Code：" + code,
                       System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // Looks the row up by its Code value instead of by Id.
                            entity = manager.GetEntityByCode(code);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 获取数据列 根据  Code
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        /// <returns>标识</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            // Left unassigned at declaration. Every path that reaches the return has set it,
            // because each failure path rethrows.
            string id;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                   "GetIdByCode，根据 Code：" + code + "，获取 Id", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // Reads the Id column of the row whose Code equals code. If several
                            // rows share a code, MemberManager.GetProperty decides which Id comes
                            // back.
                            id = manager.GetProperty(new KeyValuePair<string, object>(MemberEntity.FieldCode, code), MemberEntity.FieldId);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return id;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取数据列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">标识</param>
        /// <param name="targetField">列名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            // Starts as an empty string and is overwritten on success.
            string name = "";
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                   "GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField,
                       System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The id is wrapped in an Id-column condition; targetField names the
                            // column whose value is returned as text.
                            name = manager.GetProperty(new KeyValuePair<string, object>(MemberEntity.FieldId, id), targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return name;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取数据列 
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            string name = "";
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // parameter.Value.ToString() runs while the log text is built, so a null Value
                    // throws NullReferenceException before the business database is opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                    "GetProperty02，根据条件："+parameter.Key +"="+ parameter.Value.ToString()+"，获取数据列：" + targetField, System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The condition pair goes to the manager unchanged, so the column in
                            // parameter.Key decides which row is read.
                            name = manager.GetProperty(parameter, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return name;
        }
        #endregion
        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        ////获取数据列 
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            string name = "";
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The whole condition list is rendered into one log line before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                    "GetProperty03，根据条件："+ConvertUtil.ParametersToString(parameters)+ "，获取数据列：" + targetField, System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // All conditions in the list are handed to MemberManager together;
                            // only the targetField value of the result is returned.
                            name = manager.GetProperty(parameters, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return name;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新字段 
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">标识</param>
        /// <param name="parameters">列参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());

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
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The change text is produced before the update, while the row still
                            // holds its previous values.
                            string log = manager.GetUpdateLog(id, parameters);
                            count = manager.SetProperty(id, parameters);
                            // The log is written after the update, so nothing is logged when
                            // SetProperty throws. No transaction is open, so the change stays even
                            // if writing the log fails.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                       "SetProperty01，更新数据 (Id:" + id + ")：" + log, System.Reflection.MethodBase.GetCurrentMethod());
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return count;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新字段 
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">标识条件</param>
        /// <param name="parameters">列参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());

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
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The condition is first resolved to a single Id through GetProperty.
                            // The diff, the update and the log all use that one Id, even if
                            // several rows match the condition.
                            string id = manager.GetProperty(whereParameter, MemberEntity.FieldId);
                            string log = manager.GetUpdateLog(id, parameters);
                            count = manager.SetProperty(id, parameters);
                            // The entry names the resolved Id, not the original condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                                "SetProperty02，更新(Id:" + id+")："+ log, System.Reflection.MethodBase.GetCurrentMethod());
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return count;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新字段 
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="parameters">列参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());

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
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // All matching Ids are collected first, then handled one at a time.
                            // Each gets its own change text, update and log row.
                            string[] ids = manager.GetProperties(whereParameters, MemberEntity.FieldId);
                            foreach (var id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                // count adds up the row counts of each update; three Ids that each
                                // update one row give 3. No transaction is opened, so if a later
                                // Id fails, earlier rows keep their new values.
                                count += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                            "SetProperty03，更新(id:" + id + ")：" + log, System.Reflection.MethodBase.GetCurrentMethod());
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return count;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 更新字段
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值</param>
        /// <param name="parameter">列参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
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
                            // Started before the Id lookup, so every update below commits together
                            // or not at all. Log rows go through the user-center connection,
                            // outside this transaction, so a rollback does not remove entries
                            // already written for earlier Ids.
                            businessDbHelper.BeginTransaction();
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // Collects the Ids of rows whose name column equals any of values.
                            // Each Id is then updated with the single parameter.
                            string[] ids = manager.GetProperties(name, values, MemberEntity.FieldId);
                            foreach (var id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameter);
                                count += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                            "SetProperty04，更新(id:" + id + ")：" + log, System.Reflection.MethodBase.GetCurrentMethod());
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The business changes are rolled back before the exception is logged
                            // and rethrown.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return count;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新字段
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值</param>
        /// <param name="parameters">列参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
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
                            // The transaction covers both the Id resolution and every update in
                            // the loop.
                            businessDbHelper.BeginTransaction();
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            string[] ids =null;
                            // A name equal to "id" in any letter case skips the lookup and uses
                            // the values themselves as Ids. For example, {5, "7", null} becomes
                            // {"5", "7", null}. Any other name is resolved through GetProperties.
                            // A null name throws NullReferenceException from ToLower after the
                            // transaction has begun, and the catch rolls it back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, MemberEntity.FieldId);
                            else
                                ids =Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (var id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                          
                                // Each Id is updated with the whole parameter list, and the counts
                                // are summed.
                                count += manager.SetProperty( id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                            "SetProperty05，更新(id:" + id + ")："+log, System.Reflection.MethodBase.GetCurrentMethod());
                            }
                            // Commit is reached only after every Id has been updated and logged.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return count;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        ///SetBatchProperties
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">组 id</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">列对应更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                   System.Reflection.MethodBase.GetCurrentMethod());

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
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // Ids and values are paired by position, so the arrays must be the
                            // same length. For example, ids {"3","8"} with updateValues {"1","0"}
                            // give row 3 the value "1" and row 8 the value "0" in updateField. A
                            // mismatch is rejected before the transaction starts, so no row is
                            // touched.
                            if (ids.Length != updateValues.Length)
                            {
                                // Logged here, then rethrown, and then also recorded by both catch
                                // blocks on its way out.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            businessDbHelper.BeginTransaction();
                            int i = 0;
                            foreach (var id in ids)
                            {
                                string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The same index i picks the value for the current id, keeping the
                                // positional pairing.
                                count += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                i++;
                            }
                            // One summary row covers the whole batch, listing all ids and values.
                            // It is written before the commit and through the other connection, so
                            // it is not part of the transaction.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                             "SetBatchProperties，批量更新数据： 条件（ ids  in ("+string.Join(",",ids)+ "），对应更新（列"+updateField+"的值 "+ string.Join(",", updateValues)+"）", System.Reflection.MethodBase.GetCurrentMethod());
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return count;
        }
        #endregion
        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        ///根据Codes更新数据 SetBatchPropertiesByCode
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">Codes</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">列对应更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                  System.Reflection.MethodBase.GetCurrentMethod());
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
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // Unlike SetBatchProperties, there is no length check. updateValues[i]
                            // is read for each code, so a shorter updateValues throws
                            // IndexOutOfRangeException partway through, and the transaction is
                            // rolled back. Surplus values are ignored.
                            businessDbHelper.BeginTransaction();
                            int i = 0;
                            foreach (var code in codes)
                            {
                                // Each code is applied directly as a Code condition, without first
                                // resolving Ids and without building a change text.
                                count += manager.SetProperty(new KeyValuePair<string, object>(MemberEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                i++;
                            }
                            // The summary lists codes and values side by side and is written
                            // before the commit.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                                "SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）", System.Reflection.MethodBase.GetCurrentMethod());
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return count;
        }
        #endregion

        #region  public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// GetProperties
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件列对应值数组</param>
        /// <param name="targetField">参数列名</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                     System.Reflection.MethodBase.GetCurrentMethod());
            string[] names;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is logged as a field and its list of values before the lookup;
                    // as in GetDataTable, a null values array throws while this text is built.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                 "GetProperties01，根据条件："+fieldName+" in ("+ string.Join(",",values)+ ")，获取列数组：" + targetField, System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The array comes back from MemberManager unchanged and is not
                            // re-ordered here.
                            names = manager.GetProperties(fieldName, values, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return names;
        }

        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// GetProperties
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">参数列名</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                     System.Reflection.MethodBase.GetCurrentMethod());
            string[] names;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The log text is built from the rendered conditions, not from the list
                    // object.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                 "GetProperties02，条件："+ConvertUtil.ParametersToString(whereParameters)+"，获取列值数组：" + targetField, System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The target column's values are returned exactly as MemberManager
                            // produces them.
                            names = manager.GetProperties(whereParameters, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return names;
        }

        #endregion

        #region public string Add(BaseUserInfo userInfo, MemberEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>是否成功</returns>
        public string Add(BaseUserInfo userInfo, MemberEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());

            string result = string.Empty;
            // Out parameters must be assigned, so statusCode starts empty and is replaced with
            // OKAdd on success. statusMessage is assigned only in the try, which the compiler
            // accepts because every catch path rethrows.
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
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The returned key is used both as the method's result and in the log
                            // entry.
                            result = manager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text is looked up by MemberManager from the status code.
                            statusMessage =manager.GetStateMessage( statusCode);
                            // Logged after the insert so the entry can include the new key;
                            // nothing is logged if the insert throws.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "Add，新增实体(Id:" + result+")",
                         System.Reflection.MethodBase.GetCurrentMethod());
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return result;
        }
        #endregion
        #region public int Update(BaseUserInfo userInfo, MemberEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, MemberEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // Declared outside the inner using so the log call after the business connection
                // closes can still read it.
                string strLog = ""; 
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                             // The change text is built before UpdateEntity, while the stored row
                             // still has its old values.
                             strLog = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            // Update reports StatusCode.OK, whereas Add reports OKAdd.
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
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
                        // Runs after the business helper has been closed in its finally block, and
                        // only when no exception was thrown, so a failed update leaves no update
                        // entry.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "Update，更新日志(Id:" + entity.Id.ToString() + ")：" + strLog,
                   System.Reflection.MethodBase.GetCurrentMethod());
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return result;
        }
        #endregion
        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 按删除标识删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">标识</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The request is logged before the change, so an entry exists even when
                    // marking fails. SetDeletedByCode, by contrast, logs afterwards.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "SetDeleted01，设置删除标志(Id:" + id+")",
                     System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The string id goes straight to MemberManager.SetDeleted along with
                            // false; no lookup is done here.
                            result = manager.SetDeleted(id, false);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 按删除标识删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition value is turned into text with ToString, so a null Value
                    // throws before the business database is opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "SetDeleted02，设置删除标志，条件：" + parameter.Key + "=" + parameter.Value.ToString(),
                     System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // Uses the single-argument SetDeleted overload, unlike the id and list
                            // variants, which also pass false.
                            result = manager.SetDeleted(parameter);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return result;
        }
        #endregion
        #region public int SetDeleted(BaseUserInfo userInfo,List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按删除标识删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
               System.Reflection.MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The conditions are rendered with ConvertUtil.ParametersToString and logged
                    // before any change is made.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "SetDeleted03，设置删除标志：" +
                        ConvertUtil.ParametersToString( parameters),
                     System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The whole list is handed to MemberManager in one call; no
                            // transaction is opened here.
                            result = manager.SetDeleted(parameters,false);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return result;
        }
        #endregion
        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        ///  按删除标识删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            int result = 0;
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
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The code is first resolved to one Id, and both the deletion and the
                            // log entry use that Id.
                            string id = manager.GetIdByCode(code);
                            result = manager.SetDeleted(id, false);
                            // Logged after the change, so a failure to resolve or mark the row
                            // leaves no entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "SetDeletedByCode，设置删除标志(Id:" + id+")",
                     System.Reflection.MethodBase.GetCurrentMethod());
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return result;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, MemberEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>是否成功</returns>
        public string BatchAdd(BaseUserInfo userInfo, MemberEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            string result = string.Empty;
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
                            // All inserts share this transaction, so a failure on any entity
                            // discards the earlier inserts as well.
                            businessDbHelper.BeginTransaction();
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            foreach (MemberEntity entity in entities)
                            {
                                // result is overwritten on every pass, so the method returns the
                                // key of the last entity. An empty array returns an empty string
                                // and still reports OKAdd.
                                result = manager.AddEntity(entity);
                                // Each insert gets its own log row through the user-center
                                // connection, outside the transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "BatchAdd，批量新增实体(Id:" + result + ")",
                           MethodBase.GetCurrentMethod());
                            }
                            // The status is set after the loop and before the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, MemberEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, MemberEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                    System.Reflection.MethodBase.GetCurrentMethod());
            int result = 0;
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
                            businessDbHelper.BeginTransaction();
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            foreach (MemberEntity entity in entities)
                            {
                                // The change text for each entity is built before that entity's
                                // update, while its row still holds the old values.
                                string strLog = manager.GetUpdateLog(entity);
                                // Row counts are summed; two entities that each match one row give
                                // 2.
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "BatchUpdate，批量更新实体(Id:" + entity.Id+")："+ strLog,
                              MethodBase.GetCurrentMethod());
                            }
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Committed only after every entity has been updated and logged.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return result;
        }
        #endregion
        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 按删除标识批量删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">组 id</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
                System.Reflection.MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The full id list is logged before anything changes; a null ids array makes
                    // string.Join throw here.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,
                         "BatchSetDelete，批量设置删除标志 ids：" +string.Join(",",ids),
                         System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The transaction wraps a single SetDeleted call that receives the
                            // whole id array.
                            businessDbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        ///  按删除标识批量删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">组 codes</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,
               System.Reflection.MethodBase.GetCurrentMethod());
            int result = 0;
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
                            MemberManager manager = new MemberManager(businessDbHelper, userInfo);
                            // The Ids are resolved from the codes before the transaction begins,
                            // so this lookup is not part of it.
                            string[] ids = manager.GetProperties(MemberEntity.FieldCode, codes, MemberEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Logged after the commit and names the resolved Ids rather than the
                            // codes; if no code matched, the list in the entry is empty.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "BatchDeleteByCodes，批量设置删除标志 Ids：" + string.Join(",", ids),
                           System.Reflection.MethodBase.GetCurrentMethod());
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(),
              debugStartTime);
            return result;
        }
        #endregion

    }
}
