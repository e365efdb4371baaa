/*
 * Exposes create, read, update and soft-delete operations on one entity table as a service object.
 * Each data method follows the same shape. It starts a debug timer and writes a text log line. It
 * opens a user-center database helper and then a business database helper inside it. It does the
 * work through a tActivitySessionSeatAllManager bound to the business helper, or through DbLogic
 * for paging. Finally it closes both helpers and stops the timer. The user-center connection
 * carries audit entries and exception records, the business connection carries the data, and
 * several multi-record writes run inside a business-side transaction that rolls back on any
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
  
 /// <summary>
 /// The attribute makes WCF include exception details in the faults it returns to clients. Deriving
 /// from MarshalByRefObject lets an instance also be called by reference across application-domain
 /// boundaries. Both service interfaces are implemented by the same methods. The shown code assigns
 /// no instance field after construction, so each call opens and closes its own connections.
 /// </summary>
 [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    /// <summary>
    /// 用座位所有数据服务类
    /// </summary>
    public class tActivitySessionSeatAllService : MarshalByRefObject, ItActivitySessionSeatAllService, ItActivitySessionSeatAllServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// Service name written into each audit entry passed to BaseLogManager.Instance.Add and
        /// embedded in each text log line, so renaming it changes the label both kinds of record
        /// carry.
        /// </summary>
        private string serviceName = "tActivitySessionSeatAll";

        /// <summary>
        /// Captured once when the instance is constructed, because readonly field initializers run
        /// before the constructor body; a later change to BaseSystemInfo.UserCenterDbConnection
        /// does not reach an existing instance. Every method opens its audit and exception-log
        /// helper with this string.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database, captured the same way at construction;
        /// every manager and the paging query work against a helper opened with it.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 构造函数
        /// </summary>
        public tActivitySessionSeatAllService()
        {
        }
        #endregion

        #region 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">关键字段名</param>
        /// <param name="values">关键字段名值</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName column matches any entry of values, ordered by the
            // entity's sort-code field. The start value returned here is handed back to EndDebug
            // at the end, and that call is skipped when an exception leaves the method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo and values must be non-null: RealName is read here, and string.Join throws
            // ArgumentNullException on a null array, both before any database work. For fieldName
            // Code and values {"A1","B2"} the logged condition reads Code in (A1,B2).
            DotNet.Utilities.LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，方法：" + "获取数据表01"
                + "， 返回数据：*"
                + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")"
                );

            // This empty table is overwritten by the manager's result on the success path; on
            // failure the exception propagates, so callers never receive this initial instance.
            DataTable table = new DataTable(tActivitySessionSeatAllEntity.TableName);
            // The using block disposes the helper even when an exception propagates, after the
            // finally below has already called Close, so Close and Dispose both run on every exit.
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try covers opening the user-center connection, writing the audit entry
                // and the whole business block. An exception raised in the business block is
                // logged by the inner catch, rethrown, and then logged again by the catch here
                // before it leaves the method.
                try
                {
                    // Opened first because the audit entry below and the exception logging in both
                    // catches need this connection.
                    dbUserCenter.Open(UserCenterDbConnection);
                    // The audit entry for the read is written before the query runs, so it is
                    // recorded even when the query later fails.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // Nested inside the user-center block so that its catch can still log through
                    // the open user-center connection; it is created from BusinessDbType, which is
                    // configured separately from the user-center database type.
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit entry, so a failure to connect to the
                            // business database still leaves that entry and is reported through
                            // the inner catch.
                            dbBussiness.Open(BusinessDbConnection);
                            // The manager is bound to this helper and to the caller, created per
                            // call and dropped when the helper is disposed.
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // The sort-code field is passed as the fixed ordering; this overload
                            // offers callers no sort parameter.
                            table = manager.GetDataTable(fieldName,values,tActivitySessionSeatAllEntity.FieldSortCode);
                            // The name is reset after the query so that the returned table carries
                            // the entity table name whatever name the manager gave it; WCF cannot
                            // serialize a DataTable whose TableName is empty.
                            table.TableName = tActivitySessionSeatAllEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure through the user-center connection and rethrows, so
                            // the caller still receives the exception.
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every exit path, before the
                            // user-center connection closes in the outer finally.
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached for failures in opening the user-center connection, writing the
                    // audit entry or creating the business helper, and for anything rethrown by
                    // the inner catch.
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business connection, because the inner block logs
                    // through it until its own finally has run.
                    dbUserCenter.Close();
                }
            }
            // Reached only on success and pairs with the StartDebug call at the top of the method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Free-form variant. selectField, whereSql and sort are passed unchanged to the
            // manager, and each defaults to null, so a caller may supply only userInfo.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the entity sort-code field, so "" and null behave
            // the same; a non-empty sort from the caller is used as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionSeatAllEntity.FieldSortCode;
            }
            DataTable table = new DataTable(tActivitySessionSeatAllEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // The table name is forced back to the entity name after the manager
                            // returns, for the same serialization reason as the first overload.
                            table = manager.GetDataTable(selectField, whereSql,sort);
                            table.TableName = tActivitySessionSeatAllEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;

                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Conditions come as field/value pairs instead of a SQL string.
            // ConvertUtil.ParametersToString renders them only for the text log, and the list
            // itself goes to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same sort fallback as the whereSql overload: null or empty means the sort-code
            // field.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionSeatAllEntity.FieldSortCode;
            }
            DataTable table = new DataTable(tActivitySessionSeatAllEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // The manager takes selectField before parameters, the reverse of this
                            // method's own parameter order, so keep the arguments matched by
                            // position when editing.
                            table = manager.GetDataTable(selectField, parameters, sort);
                            table.TableName = tActivitySessionSeatAllEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table;
        }

        /// <summary>
        /// 获取数据表内容(分页)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">总条数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页行数</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the other reads, sort has no fallback here, and the query goes directly
            // through DbLogic.GetDataTableByPage with the entity table name and FieldId rather
            // than through the manager; recordCount comes back from that call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line records pageIndex but not pageSize or group.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // recordCount is assigned only by the DbLogic call; the compiler accepts the method
            // because every path that skips that call ends in a rethrow.
            DataTable table = new DataTable(tActivitySessionSeatAllEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            // FieldId is handed to the paging routine alongside sort, and
                            // pageIndex and pageSize are passed through unchanged, so DbLogic
                            // decides whether pages count from 0 or 1.
                            table = DbLogic.GetDataTableByPage(dbBussiness, out recordCount, tActivitySessionSeatAllEntity.TableName, tActivitySessionSeatAllEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            table.TableName = tActivitySessionSeatAllEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;

                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table;
        }

        #endregion

        #region 实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>
        public tActivitySessionSeatAllEntity GetEntity(BaseUserInfo userInfo,string id)
        {
            // Looks up one entity by primary key through the manager. Whatever the manager's
            // GetEntity produces, including null, is returned as is.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01" + "，获取实体 Id：" + id);

            // Declared outside the using blocks so the value survives their disposal and can be
            // returned after EndDebug.
            tActivitySessionSeatAllEntity entity = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region GetEntityByCode
        /// <summary>
        /// 重载取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        public tActivitySessionSeatAllEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, with the lookup keyed on the code column through the
            // manager's GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode" + "，获取实体 Code：" + code);

            tActivitySessionSeatAllEntity entity = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // The code is passed unchanged; this method does not check whether it
                            // is empty.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion
        #region GetIdByCode
        /// <summary>
        /// 按Code取Id
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Reads the Id column of the row whose code column equals code, through the manager's
            // single-condition GetProperty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode" + "，根据 Code：" + code + "，获取 Id");

            // Unassigned at declaration; returning it compiles because its only assignment is
            // inside the try and every failing path rethrows.
            string Id;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // The condition pair is (FieldCode, code) and the target column is
                            // FieldId; for code S01 the manager is asked for the Id where the
                            // FieldCode column equals S01.
                            Id = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionSeatAllEntity.FieldCode, code), tActivitySessionSeatAllEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return Id;
        }

        #endregion

        #region GetNameByCode
        /// <summary>
        /// 按Code取Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode with FieldName as the target column, returning the name
            // stored for the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode" + "，根据 Code：" + code + "，获取 Name");

            string name;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // Condition on FieldCode, target FieldName.
                            name = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionSeatAllEntity.FieldCode, code), tActivitySessionSeatAllEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        #endregion

        #region GetNameById
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Mirrors GetNameByCode with the condition keyed on FieldId instead of FieldCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById" + "，根据 Id：" + Id + "，获取 Name");

            string name;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // Condition on FieldId, target FieldName.
                            name = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionSeatAllEntity.FieldId, Id), tActivitySessionSeatAllEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

    
        #endregion

        #region 字段操作
        #region GetProperty
        /// <summary>
        /// 重载取字段值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">记录Id</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generic single-column read by Id: targetField names the column to return and is
            // passed unchanged to the manager, together with the (FieldId, id) condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            result = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionSeatAllEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 重载取字段值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string,object> parameter, string targetField)
        {
            // parameter.Value must be non-null: its ToString() is called while building the log
            // line, before the try, so a null value throws NullReferenceException without reaching
            // the database.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 重载取字段值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string targetField)
        {
            // Several condition pairs. ConvertUtil.ParametersToString renders them for the log and
            // the list goes to the manager as a whole.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty
        /// <summary>
        /// 重载设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">记录Id</param>
        /// <param name="parameters">目标字段和目标值</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string,object>> parameters)
        {
            // Updates the given columns of one record by Id. The audit entry is written only after
            // the update returns and carries the change description computed beforehand, so a
            // failed update leaves no audit entry from this method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // GetUpdateLog runs before SetProperty so that any current values it
                            // reads come from the row as it was before the write; moving it after
                            // the update would describe the row in its new state.
                            string updateLog = manager.GetUpdateLog(id, parameters);

                            // The manager's affected-record count is returned unchanged.
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 重载设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">目标字段和目标值</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string,object>> parameters)
        {
            // Resolves one record Id from a single condition and then updates that record. Only
            // the single Id that GetProperty returns is updated.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // The Id lookup, the change description and the update run as separate
                            // steps, with no transaction around them.
                            string recordId = manager.GetProperty(whereParameter, tActivitySessionSeatAllEntity.FieldId);
                            string updateLog = manager.GetUpdateLog(recordId, parameters);

                            result = manager.SetProperty(recordId, parameters);
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + recordId + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 重载设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">目标字段和目标值</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string,object>> parameters)
        {
            // Resolves every matching Id with GetProperties and updates each one, summing the
            // per-record counts; for two matching records each reporting 1, the result is 2. No
            // transaction is opened here, unlike the name/values overloads below.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // If GetProperties returns an empty array, the loop body never runs
                            // and the method returns 0 with no audit entries.
                            string[] recordIds = manager.GetProperties(whereParameters, tActivitySessionSeatAllEntity.FieldId);
                            foreach (string recordId in recordIds)
                            {
                                // Computed per record, before that record's update, as in the
                                // single-record overload.
                                string updateLog = manager.GetUpdateLog(recordId, parameters);
                                result += manager.SetProperty(recordId, parameters);

                                // One audit entry per updated record, each naming its Id.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + recordId + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 重载设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">条件</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">目标字段和目标值</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column on every record whose column name holds any of values, inside a
            // business transaction so the per-record updates commit together or are rolled back
            // together.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null, since String.Join runs on it before the try.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04" + "，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and all
                            // updates share it; CommitTransaction runs only after every record has
                            // been updated.
                            dbBussiness.BeginTransaction();
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // name is the column to match and values its allowed values; the Ids
                            // of the matching rows come back.
                            string[] recordIds = manager.GetProperties(name, values, tActivitySessionSeatAllEntity.FieldId);
                            foreach (string recordId in recordIds)
                            {
                                string updateLog = manager.GetUpdateLog(recordId, parameter);
                                // Single-pair SetProperty overload; the sum over all records is
                                // returned.
                                result += manager.SetProperty(recordId, parameter);

                                // Audit entries go through dbUserCenter, which is outside the
                                // business transaction, so a later rollback does not remove
                                // entries already written for earlier records.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + recordId + ")：" + updateLog);
                            }
                            dbBussiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes first so that none of this call's updates are
                            // committed, and the failure is then logged and rethrown.
                            dbBussiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 重载设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">条件</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">目标字段和目标值</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string,object>> parameters)
        {
            // Same transaction and loop as the single-pair overload, but sets several columns per
            // record and can skip the Id lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05" + "，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            dbBussiness.BeginTransaction();
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);

                            // When name means Id, each value becomes its ToString() text and null
                            // stays null, so values {5, "7"} give Ids "5" and "7".
                            // Array.ConvertAll keeps order and length, so a duplicated value
                            // updates its record twice and is counted twice.
                            string[] recordIds = null;
                            // name is compared with "id" after ToLower, so "Id" and "ID" take the
                            // direct path and any other name triggers a lookup. name must be
                            // non-null; a null throws here inside the transaction, which is then
                            // rolled back.
                            if (name.ToLower() != "id")
                                recordIds = manager.GetProperties( name, values, tActivitySessionSeatAllEntity.FieldId );
                            else
                                recordIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            foreach (string recordId in recordIds)
                            {
                                string updateLog = manager.GetUpdateLog(recordId, parameters);
                                result += manager.SetProperty(recordId, parameters);

                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + recordId + ")：" + updateLog);
                            }
                            dbBussiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbBussiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">批量更新数据 条件id</param>
        /// <param name="updateField">批量更新数据 对应目标字段</param>
        /// <param name="updateValues">批量更新数据 对应目标字段值</param>
        /// <returns>影响记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo,string[] ids,string updateField, string[] updateValues)
        {
            // Pairs ids[i] with updateValues[i] and writes that value to updateField on that
            // record, all in one transaction. For ids {"a","b"} and updateValues {"x","y"}, record
            // a gets x and record b gets y, and the result is the sum of both counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids and updateValues must be non-null, because both are joined into the log line
            // before any database work.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）" );

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // This start entry is written before validation and before the transaction, so
                    // it appears even when the call is rejected or rolled back.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);

                            // Mismatched lengths are rejected before the transaction begins and
                            // before any update, so no record is changed; the exception is logged
                            // here and then passes on through the catches.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                                throw ex;
                            }

                            // Placed after the length check, so a rejected call never begins a
                            // transaction.
                            dbBussiness.BeginTransaction();
                            // i indexes updateValues in step with the foreach over ids and must be
                            // advanced at the end of each pass to keep the pairs aligned.
                            int i = 0;
                            foreach (string recordId in ids)
                            {
                                // The same field/value pair is built twice, once for the change
                                // description and once for the update.
                                string updateLog = manager.GetUpdateLog(recordId, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(recordId, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(),"更新(id:"+recordId+")：" + updateLog);
                                i++;
                            }
                            // Commits only after every pair has been written; any failing pair
                            // sends control to the rollback below.
                            dbBussiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every pair written so far in this call.
                            dbBussiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;

                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号设置批量属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">批量更新数据 条件编号</param>
        /// <param name="updateField">批量更新数据 对应目标字段</param>
        /// <param name="updateValues">批量更新数据 对应目标字段值</param>
        /// <returns>影响记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Like SetBatchProperties but keyed by code: each codes[i] selects records through the
            // (FieldCode, code) condition and receives updateValues[i]. There is no length check,
            // so updateValues must have at least as many entries as codes. A shorter array throws
            // IndexOutOfRangeException inside the transaction, which rolls back every update made
            // so far.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);

                            // Begins after the manager is created and before the first update, so
                            // every code's update falls inside the transaction.
                            dbBussiness.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The condition-based SetProperty overload is used directly, so no
                                // Id is resolved and no change description is computed; the audit
                                // text is built from the code and the new value instead.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tActivitySessionSeatAllEntity.FieldCode, code), new KeyValuePair<string, object>(updateField,updateValues[i]));

                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),"更新：Code("+code+")，字段（"+updateField+"）："+updateValues[i]);
                                // Keeps updateValues aligned with the code being processed.
                                i++;
                            }
                            dbBussiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbBussiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;

                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region GetProperties
        /// <summary>
        /// 重载取列值数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">关键字段</param>
        /// <param name="values">关键字段值</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>目标字段数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of rows whose fieldName column is in values; values
            // must be non-null because it is joined for the log first.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01" + "，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);

            string[] result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // Audit entry written before the query, as with the other reads.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 重载取列值数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>目标字段数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string,object>> whereParameters, string targetField)
        {
            // Condition-list variant of GetProperties; the list goes to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;

                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 增删改
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, tActivitySessionSeatAllEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key that AddEntity produces. statusCode is set to
            // StatusCode.OKAdd only after the insert succeeds, and the manager looks up
            // statusMessage from that code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Starts as string.Empty but is always overwritten on the success path; on failure the
            // method throws, so this initial value is never returned.
            string result = string.Empty;
            // statusCode is preset while statusMessage is not; this compiles because statusMessage
            // is assigned on the only path that returns normally.
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            result = manager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Audit entry written after the insert and carrying the new Id, so a
                            // failed insert leaves none.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(),"新增，Id（"+result+")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;

                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新实体(整体更新)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响记录数</returns>
        public int Update(BaseUserInfo userInfo, tActivitySessionSeatAllEntity entity, out string statusCode, out string statusMessage)
        {
            // Writes the whole entity back, computing the change description before the write, and
            // reports StatusCode.OKUpdate with its message on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // Holds the change description, which is used only for the audit entry.
            string msg=string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // Computed before UpdateEntity so any stored values it reads are those
                            // from before the write.
                            msg = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is rendered with ToString() for the audit text only after
                            // the update has already run.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + msg);
                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 标记删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">记录Id</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one record deleted by Id through the manager's SetDeleted with a false flag.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01" + "，Id（" + id + "）");

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // Written before the business connection opens, so this entry records the
                    // attempt even if the update fails.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(),"Id（"+id+"）");

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 标记删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string,object> parameter)
        {
            // Marks deleted the records matching one condition pair; the audit entry is written
            // before the update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs for the log line before the try, so a null value
            // throws before any database work.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(),"条件："+parameter.Key+"="+parameter.Value.ToString());

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // The single pair is wrapped in a one-element array for the manager's
                            // array overload.
                            result = manager.SetDeleted(new KeyValuePair<string,object>[]{parameter});
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 标记删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters)
        {
            // Condition-list variant. The audit entry with the rendered parameters is written
            // before the update, and the manager receives the list with a false flag.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(),"参数："+ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            result = manager.SetDeleted(parameters,false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo,string code)
        {
            // Marks deleted the records matched by the (FieldCode, code) condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode" + "，Code（" + code + "）");

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tActivitySessionSeatAllEntity.FieldCode, code) });
                            // Unlike the other SetDeleted overloads, the audit entry comes after
                            // the update, so it exists only when the update succeeded.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号："+code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tActivitySessionSeatAllEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts the entities one by one inside a single business transaction. result is
            // overwritten on each pass, so for three entities the third Id is returned. For an
            // empty array result stays string.Empty, yet statusCode is still OKAdd and the empty
            // transaction commits.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            // Begins before the manager is created, so every AddEntity call in the
                            // loop shares this transaction.
                            dbBussiness.BeginTransaction();
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            foreach (tActivitySessionSeatAllEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // Each entity's Id gets its own audit entry through dbUserCenter,
                                // outside the business transaction, so entries for entities
                                // inserted before a failure remain after the rollback.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(),"Id（"+result+"）");
                            }
                            // Status values are set before the commit; if CommitTransaction
                            // throws, the exception propagates and the caller receives no result.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbBussiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert made by this call before logging and
                            // rethrowing.
                            dbBussiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新实体(整体更新)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tActivitySessionSeatAllEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity inside one transaction and returns the sum of the UpdateEntity
            // results; for two entities each reporting 1, the result is 2. An empty array commits
            // nothing and returns 0 with statusCode OKUpdate.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            dbBussiness.BeginTransaction();
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            foreach (tActivitySessionSeatAllEntity entity in entities)
                            {
                                // Change description computed per entity, before its own update.
                                string updateLog = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbBussiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbBussiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">待更新的记录Id</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // The audit entry listing all ids is written before the business connection
                    // opens, so it is recorded even when the deletion is rolled back.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);

                            dbBussiness.BeginTransaction();
                            // Passes the whole array in one call, with the same false flag as the
                            // single-record SetDeleted, inside the transaction begun just above.
                            result = manager.SetDeleted(ids,false);
                            dbBussiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbBussiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量Code置删除标志
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">待更新的记录编号</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids first, then marks those Ids deleted inside a transaction and
            // audits the resolved Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));

            int result = 0;
            // Declared outside the blocks and assigned by the lookup before the transaction
            // begins.
            string[] ids = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbBussiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBussiness.Open(BusinessDbConnection);
                            tActivitySessionSeatAllManager manager = new tActivitySessionSeatAllManager(dbBussiness, userInfo);
                            // The code-to-Id lookup runs before BeginTransaction, so it is not
                            // part of the transaction; the same array feeds the deletion and the
                            // audit entry.
                            ids = manager.GetProperties(tActivitySessionSeatAllEntity.FieldCode, codes, tActivitySessionSeatAllEntity.FieldId);

                            dbBussiness.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            dbBussiness.CommitTransaction();
                            // Written after the commit and listing the resolved Ids rather than
                            // the codes, so it appears only when the deletion committed.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the deletion if it or the commit fails; the lookup done
                            // before the transaction is unaffected.
                            dbBussiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBussiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
    }
 }
