/*
 * Exposes WCF service operations that read, update, insert and mark deleted the rows handled by
 * LockerUseDetaiManager, on behalf of a calling user. Every public method follows one pattern: it
 * starts a debug timer and writes a text log line, then opens a helper on the user-center
 * database, which receives audit entries and exception logs. Inside that, it opens a second helper
 * on the business database, where the manager (or DbLogic, for paging) does the actual query or
 * write. Any exception is logged through the user-center helper and rethrown, and the business
 * helper is always closed before the user-center helper. The batch writes and the 04/05
 * SetProperty overloads run their business-database work in one transaction, committed after the
 * loop and rolled back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 镰子使用明细
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class LockerUseDetaiService : MarshalByRefObject, ILockerUseDetaiService, ILockerUseDetaiServiceAuto
    {
        /// <summary>
        /// Service label passed with every audit entry to BaseLogManager.Instance.Add and written
        /// into each text log line, so every record this class produces carries the same name.
        /// </summary>
        private String serviceName = "LockerUseDetai";
        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo when an instance is constructed,
        /// so a later change to BaseSystemInfo does not reach an instance that already exists. This
        /// one serves audit and exception logging; the next one serves the locker data itself.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        
        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件值</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is passed to EndDebug at the end of the method. Because
            // every exception is rethrown, EndDebug runs only when the method completes normally,
            // and a failed call leaves no timing record.
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The condition is logged as an in-list: fieldName "Code" with values {"1","2"}
            // appears as "Code in (1,2)". A null values array makes String.Join throw
            // ArgumentNullException, and a null userInfo fails on RealName, both before any
            // database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");

            DataTable dt = new DataTable(LockerUseDetaiEntity.TableName);
            // The user-center helper is opened first and closed last. It writes the audit entry
            // and logs exceptions from both levels, so it has to stay open for the whole time the
            // business helper is working.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                // This outer try covers the user-center Open, the audit write and the whole nested
                // block. Its finally closes dbHelper even when the inner block rethrows.
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // For read operations the audit entry is written before the business query
                    // runs. A query that fails afterwards therefore still leaves this entry, next
                    // to the exception log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The second helper is built from the business database type and holds the
                    // locker data. It is nested inside the first so that its Close runs before the
                    // user-center helper is closed.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        // The inner try covers only business-database work. Its catch still logs
                        // through the outer dbHelper, because exceptions are recorded in the
                        // user-center database.
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The manager is bound to the open business helper and to the caller,
                            // so every query it issues in this method goes over this connection.
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Rows are always ordered by LockerUseDetaiEntity.FieldSortCode,
                            // because this overload takes no sort argument from the caller.
                            dt = manager.GetDataTable(fieldName, values, LockerUseDetaiEntity.FieldSortCode);
                            // The table name is set again after the call, so callers always
                            // receive a table named LockerUseDetaiEntity.TableName, whatever name
                            // the manager gave it.
                            dt.TableName = LockerUseDetaiEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged through the user-center helper, not the
                            // business helper, and then rethrown. The outer catch below receives
                            // the same exception and calls LogException again before the exception
                            // leaves the method.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs whether the query succeeded or failed, and it runs before
                            // the outer catch sees any exception.
                            businessDbHelper.Close();
                    	}
                    }
                }
                catch (Exception ex)
                {
                    // Reached when the user-center Open or the audit write fails, and also by
                    // every exception rethrown from the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            // Reached only on the success path; a thrown exception skips this timing record.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">条件(不带where关键字)</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // selectField, whereSql and sort are written to the text log exactly as passed, before
            // the default sort below is applied, so a null sort shows as empty text here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to FieldSortCode. A caller's value such as "id desc"
            // is passed through unchanged.
            if (String.IsNullOrEmpty(sort))
            {
                sort = LockerUseDetaiEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(LockerUseDetaiEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // whereSql is a condition without the WHERE keyword. It goes to the
                            // manager together with selectField and the resolved sort, and a null
                            // selectField is passed on as null.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = LockerUseDetaiEntity.TableName;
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">返回列</param>
        /// <param name="sort">排序格式：id desc</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString renders the parameter list only for the text log. The
            // list itself reaches the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as in GetDataTable02: a null or empty sort becomes FieldSortCode before
            // the query.
            if (String.IsNullOrEmpty(sort))
            {
                sort = LockerUseDetaiEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(LockerUseDetaiEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // The field-value pairs form the condition. The arguments are passed
                            // in the same order as in the 02 overload: selectField, then the
                            // condition, then sort.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = LockerUseDetaiEntity.TableName;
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 分页取数据表01
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="recordCount">返回：记录总数</param>
        /// <param name="sort">排序格式：id desc</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">条件：(不带关键字Where)</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Of the paging arguments only pageIndex appears in the text line; pageSize and group
            // are not logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dataTable = new DataTable(LockerUseDetaiEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Paging does not use LockerUseDetaiManager. It calls
                            // DbLogic.GetDataTableByPage directly, with the table name and FieldId
                            // as the key column. sort is passed as received, without the
                            // FieldSortCode fallback of the 02 and 03 overloads. recordCount is
                            // assigned by this call, and on an exception no out value reaches the
                            // caller.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, LockerUseDetaiEntity.TableName, LockerUseDetaiEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = LockerUseDetaiEntity.TableName;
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }
        #endregion

        #region public LockerUseDetaiEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="id">主键</param>
        /// <returns>LockerUseDetaiEntity</returns>
        public LockerUseDetaiEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Starts as null. On the success path it holds whatever manager.GetEntity returns for
            // id.
            LockerUseDetaiEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Looks the row up by primary key over the business connection.
                            entity = manager.GetEntity(id);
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
            
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }
        #endregion

        #region public LockerUseDetaiEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取实体01-ByCode
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="code">编号</param>
        /// <returns>LockerUseDetaiEntity</returns>
        public LockerUseDetaiEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            LockerUseDetaiEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit label for this method is 按编号取实体, while the text log names it
                    // GetEntityByCode, so the two logs must be searched under different names.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Same as GetEntity, except that the row is looked up by the code
                            // column instead of the key.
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取Id-ByCode
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Not initialized. The compiler accepts this because every path that reaches the
            // return passes through the assignment in the inner try, and every other path ends in
            // a throw.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Reads the FieldId column of the row whose FieldCode equals code,
                            // returned as a string by the manager's single-pair GetProperty.
                            result = manager.GetProperty(new KeyValuePair<string, object>(LockerUseDetaiEntity.FieldCode, code), LockerUseDetaiEntity.FieldId);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        
        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取名称-ByCode
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Same lookup as in GetIdByCode, with FieldName as the column read
                            // instead of FieldId.
                            result = manager.GetProperty(new KeyValuePair<string, object>(LockerUseDetaiEntity.FieldCode, code), LockerUseDetaiEntity.FieldName);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string id)
        /// <summary>
        /// Returns the FieldName value of the row whose FieldId equals Id. It uses the same
        /// two-connection pattern as GetNameByCode and writes its audit entry before the lookup.
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string result ;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            result = manager.GetProperty(new KeyValuePair<string, object>(LockerUseDetaiEntity.FieldId, Id), LockerUseDetaiEntity.FieldName);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">数据列</param>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // The condition is always FieldId = id, and targetField is forwarded
                            // unchanged as the column to read, so any column name the caller
                            // passes is used.
                            result = manager.GetProperty(new KeyValuePair<string, object>(LockerUseDetaiEntity.FieldId, id), targetField);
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
            
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="parameter">条件字段、值</param>
        /// <param name="targetField">数据列</param>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() is called for the text log, so a pair with a null Value
            // throws NullReferenceException here, before either database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // The single pair is forwarded unchanged as the condition, together
                            // with the requested column.
                            result = manager.GetProperty(parameter, targetField);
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
            
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="parameters">条件字段、值</param>
        /// <param name="targetField">数据列</param>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // The whole list of pairs is forwarded as the condition, and only
                            // targetField selects the column returned.
                            result = manager.GetProperty(parameters, targetField);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// Sets the columns in parameters on the row with key id and returns the manager's result.
        /// Unlike the read methods, it writes the audit entry only after the change, so that the
        /// entry can carry the update log.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Starts at zero and is replaced by the value manager.SetProperty returns.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // No audit entry is written here. The user-center helper is opened early
                    // because it must be available for the audit entry after the update and for
                    // exception logging.
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // The update log is built before SetProperty runs, while the row still
                            // holds its old values. Moving this call after the update would
                            // describe the row as it is after the change.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // Written after the update, so a failed update leaves only the
                            // exception log and no audit entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="whereParameter">条件字段、值</param>
        /// <param name="parameters">更新属性</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // ParametersToString is used twice: once for the single where pair and once for the
            // list of updates.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);

                            // The where pair is first resolved to one key, through GetProperty
                            // with FieldId as the target, and the update then runs by that key.
                            // Only that single id is updated; the 03 overload, by contrast,
                            // updates every id that GetProperties returns.
                            string id = manager.GetProperty(whereParameter, LockerUseDetaiEntity.FieldId);
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="whereParameters">条件字段、值</param>
        /// <param name="parameters">更新属性</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);

                            // Collects the FieldId value of the rows matching whereParameters. If
                            // the manager returns an empty array, the loop does not run and the
                            // method returns 0.
                            string[] ids = manager.GetProperties(whereParameters, LockerUseDetaiEntity.FieldId);
                            // Each id is updated separately. Unlike the 04 and 05 overloads, this
                            // one opens no transaction around the loop.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // The per-id counts are summed: three ids that each report 1 give
                                // a result of 3.
                                result += manager.SetProperty(id, parameters);
                                // One audit entry is written per id, each carrying the update log
                                // built for that id.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件字段值</param>
        /// <param name="parameter">更新属性</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // values is joined for the text log, so a null values array throws
            // ArgumentNullException from String.Join before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection); 
                            // The transaction is begun before the manager is created, so both the
                            // id lookup and every update in the loop run inside it. Audit entries
                            // go through the user-center helper and are outside this transaction.
                            businessDbHelper.BeginTransaction();
                            
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Resolves the key of each row matched by the column name and the
                            // values array. These keys then drive the per-id updates.
                            string[] ids = manager.GetProperties(name, values, LockerUseDetaiEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This overload passes one pair to GetUpdateLog and SetProperty;
                                // the 05 overload passes a list of pairs.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit comes only after every id has been updated. An exception
                            // anywhere in the lookup or the loop goes to the catch, where
                            // RollbackTransaction undoes the business-database changes made so
                            // far.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is logged. Audit entries already
                            // written for earlier ids are in the user-center database and are not
                            // undone by this rollback.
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件字段值</param>
        /// <param name="parameters">更新属性</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection); 
                            businessDbHelper.BeginTransaction();
                            
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // When name is "id" in any letter case ("Id", "ID"), the values are
                            // used directly as keys and no lookup query runs. Any other column
                            // name is resolved to keys through GetProperties. A null name throws
                            // NullReferenceException on ToLower, inside the transaction, so it is
                            // rolled back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, LockerUseDetaiEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Summed across ids, as in the other multi-row overloads, and
                                // committed together below.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids,string updateField,string[] updateValues)
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值数组</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids,string updateField,string[] updateValues)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Both arrays are joined for the text log, so a null ids or updateValues array throws
            // here, before the length check below is reached.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + 
                "），对应更新（列" + updateField + "的值 " + String.Join(",",updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // A start entry is written to the audit log before any update, in addition to
                    // the one entry per id written inside the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // be equal. A mismatch throws before the transaction is begun and
                            // before any row is changed.
                            if (ids.Length != updateValues.Length)
                            {
                                // Logged here and then thrown inside the inner try. It therefore
                                // also passes through the inner catch, including its
                                // RollbackTransaction call, and through the outer catch.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            businessDbHelper.BeginTransaction();
                           
                            // i walks updateValues in step with the foreach over ids: ids
                            // {"a","b"} with updateValues {"x","y"} sets updateField to "x" on a
                            // and to "y" on b.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // A new single pair is built for each id, from updateField and the
                                // value at the same position. The same pair is used for the update
                                // log and for the update.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 按编号批量设置属性
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值数组</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) +
                "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // No start entry is written to the audit log here; one entry per code is
                    // written inside the loop.
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);

                            // One transaction covers every code. There is no length check as in
                            // SetBatchProperties: if updateValues is shorter than codes,
                            // updateValues[i] throws IndexOutOfRangeException, the catch rolls
                            // back, and none of this call's business-database changes are
                            // committed.
                            businessDbHelper.BeginTransaction();

                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by the code column directly, through the manager's
                                // condition-based SetProperty, without first resolving ids and
                                // without building an update log. The counts it returns are
                                // summed.
                                result += manager.SetProperty(new KeyValuePair<string, object>(LockerUseDetaiEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit entry records the code, the column and the new value,
                                // because no update log is built on this path.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取属性数组01
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件列值数组</param>
        /// <param name="targetField">数据列</param>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The text log shows the condition as fieldName in (values) and names the target
            // column. A null values array throws in String.Join before any database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Returns the targetField values of the rows matched by fieldName and
                            // values, as an array exactly as the manager produces it.
                            result = manager.GetProperties(fieldName, values, targetField);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取属性数组02
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="whereParameters">条件列</param>
        /// <param name="targetField">数据列</param>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // The condition list is forwarded unchanged; the caller chooses only
                            // the column whose values are returned.
                            result = manager.GetProperties(whereParameters, targetField);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, LockerUseDetaiEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增01
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="entity">镰子使用明细实体</param>
        /// <param name="statusCode">Web Service方法返回的错误代码</param>
        /// <param name="statusMessage">Web Service方法返回的错误消息</param>
        public string Add(BaseUserInfo userInfo, LockerUseDetaiEntity entity, out string statusCode, out string statusMessage)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

            // result and statusCode start as empty strings. statusMessage has no initial value and
            // is assigned only on success, which the compiler allows because the failure path
            // always ends in a throw.
            string result = String.Empty;
            statusCode = String.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // AddEntity returns the new row's key as a string. That key is both
                            // the method's return value and part of the audit text.
                            result = manager.AddEntity(entity);
                            // The status is always OKAdd once AddEntity returns. Failures never
                            // produce a different status code; they leave the method as
                            // exceptions.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text for that status code is looked up through the
                            // manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written only after the insert, so that the entry can include the new
                            // key.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;                            
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, LockerUseDetaiEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新01
        /// </summary>
        /// <param name="userInfo">操作者信息</param> 
        /// <param name="entity">镰子使用明细实体</param>
        /// <param name="statusCode">Web Service方法返回的错误代码</param>
        /// <param name="statusMessage">Web Service方法返回的错误消息</param>
        public int Update(BaseUserInfo userInfo, LockerUseDetaiEntity entity, out string statusCode, out string statusMessage)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");

            int result = 0;
            statusCode = String.Empty;
            // Declared outside the try so that the value built before the update is still
            // available for the audit entry written after it.
            string updateLog = String.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Built before UpdateEntity writes the entity, while the stored row
                            // still holds its previous values.
                            updateLog = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written after a successful update, with entity.Id and the update log
                            // built earlier. The manager's return value is passed back to the
                            // caller unchanged.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 删除实体记录01-ById
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="id">主键</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // For deletes by key, the audit entry comes before the business call, so the
                    // request is recorded even if the delete then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Calls the manager's SetDeleted with id and false. Its return value
                            // becomes the method's result.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 删除实体记录02-ByCondition
        /// </summary>
        /// <param name="parameter">条件字段、值</param>
        /// <param name="userInfo">操作者信息</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            // parameter.Value.ToString() is called both here and in the audit text, so a null
            // Value throws NullReferenceException before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // This manager overload takes only the pair, with no second flag
                            // argument as in the key-based and list-based calls.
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 删除实体记录03-ByCondition
        /// </summary>
        /// <param name="parameters">条件字段、值</param>
        /// <param name="userInfo">操作者信息</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // ParametersToString renders the condition list for both the text log and the
                    // audit entry, and both are written before the business call.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Calls the list-based SetDeleted with false as the second argument,
                            // the same flag the key-based overloads pass.
                            result = manager.SetDeleted(parameters, false);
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号删除实体记录-ByCode
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="code">编号</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Unlike SetDeleted01, no audit entry is written at this point. It is written
                    // after the call, so a failed delete by code leaves only the exception log.
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Builds a FieldCode = code pair and reuses the single-pair SetDeleted
                            // overload of the manager.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(LockerUseDetaiEntity.FieldCode, code));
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, LockerUseDetaiEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">Web Service方法返回的错误代码</param>
        /// <param name="statusMessage">Web Service方法返回的错误消息</param>
        public string BatchAdd(BaseUserInfo userInfo, LockerUseDetaiEntity[] entities, out string statusCode, out string statusMessage)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

            // At the end this holds only the key of the last inserted entity, because each pass of
            // the loop overwrites it. An empty entities array returns String.Empty with status
            // OKAdd.
            string result = String.Empty;
            statusCode = String.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // One transaction spans every insert. If any AddEntity call throws,
                            // RollbackTransaction in the catch undoes the inserts already made in
                            // the business database.
                            businessDbHelper.BeginTransaction();
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            foreach (LockerUseDetaiEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // Each insert gets its own audit entry with its key. These entries
                                // are written through the user-center helper, outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set before the commit, but the caller receives it only
                            // when the commit and the rest of the method succeed.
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, LockerUseDetaiEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">Web Service方法返回的错误代码</param>
        /// <param name="statusMessage">Web Service方法返回的错误消息</param>
        public int BatchUpdate(BaseUserInfo userInfo, LockerUseDetaiEntity[] entities, out string statusCode, out string statusMessage)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

            int result = 0;
            statusCode = String.Empty;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Entities are updated in array order, and their counts are summed:
                            // two entities that each report 1 give 2.
                            foreach (LockerUseDetaiEntity entity in entities)
                            {
                                // Built before the update, as in Update, so that each audit entry
                                // carries the log for that entity.
                                string updateLog = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit comes after all updates. A failure on any entity rolls
                            // back the business-database changes made for the entities before it.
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量删除-ById
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="ids">主键数组</param>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // ids is joined both for the text log and for the audit entry, so a null ids array
            // throws before any database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the transaction begins, so it is present
                    // even if the delete is rolled back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // All ids are passed in one SetDeleted call inside a transaction. The
                            // result is the value of that single call, not a sum over ids.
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

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 按编号批量删除
        /// </summary>
        /// <param name="userInfo">操作者信息</param>
        /// <param name="codes">编号数组</param>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            
            int result = 0;
            // Declared outside the using blocks, but it is filled and read only inside the inner
            // try.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            LockerUseDetaiManager manager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Codes are resolved to keys before the transaction begins, so the
                            // lookup is not part of it. The delete then uses the same key-based
                            // SetDeleted call as BatchSetDelete.
                            ids = manager.GetProperties(LockerUseDetaiEntity.FieldCode, codes, LockerUseDetaiEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Written after the commit, with the resolved ids rather than the
                            // codes, so this audit entry shows keys. A failed delete leaves no
                            // audit entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
