/*
 * Serves the tUpMoney records as WCF operations, and every method runs the same frame. It starts a
 * debug timer and writes a text log line. It then opens the user-centre connection, and inside it
 * the business connection. It does its work against the business database through tUpMoneyManager
 * or DbLogic, and writes audit and exception records through the user-centre connection. Each call
 * creates, opens and closes its own pair of helpers and its own manager, so calls share only the
 * service label and the two connection strings. The Batch and SetBatch methods and two SetProperty
 * overloads run their business writes in a transaction.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.ServiceModel;

    /// <summary>
    /// 充值服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class tUpMoneyService : MarshalByRefObject, ItUpMoneyService, ItUpMoneyServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager audit entry and placed in most
        /// of the text log lines, so audit rows from this service can be told apart from those of
        /// other services.
        /// </summary>
        private string serviceName = "tUpMoney";

        /// <summary>
        /// Copied from BaseSystemInfo when the instance is constructed, so a later change to that
        /// setting reaches only instances created afterwards. Each method opens this connection
        /// first. All audit entries and exception records are written through it, never through the
        /// business connection.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Business database connection string, copied the same way at construction. The nested
        /// helper opens it, and all record reads and writes run there. The transactions begun in
        /// this class therefore cover only this database, not the audit rows written on the
        /// user-centre connection.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 取数据表
        
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">数据列名</param>
        /// <param name="values">数据值列表</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug receives the current method and returns an int, which is kept only to
            // hand back to EndDebug. EndDebug sits after the using blocks, so it runs only when
            // the method finishes without an exception.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo.RealName needs a non-null userInfo, and string.Join needs a non-null values
            // array, so either null throws here before any connection opens. Example: fieldName
            // "Code" with values {"A1","B2"} logs the condition as "Code in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable result = new DataTable(tUpMoneyEntity.TableName);

            // The user-centre helper is created first and wraps the business helper, because the
            // audit entry and the exception records in both catch blocks are written through it.
            // It must still be open when the inner block fails, so its finally runs last.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For reads, the audit entry is written before the query runs, so an attempt
                    // is recorded even when the query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is built from the business database type, which can
                    // differ from the user-centre type, so each connection gets a helper for its
                    // own provider.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The manager is created only after Open succeeds, bound to this
                            // helper and the caller's user, and lives only for this one call.
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The filter is fieldName against the values list. The order is always
                            // the entity's sort-code column, because this overload takes no sort
                            // argument.
                            result = thisManager.GetDataTable(fieldName, values, tUpMoneyEntity.FieldSortCode);
                            // WCF cannot serialize a DataTable that has no table name. The entity
                            // table name is therefore set on whatever table the manager returned,
                            // rather than relying on it to carry one.
                            result.TableName = tUpMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The inner catch records a failure of the business work through the
                            // user-centre helper, which is still open, and then rethrows. The
                            // outer catch then records it again through the same helper on its way
                            // out.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // This finally closes the business connection on success and on
                            // failure, before the outer finally closes the user-centre connection,
                            // so the two are always released in reverse order of opening.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Besides exceptions rethrown from the inner block, this catch handles
                    // failures to open the user-centre connection or to write the audit entry. At
                    // that point the business helper has not been created yet.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">列，多个用逗号隔开</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same frame as the first overload. Here the caller supplies the column list, a raw
            // WHERE fragment and the sort text, and all three are sent to the manager as text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null selectField, whereSql or sort concatenates as empty text, so this log line
            // fails only on a null userInfo.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column, so "" gives the
            // same order as the first overload. Any non-empty sort is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tUpMoneyEntity.FieldSortCode;
            }
            DataTable result = new DataTable(tUpMoneyEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // selectField and whereSql go to the manager exactly as received, null
                            // included. Of the three arguments, only sort has been given a
                            // default.
                            result = thisManager.GetDataTable(selectField, whereSql, sort);
                            // The table name is set again for WCF serialization, as in the first
                            // overload.
                            result.TableName = tUpMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    // Closing here, after the inner using has already closed and disposed the
                    // business helper, keeps the user-centre connection open for any exception
                    // logging in the catch blocks above.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">列，多个用逗号隔开</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Variant that takes the filter as name/value pairs instead of SQL text. The frame,
            // the sort default and the table naming are the same as in the other GetDataTable
            // overloads.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the pairs into text for this log line only. The
            // query itself receives the list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the second overload: a null or empty sort becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tUpMoneyEntity.FieldSortCode;
            }
            DataTable result = new DataTable(tUpMoneyEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The manager takes selectField before parameters, the reverse of this
                            // method's own parameter order, so a change to either signature needs
                            // care with the argument positions.
                            result = thisManager.GetDataTable(selectField, parameters, sort);
                            // The table name is reapplied so that the returned table can be
                            // serialized over WCF.
                            result.TableName = tUpMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }

        /// <summary>
        /// 按分页参数取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页行数</param>
        /// <param name="selectField">列，多个用逗号隔开</param>
        /// <param name="whereSql">条件SQL</param>
        /// <param name="group">聚合条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging calls DbLogic directly instead of going through tUpMoneyManager. It therefore
            // passes the table name and the Id column itself, and it has no sort default: an empty
            // sort is forwarded as it is.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line records pageIndex but not pageSize or group, so two calls that differ
            // only in page size look alike in this log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable result = new DataTable(tUpMoneyEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the paged query, in line with the other read
                    // operations.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // recordCount is assigned only by this call. Every path that reaches
                            // the return passes through it, because both catch blocks rethrow. The
                            // Id column name goes along with the table name, and group is
                            // forwarded for aggregation.
                            result = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tUpMoneyEntity.TableName, tUpMoneyEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table name is set again on the paged table for WCF
                            // serialization.
                            result.TableName = tUpMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        #endregion
        
        #region 取得充值实体
        
        /// <summary>
        /// 取得充值实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        /// <returns>返回值</returns>
        public tUpMoneyEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one record by primary key and returns the entity exactly as the manager built
            // it. Whether a row was found is not checked here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            tUpMoneyEntity result = null;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry for the lookup is written before the business connection is
                    // opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The id string is handed to the manager without any check or
                            // conversion here.
                            result = thisManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrowing after logging makes the failure reach the WCF caller as a fault.
                    // IncludeExceptionDetailInFaults on the class lets the fault carry the
                    // exception details.
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        
        #region 按编号取实体

        /// <summary>
        /// 根据编号取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回值</returns>
        public tUpMoneyEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same as GetEntity, but the record is found through its code column rather than its
            // primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);
            tUpMoneyEntity result = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The code is passed unchanged. Which record comes back when several
                            // rows share a code is left to the manager.
                            result = thisManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        
        #endregion
        
        #region 按编号取主键
        
        /// <summary>
        /// 根据数据列与对应值获取记录主键值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its primary key by asking the manager for the Id column of the
            // row whose Code column equals code. Example: code "C001" becomes the condition
            // (FieldCode, "C001") with FieldId as the column to return.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            // Starts as an empty string and is replaced by the manager's value when the lookup
            // returns.
            string result = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // A single key/value pair forms a one-condition lookup. The same
                            // GetProperty call, with other column names, also serves
                            // GetNameByCode, GetNameById and the id-based GetProperty.
                            result = thisManager.GetProperty(new KeyValuePair<string, object>(tUpMoneyEntity.FieldCode, code), tUpMoneyEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        
        #endregion
        
        #region 取名称
        

        /// <summary>
        /// ByCode取Name(Code属性有值才能用)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回值</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode with the Name column as the target, so the condition is
            // again Code equal to the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            string result = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // Returns the Name column of the row matched on Code. The result is
                            // the manager's string as it stands.
                            result = thisManager.GetProperty(new KeyValuePair<string, object>(tUpMoneyEntity.FieldCode, code), tUpMoneyEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        

        /// <summary>
        /// 根据主键ById取Name
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">主键值</param>
        /// <returns>返回值</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads the Name column of the record whose Id equals the Id argument. The argument is
            // capitalised here, unlike the id parameters of the other methods.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            string result = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The condition is built on FieldId, so this is the primary-key form
                            // of the name lookup.
                            result = thisManager.GetProperty(new KeyValuePair<string, object>(tUpMoneyEntity.FieldId, Id), tUpMoneyEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        #endregion
        
        #region 取属性
        
        /// <summary>
        /// 根据主键取目标属性字段值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        /// <param name="targetField">要返回字段</param>
        /// <returns>返回值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Returns any column of one record, chosen by the caller through targetField, looked
            // up by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // targetField is forwarded as given, so the caller decides which
                            // column is read.
                            result = thisManager.GetProperty(new KeyValuePair<string, object>(tUpMoneyEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        

        /// <summary>
        /// 根据条件取目标属性字段值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">要返回字段</param>
        /// <returns>返回单条数据</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Single-condition form of GetProperty: the caller supplies both the column to match
            // and the value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called without a null check, so a pair with a null
            // value throws NullReferenceException here, before any connection opens. KeyValuePair
            // is a struct, so the pair itself is never null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The condition pair reaches the manager unchanged. SetProperty02
                            // relies on this same call to find the Id it updates.
                            result = thisManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        

        /// <summary>
        /// 根据条件取目标属性字段值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">要返回字段</param>
        /// <returns>返回值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // List form: every pair in parameters becomes part of the condition, and one
            // targetField value is returned as a string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The list is turned into text only for logging. The manager receives the list object
            // itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result = string.Empty;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // A single string comes back even though the conditions could describe
                            // several rows.
                            result = thisManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        #endregion

        #region 设置属性

        /// <summary>
        /// 根据主键Id，设置目标属性字段值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        /// <param name="parameters">更新列值</param>
        /// <returns>返回值</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns given in parameters on the record with this id, as a single
            // manager call without a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Write operations add their audit entry after the update instead of before
                    // it, so an entry exists only for updates that did not throw, and it can
                    // include the change text.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The change text is built before SetProperty runs, while the record
                            // still holds its old values, and is then carried into the audit
                            // entry. The order of these two calls therefore matters.
                            string log = thisManager.GetUpdateLog(id,parameters);
                            // The count returned by the manager is passed back to the caller
                            // unchanged.
                            result = thisManager.SetProperty(id, parameters);
                            // The audit entry combines the id with the change text built before
                            // the update.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(),"更新 (Id:"+id+")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        
        /// <summary>
        /// 根据列更新列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">列</param>
        /// <returns>返回值</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds one record through a single column condition, then updates it by Id, so the
            // update-by-id path and its change log are reused.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // GetProperty returns a single string, so only one Id is updated here,
                            // even when the condition could match several rows.
                            string id = thisManager.GetProperty(whereParameter, tUpMoneyEntity.FieldId);
                            // The change text is built for the resolved Id before the update, as
                            // in SetProperty01.
                            string log = thisManager.GetUpdateLog(id,parameters);
                            // The update goes through the Id, not through the original condition.
                            result = thisManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(),"更新(Id:"+id+")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        
        /// <summary>
        /// 根据条件更新列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">列</param>
        /// <returns>返回值</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Multi-record update by a list of conditions. It first collects all matching Ids,
            // then updates each one separately and writes one audit entry per Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The Id list is fixed before any update runs, so the loop works on
                            // the records that matched at this moment.
                            string[] ids = thisManager.GetProperties(whereParameters, tUpMoneyEntity.FieldId);
                            // This loop runs without a transaction, so each update stands on its
                            // own. Example: with three matching Ids and a failure on the third,
                            // the first two stay updated and keep their audit entries.
                            foreach (string id in ids)
                            {
                                string log = thisManager.GetUpdateLog(id,parameters);
                                // Counts are summed across Ids. Example: two Ids that each report
                                // one row give 2, and an empty Id list skips the loop and returns
                                // 0.
                                result += thisManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(),"更新(id:"+id+")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        
        /// <summary>
        /// 更新 列更新列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">名称</param>
        /// <param name="values">值</param>
        /// <param name="parameter">参数</param>
        /// <returns>返回值</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Writes one column, the pair in parameter, to every record whose name column holds
            // one of values. The Id lookup and all updates run inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array calls ToString on each element and shows null
            // elements as empty text. A null values array throws ArgumentNullException here,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // update run under the same transaction.
                            dbHelperBusiness.BeginTransaction();
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // Translates the values of the name column into record Ids. This is
                            // the object-array overload of the manager's GetProperties.
                            string[] ids = thisManager.GetProperties(name, values, tUpMoneyEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single-pair form of GetUpdateLog matches the single-pair
                                // SetProperty called next, and it runs before each update.
                                string log = thisManager.GetUpdateLog(id,parameter);
                                result += thisManager.SetProperty(id, parameter);
                                // Audit entries go through the user-centre connection as each
                                // update returns. They are not part of the business transaction,
                                // so a later rollback leaves them in place.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // The commit happens only after every Id has been updated, and result
                            // then holds the summed count.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every update made in this call, including those
                            // completed before the failing Id. The exception is then logged and
                            // rethrown.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        
        /// <summary>
        /// 更新 列更新列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">列，代码中写死</param>
        /// <param name="values">数据值列表</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>返回值</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the previous overload, but it sets several columns per record. It also skips
            // the lookup when the key column is named id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // result adds up the manager's counts over all resolved Ids, and it is returned only
            // after the commit.
            int result = 0;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The transaction is opened before the Ids are resolved, so both
                            // branches below run inside it.
                            dbHelperBusiness.BeginTransaction();
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            string[] ids= null;
                            // The name is lower-cased before comparing, so "Id" or "ID" makes
                            // values count as Ids directly and no lookup query runs. Any other
                            // name, such as "Code", is translated through GetProperties. In the
                            // direct case each element becomes its ToString text and a null
                            // element stays null. Example: values {5, "7"} give ids {"5","7"}. A
                            // null name throws at ToLower, inside the transaction, and takes the
                            // rollback path.
                            if("id"!=name.ToLower())
                                ids = thisManager.GetProperties(name, values, tUpMoneyEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each resolved Id gets its change text, its update and its own audit
                            // entry, in that order.
                            foreach (string id in ids)
                            {
                                string log = thisManager.GetUpdateLog(id,parameters);
                                result += thisManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit once all Ids are done. An exception in any iteration skips
                            // this line and rolls back instead.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // On failure, all updates made during this call are rolled back before
                            // the exception is logged.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">值列表</param>
        /// <param name="updateField">目标列</param>
        /// <param name="updateValues">要添加的列值</param>
        /// <returns>返回值</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids and updateValues by position: updateValues[i] is written to updateField on
            // the record whose Id is ids[i], all in one transaction. Example: ids {"10","11"},
            // updateField "Memo", values {"a","b"}: record 10 gets "a", record 11 gets "b", and
            // result is the sum of the two counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log line, so a null ids or updateValues array throws
            // here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start entry is written before any update, and each update then adds its
                    // own entry. A failed batch can therefore leave a start entry with fewer
                    // per-record entries after it.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The lengths are compared before the transaction begins, so a
                            // mismatch fails before anything is written to the business database.
                            // Example: three ids with two values are rejected here rather than
                            // failing at index 2 inside the loop.
                            if (ids.Length != updateValues.Length)
                            {
                                // This exception is logged here, and then again by the inner and
                                // outer catch blocks as it propagates.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }

                            // The transaction starts only after the length check has passed.
                            dbHelperBusiness.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. It advances
                            // at the end of each pass, after the audit entry.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each value is wrapped in one (updateField, value) pair, and that
                                // pair goes both to GetUpdateLog and to the update on the next
                                // line.
                                string log = thisManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += thisManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                i++;
                            }
                            // Commit only after every pair has been applied.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure inside the loop rolls back all updates from this call.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        
        /// <summary>
        /// SetBatchPropertiesByCode
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">列</param>
        /// <param name="updateValues">值列表</param>
        /// <returns>返回值</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Positional pairing as in SetBatchProperties, but records are matched on the Code
            // column. No start audit entry is written.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);

                            // All updates for the batch run inside this single transaction.
                            dbHelperBusiness.BeginTransaction();
                            // updateValues is read at each code's index, so it needs at least as
                            // many entries as codes. A shorter array throws
                            // IndexOutOfRangeException inside the try, and the rollback path
                            // undoes the updates already made. Extra values are never read.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Uses the manager's SetProperty that takes a condition pair and
                                // an update pair, so the match on Code happens inside the manager.
                                // No update log is built, and the audit text below is assembled
                                // from code, field and value instead.
                                result += thisManager.SetProperty(new KeyValuePair<string, object>(tUpMoneyEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit entry goes through the user-centre connection and
                                // stays even if the batch is later rolled back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Commit after every code has been processed. The summed count is
                            // returned after the connections close.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        #endregion
        
        #region 取数组
        

        /// <summary>
        /// 根据主键，查询目标列表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">数据列名</param>
        /// <param name="values">数据值列表</param>
        /// <param name="targetField">数据列变量</param>
        /// <returns>返回数组</returns> 
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of the records whose fieldName column matches one of
            // the given values, as a string array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup, in line with the other reads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The array is returned as the manager builds it. A similar lookup,
                            // with FieldId as the target, is how BatchSetDeleteByCodes turns codes
                            // into Ids.
                            result = thisManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        

        /// <summary>
        /// 根据条件，查询目标列表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">数据列变量</param>
        /// <returns>返回数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Condition-list form of GetProperties. SetProperty03 uses the same manager call to
            // collect Ids before it updates them.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result = null;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The whereParameters list and targetField go to the manager
                            // unchanged.
                            result = thisManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        #endregion
        
        #region 新增
        
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>返回值</returns>
        public string Add(BaseUserInfo userInfo, tUpMoneyEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the value AddEntity produces, together with a status
            // code and message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged. No entity field appears in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" +  "Add");
            string result = string.Empty;
            // statusCode starts empty and statusMessage is set only on success. Both out values
            // must be set before a normal return, and every failure leaves by exception instead.
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The return value of AddEntity is treated as the new record's Id, and
                            // it is also written into the audit entry.
                            result = thisManager.AddEntity(entity);
                            // The status is OKAdd whenever AddEntity returns normally. A failure
                            // never produces another status code here; it throws.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the status code into its message text.
                            statusMessage = thisManager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert, so it exists only for
                            // inserts that did not throw.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(),"新增，Id（"+result+")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        #endregion
        
        #region 更新
        
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>返回值</returns>
        public int Update(BaseUserInfo userInfo, tUpMoneyEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity as a single manager call without a transaction, and returns the
            // manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Update");
            int result = 0;
            statusCode = string.Empty;
            string logText = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The change text is built from the entity before UpdateEntity runs,
                            // while the stored record still holds its old values.
                            logText = thisManager.GetUpdateLog(entity);
                            result = thisManager.UpdateEntity(entity);
                            // OKUpdate is set however many rows UpdateEntity reports, so a result
                            // of 0 still comes back with OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = thisManager.GetStateMessage(statusCode);
                            // The audit entry joins the entity's Id with the change text built
                            // before the update.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        #endregion
        
        #region 设置删除状态

        /// <summary>
        /// 根据主键，置删除状态, 以供恢复
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <returns>返回值</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one record deleted by primary key, passing false as the manager's second
            // argument. There is no transaction, since only one call is made.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id+"）");
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For deletions by id or by condition, the audit entry is written before the
                    // call, so it records attempts, including ones that then fail.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The manager's count is returned to the caller as is.
                            result = thisManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>返回值</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Single-condition deletion: whatever column and value the pair names select the
            // records to mark.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs without a null check, so a null value throws
            // NullReferenceException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit text is built the same way, so the non-null value is needed here
                    // as well.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // This manager overload takes only the pair, without the false
                            // argument that the id and list forms pass.
                            result = thisManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        

        /// <summary>
        /// 根据条件, 删除多条记录
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件列表</param>
        /// <returns>返回值</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks deleted the records that match every pair in the list, through one manager
            // call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry records the conditions as text before the deletion runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // false is passed as the second argument, as in the id form.
                            result = thisManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        

        /// <summary>
        /// 根据编号, 删除多条记录
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回值</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Code-based form of the single-condition deletion. It builds the Code pair itself and
            // writes its audit entry only after the manager call returns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The Code pair goes to the same manager overload that SetDeleted02
                            // uses.
                            result = thisManager.SetDeleted(new KeyValuePair<string, object>(tUpMoneyEntity.FieldCode, code));
                            // The audit entry records only the code, not the number of records
                            // affected.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        #endregion

        #region 批量增加
        
        /// <summary>
        /// 批量增加
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>返回值</returns>
        public string BatchAdd(BaseUserInfo userInfo, tUpMoneyEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one business transaction, so either all inserts are
            // committed or none are.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" +"BatchAdd");
            // result holds the value of the last insert only. Example: three entities return the
            // third one's Id. An empty array skips the loop, commits, and returns an empty string
            // with OKAdd.
            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);

                            // 开始一个事务
                            dbHelperBusiness.BeginTransaction();
                            // The manager is created after BeginTransaction and bound to the
                            // helper whose transaction was just opened.
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            foreach (tUpMoneyEntity entity in entities)
                            {
                                // Each pass overwrites result, so earlier Ids are available only
                                // in their audit entries.
                                result = thisManager.AddEntity(entity);                            
                                // One audit entry per insert, written through the user-centre
                                // connection and not undone by a rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(),"Id（" + result + "）");
                            }
                            // The status is set before the commit. If the commit throws, the
                            // exception reaches the caller instead.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = thisManager.GetStateMessage(statusCode);
                            
                            // 批量处理，带事物提交。
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback removes every insert from this call, including those
                            // already logged.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        #endregion
        
        #region 批量更新
        
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>返回值</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tUpMoneyEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the summed row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" +"BatchUpdate");
            int result = 0;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);

                            // 开始一个事务
                            dbHelperBusiness.BeginTransaction();
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            foreach (tUpMoneyEntity entity in entities)
                            {
                                // The change text for each entity is built before its update,
                                // while its old values are still stored.
                                string logText = thisManager.GetUpdateLog(entity);
                                // Counts are added up. Example: three entities that each report
                                // one row give 3, and an empty array gives 0 with OKUpdate.
                                result += thisManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id+"，"+logText);
                            }
                            // As in Update, OKUpdate does not depend on the summed count.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = thisManager.GetStateMessage(statusCode);
                            
                            // 批量处理，带事物提交。
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // A failure on any entity rolls back all updates in this batch, while
                            // the audit entries already written stay.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        #endregion
        
        #region 批量置删除状态
        /// <summary>
        /// BatchSetDelete
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">主键列表</param>
        /// <returns>返回值</returns> 
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks a list of Ids deleted with one manager call inside a transaction, passing
            // false as the second argument.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join needs a non-null ids array, so null throws here before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry lists all Ids and is written before the business connection
                    // opens.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            dbHelperBusiness.BeginTransaction();
                            // The whole array goes to the manager in one call, and its count
                            // becomes the result.
                            result = thisManager.SetDeleted(ids, false);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // A failing manager call is rolled back before being logged and
                            // rethrown.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }

        /// <summary>
        /// BatchSetDeleteByCodes
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号列表</param>
        /// <returns>返回值</returns> 
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Translates codes into Ids through the Code column, then marks those Ids deleted as
            // BatchSetDelete does.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
            int result = 0;
            string[] ids = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tUpMoneyManager thisManager = new tUpMoneyManager(dbHelperBusiness, userInfo);
                            // The code-to-Id lookup runs before BeginTransaction, so it reads
                            // outside the transaction that covers the deletion.
                            ids = thisManager.GetProperties(tUpMoneyEntity.FieldCode, codes, tUpMoneyEntity.FieldId);
                            // The transaction covers only the deletion call.
                            dbHelperBusiness.BeginTransaction();
                            // The resolved Ids, not the codes, are handed to the manager with
                            // false as the second argument.
                            result = thisManager.SetDeleted(ids, false);
                            dbHelperBusiness.CommitTransaction();
                            // The audit entry is written after the commit and lists the resolved
                            // Ids rather than the codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rollback here covers failures of the lookup, the deletion, the
                            // commit or the audit entry. All of them pass through this catch.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return result;
        }
        #endregion
    }
}
