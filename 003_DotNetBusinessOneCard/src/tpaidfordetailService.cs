/*
 * Serves reads, updates, soft-deletes and multi-table sale, card-binding and cancellation
 * workflows against the tpaidfordetail table and its related tables. Most methods share one shape:
 * log a text line, open the user-center connection used for audit and exception records, open the
 * business connection inside it, act through a manager built on that business connection, and
 * close both in finally blocks. Multi-row writes run in one business transaction that is rolled
 * back on an exception or on an affected-row count other than 1. Every failure is logged and
 * rethrown, except in DeletedAll, which turns failures into a false result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary> tpaidfordetail</summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tpaidfordetailService : MarshalByRefObject, ItpaidfordetailService, ItpaidfordetailServiceAuto
    {
        /// <summary>
        /// Passed as the service name to every BaseLogManager.Instance.Add audit entry in this
        /// class and written into most of the text log lines. Changing it changes how entries from
        /// this service are labelled in both logs, so anything that searches the audit log by
        /// service name must change with it.
        /// </summary>
        private string serviceName = "tpaidfordetail";
        /// <summary>检验用户权限的数据库连接</summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>业务数据库连接</summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 构造函数
        /// <summary>构造</summary>
        public tpaidfordetailService()
        {
        }
        #endregion

        #region 获取数据表

        /// <summary>获取数据表01</summary>
        /// <param name="userInfo">操作用户</param>        
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The start value returned by StartDebug is handed back to EndDebug just before the
            // return. If any exception leaves the method, EndDebug is never reached, so only calls
            // that complete record their debug timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The text log line is built before any connection is opened. string.Join throws
            // ArgumentNullException when values is null, and reading RealName throws when userInfo
            // is null, so either bad input fails here, before any audit entry or database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // The table created here is only a placeholder that carries the entity table name. It
            // is replaced by the manager's table on success, and it is never returned on failure,
            // because every failure path rethrows.
            DataTable dt = new DataTable(tpaidfordetailEntity.TableName);
            // The user-center helper is opened first and kept open around the whole business
            // block, because both the access log and the exception log write through it. The using
            // block disposes the helper after the finally has closed it.
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    // The access entry is written before the business query runs, so a call is
                    // audited even when the query that follows fails.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    // The business helper is nested inside the user-center try so that a failure
                    // on the business side can still be logged through the user-center connection,
                    // which is already open at that point.
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Matches fieldName against the entries of values, in the IN-style
                            // form the log line above shows, and always sorts by the entity's
                            // sort-code column. This overload gives the caller no way to choose
                            // the sort order.
                            dt = dbManager.GetDataTable(fieldName, values, tpaidfordetailEntity.FieldSortCode);
                            // The name is reset after the manager returns, so callers always
                            // receive a table named after the entity, whatever name the manager
                            // gave its own table.
                            dt.TableName = tpaidfordetailEntity.TableName;
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            // A business failure is recorded against the user-center connection
                            // and rethrown. The outer catch then receives the same exception and
                            // records it again before it leaves the method.
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            // Runs on success and on failure alike, so the business connection is
                            // released before control returns to the user-center block.
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    // Catches failures in opening the user-center connection and in writing the
                    // access entry, as well as business failures rethrown by the inner catch.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    // The audit connection closes last; by this point the business connection has
                    // already been closed in its own finally.
                    userCenterDB.Close();
                }

            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>获取数据表02</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // This log line records sort as the caller passed it, before the default below is
            // applied, so an empty sort shows as blank in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column, so results always come back
            // in a defined order. For example, sort "" becomes tpaidfordetailEntity.FieldSortCode
            // before the query runs.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tpaidfordetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tpaidfordetailEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // selectField and whereSql reach the manager as given. When a caller
                            // omits them they arrive as the null defaults from the signature, and
                            // the manager decides what null means for the column list and the
                            // filter.
                            dt = dbManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tpaidfordetailEntity.TableName;
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>获取数据表03</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">分步传入的参数</param>
        /// <param name="selectField">返回列</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the name/value pairs for the text log. The
            // same list is then handed unchanged to the manager as the filter for the query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the previous overload: a null or empty sort becomes the sort-code
            // column, after the log line above has already recorded the caller's original value.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tpaidfordetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tpaidfordetailEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // The manager takes selectField first and the parameter list second,
                            // the reverse of this method's own parameter order; keep this in mind
                            // when editing either signature.
                            dt = dbManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tpaidfordetailEntity.TableName;
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        /// <summary>取分页数据表01</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="recordCount">总记录条数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="whereSql">返回列</param>
        /// <param name="selectField">条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Unlike the other table queries in this class, sort gets no default here. A null or
            // empty sort is passed straight to DbLogic, and no access entry is written before the
            // log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(tpaidfordetailEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            // Paging goes through DbLogic directly, not through a manager, with
                            // the table name and the Id column supplied explicitly. recordCount is
                            // assigned only by this call; every other path throws, so a caller
                            // never receives it unassigned. selectField, whereSql and group
                            // default to null when omitted.
                            dt = DbLogic.GetDataTableByPage(businessDB, out recordCount, tpaidfordetailEntity.TableName, tpaidfordetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // As in the other table queries, the returned table is renamed to the
                            // entity table name, whatever name DbLogic gave it.
                            dt.TableName = tpaidfordetailEntity.TableName;
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取得单位实体
        /// <summary>获取实体01</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public tpaidfordetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            // Starts as null and becomes exactly what the manager's GetEntity returns for this id;
            // this layer adds no check for a missing row.
            tpaidfordetailEntity returnValue = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    // The access entry is written before the lookup, so reads of ids that turn out
                    // not to exist are still audited.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // The id is passed as a string; any conversion to the stored key type
                            // is left to the manager.
                            returnValue = dbManager.GetEntity(id);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>按编号取单位实体</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tpaidfordetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The text log names this call GetEntityByCode, while the audit entry below records a
            // Chinese action text instead, so the two logs label the same call differently.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);
            tpaidfordetailEntity returnValue = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Looks the row up by its Code column. If several rows share a code,
                            // which one becomes the result is decided by the manager.
                            returnValue = dbManager.GetEntityByCode(code);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>根据 Code 获取 Id</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">Code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            // Declared without an initial value; every path either assigns it from the manager or
            // throws, which is what allows it to compile.
            string returnValue;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Builds a single Code = code condition and reads the Id column from
                            // the row it selects. For example, code "A01" returns the Id of the
                            // row whose Code is A01, as a string.
                            returnValue = dbManager.GetProperty(new KeyValuePair<string, object>(tpaidfordetailEntity.FieldCode, code), tpaidfordetailEntity.FieldId);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>根据 Code 获取 Name</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">Code</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            string returnValue;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Same lookup as GetIdByCode, but the Name column is read instead of
                            // Id, again selecting the row by a single Code = code condition.
                            returnValue = dbManager.GetProperty(new KeyValuePair<string, object>(tpaidfordetailEntity.FieldCode, code), tpaidfordetailEntity.FieldName);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }

            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>根据 Id 获取 Name</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            string returnValue;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Keyed on the Id column instead of Code. The parameter is spelt Id
                            // with a capital letter, and that value is both logged and matched.
                            returnValue = dbManager.GetProperty(new KeyValuePair<string, object>(tpaidfordetailEntity.FieldId, Id), tpaidfordetailEntity.FieldName);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>获取属性01</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">返回列</param>
        /// <returns>数据列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Wraps the id into a single Id = id condition, so this call does the
                            // same work as GetProperty02 with that pair. targetField is handed to
                            // the manager as given.
                            returnValue = dbManager.GetProperty(new KeyValuePair<string, object>(tpaidfordetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>获取属性02</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">返回列</param>
        /// <returns>数据列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated for the log line, so a pair whose Value is
            // null throws NullReferenceException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // The condition pair and the target column go to the manager
                            // unchanged; the string result is whatever the manager reads from the
                            // matching row.
                            returnValue = dbManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>获取属性03</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">分步传入的参数</param>
        /// <param name="targetField">返回列</param>
        /// <returns>数据列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The whole condition list is rendered for the log and later passed to the manager
            // together; how the conditions combine is decided by the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            returnValue = dbManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 设置单位属性
        /// <summary>设置属性01</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">分步传入的参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access entry is written on entry, unlike the read methods. For updates,
                    // the audit entry is added only after the change succeeds, together with the
                    // change description.
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // The change description is built before the update runs, so any
                            // reading of the stored row it does sees the values as they were
                            // before this call.
                            string logString = dbManager.GetUpdateLog(id, parameters);
                            // returnValue is the affected-row count reported by the manager. This
                            // method does not treat a count of zero as an error.
                            returnValue = dbManager.SetProperty(id, parameters);
                            // Written only after SetProperty returns. If the update throws, no
                            // audit entry is made and only the exception log records the attempt.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logString);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>设置属性02</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">分步传入的参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // The single condition is first resolved to one Id value, and only
                            // that id is then described and updated, exactly as in SetProperty01.
                            // Whatever GetProperty returns when nothing matches is used as the id
                            // unchanged.
                            string id = dbManager.GetProperty(whereParameter, tpaidfordetailEntity.FieldId);
                            string logString = dbManager.GetUpdateLog(id, parameters);
                            returnValue = dbManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + logString);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>设置属性03</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">分步传入的参数</param>
        /// <param name="parameters">分步传入的参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty03"+ "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    // No transaction is begun in this overload. Each per-id update therefore
                    // stands on its own, and an exception partway through does not undo the ids
                    // already updated, unlike SetProperty04 and SetProperty05.
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // All matching ids are collected first, and each one is then
                            // described, updated and audited in turn. returnValue sums the per-id
                            // counts; for example, three matched ids that each update one row give
                            // 3.
                            string[] ids = dbManager.GetProperties(whereParameters, tpaidfordetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string logString = dbManager.GetUpdateLog(id, parameters);
                                returnValue += dbManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logString);
                            }
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>设置属性04</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameter">分步传入的参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join over object[] calls ToString on each element for the log line; null
            // elements appear as empty entries in the joined text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            // The transaction starts before the id lookup, so the lookup and every
                            // per-id update run inside it, and an exception in any update rolls
                            // all of them back.
                            businessDB.BeginTransaction();
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Collects the Id of each row whose name column holds one of values.
                            // For example, name "Code" with values {"A", "B"} yields the ids of
                            // the rows whose Code is A or B.
                            string[] ids = dbManager.GetProperties(name, values, tpaidfordetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string logString = dbManager.GetUpdateLog(id, parameter);
                                // Only the single pair is applied to each id. The per-id counts
                                // are summed into returnValue as in SetProperty03.
                                returnValue += dbManager.SetProperty(id, parameter);
                                // Audit entries go through the separate user-center connection,
                                // outside the business transaction, so entries for ids already
                                // processed stay recorded even when a later id fails and the
                                // business work is rolled back.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "设置属性04", MethodInfo.GetCurrentMethod(),  "更新(id:" + id + ")：" + logString);
                            }
                            businessDB.CommitTransaction();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            // Undoes every update made in this call before the exception is logged
                            // and rethrown to the outer handler.
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }

            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>设置属性05</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件值数组列表</param>
        /// <param name="parameters">分步传入的参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            businessDB.BeginTransaction();
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            string[] ids = null;
                            // The column name is compared with "id" without regard to case. For
                            // "Id" or "ID" the values are taken as ids and no lookup is made; any
                            // other name resolves ids through GetProperties. A null name throws
                            // NullReferenceException here, inside the transaction's try, so it is
                            // rolled back.
                            if (name.ToLower() != "id")
                            {
                                ids = dbManager.GetProperties(name, values, tpaidfordetailEntity.FieldId);
                            }
                            else
                            {
                                // Each value is turned into its string form, and null entries stay
                                // null. For example, {7, "9", null} becomes {"7", "9", null}, and
                                // each of those is then updated as an id.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Same per-id pattern as SetProperty04, but the whole parameters list
                            // is applied to each id, with the row counts summed into returnValue.
                            foreach (string id in ids)
                            {
                                string logString = dbManager.GetUpdateLog(id, parameters);
                                returnValue += dbManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logString);
                            }
                            // Commits only after every id has been updated; an exception in any
                            // update or audit entry sends control to the rollback below.
                            businessDB.CommitTransaction();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }

            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>批量修改数据</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">更新的 Ids</param>
        /// <param name="updateField">更新的字段</param>
        /// <param name="updateValues">更新的值数组</param>
        /// <returns>影响的记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined for the log line, so a null ids or updateValues array throws
            // here, before any connection or audit work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    // This entry marks the start of the batch and is written before any
                    // validation, so it appears even for a batch that the length check below
                    // rejects.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // ids and updateValues are paired by position, so the two arrays must
                            // be the same length. The check runs before the transaction begins and
                            // throws a plain Exception with a fixed message.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                                throw exception;
                            }
                            businessDB.BeginTransaction();
                            // index walks updateValues in step with the foreach over ids. With ids
                            // {"7", "9"} and updateValues {"x", "y"}, row 7 gets x and row 9 gets
                            // y in updateField.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                string logString = dbManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The same pair built for the change description is applied to the
                                // row, and returnValue accumulates the row counts across the
                                // batch.
                                returnValue += dbManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logString);
                                index++;
                            }
                            businessDB.CommitTransaction();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>批量修改数据</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">更新的 Codes</param>
        /// <param name="updateField">更新的字段</param>
        /// <param name="updateValues">更新的值数组</param>
        /// <returns>影响的记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // No length check is made here. updateValues needs at least as many
                            // entries as codes; a shorter array throws IndexOutOfRangeException
                            // partway through the loop, and the catch then rolls back the updates
                            // already made.
                            businessDB.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Each code is used directly as a Code = code condition, without
                                // resolving ids first and without building a change description.
                                // The audit entry records only the code, the field and the new
                                // value.
                                returnValue += dbManager.SetProperty(new KeyValuePair<string, object>(tpaidfordetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            businessDB.CommitTransaction();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 获取多个属性
        /// <summary>获取列数据（数组）</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">值数组</param>
        /// <param name="targetField">目标列</param>
        /// <returns>数据表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The values array is joined for the log, so a null array fails here before any
            // database work is done.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValues;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Returns the targetField value of each row whose fieldName column
                            // matches one of values. The array and its order are exactly what the
                            // manager produces.
                            returnValues = dbManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValues;
        }

        /// <summary>获取列数据（数组）</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>数据表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValues;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Same as the previous overload, but the rows are chosen by the
                            // condition list instead of a single column and a set of values.
                            returnValues = dbManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }

            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValues;
        }
        #endregion

        #region 更新记录(单个)
        /// <summary>新增实体</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public string Add(BaseUserInfo userInfo, tpaidfordetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Add");
            // Becomes the key returned by AddEntity. statusMessage has no initial value; this
            // compiles only because every path that does not assign it ends in a throw.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            returnValue = dbManager.AddEntity(entity);
                            // Set only after AddEntity returns, so statusCode is OKAdd exactly
                            // when the insert finished without an exception.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dbManager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert and carries the new key,
                            // so a failed insert leaves only an exception record.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>更新实体</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tpaidfordetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Update");
            int returnValue = 0;
            statusCode = string.Empty;
            string logString = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // The change description is built from the incoming entity before
                            // UpdateEntity runs, and it is later combined with entity.Id in the
                            // audit text.
                            logString = dbManager.GetUpdateLog(entity);
                            // returnValue is the affected-row count from UpdateEntity. A count of
                            // zero is not rejected here, unlike the workflow methods further down,
                            // which roll back when a count is not 1.
                            returnValue = dbManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dbManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logString);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>设置删除状态</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">要删除的 Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the business update, so an id is audited
                    // even if marking it deleted then fails.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Marks a single row by id. The count the manager reports is returned
                            // unchanged, with zero meaning no row was affected.
                            returnValue = dbManager.SetDeleted(id, false);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>设置删除状态</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    // The condition is rendered with Value.ToString() for the audit text as well
                    // as for the log line above, so the pair needs a non-null Value.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // The single pair is wrapped in a one-element array, so this goes
                            // through the manager's array form of SetDeleted rather than a
                            // single-pair form.
                            returnValue = dbManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }

            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>设置删除状态</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">分步传入的参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    // The parameter list is audited before the update runs, so the record exists
                    // even when marking fails.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            returnValue = dbManager.SetDeleted(parameters, false);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>按编号设置删除状态</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">要删除的 Code</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Unlike SetDeleted by id, the audit entry here follows the update, so
                            // it is written only when marking by Code succeeds.
                            returnValue = dbManager.SetDeleted(new KeyValuePair<string, object>(tpaidfordetailEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 更新记录(批量更新)
        /// <summary>新增实体</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">要新增的实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public string BatchAdd(BaseUserInfo userInfo, tpaidfordetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchAdd");
            // Overwritten on each insert, so only the key of the last entity survives. Three
            // entities return the third one's key; an empty array returns an empty string.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            // One transaction spans all inserts, so a failure on any entity
                            // removes every insert from this call, while the audit entries already
                            // written through the user-center connection remain.
                            businessDB.BeginTransaction();
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            foreach (tpaidfordetailEntity entity in entities)
                            {
                                returnValue = dbManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set before the commit. If CommitTransaction throws,
                            // the catch rolls back and rethrows, so the caller never receives
                            // these out values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dbManager.GetStateMessage(statusCode);
                            businessDB.CommitTransaction();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exp);
                    throw exp;
                }
                finally
                {
                    userCenterDB.Close();
                }

            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>更新实体</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">要更新的实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tpaidfordetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            businessDB.BeginTransaction();
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            foreach (tpaidfordetailEntity entity in entities)
                            {
                                string logString = dbManager.GetUpdateLog(entity);
                                // Unlike BatchAdd, the result is a running total of affected rows;
                                // three entities that each update one row give 3. A zero count for
                                // an entity does not stop the batch.
                                returnValue += dbManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + logString);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dbManager.GetStateMessage(statusCode);
                            businessDB.CommitTransaction();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exp);
                    throw exp;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>批量设置删除状态</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">要删除的 Ids</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    // The audit entry lists every id before the update runs; a null ids array
                    // would already have thrown in the text log line above.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            businessDB.BeginTransaction();
                            // All ids go to the manager in a single call inside the transaction,
                            // and the returned count is whatever that call reports.
                            returnValue = dbManager.SetDeleted(ids, false);
                            businessDB.CommitTransaction();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>根据编号批量设置删除状态</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">要删除的 Code</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
            int returnValue = 0;
            string[] ids = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tpaidfordetailManager dbManager = new tpaidfordetailManager(businessDB, userInfo);
                            // Codes are resolved to ids before the transaction begins, so the
                            // lookup runs outside it; only the deletion marks are rolled back on
                            // failure.
                            ids = dbManager.GetProperties(tpaidfordetailEntity.FieldCode, codes, tpaidfordetailEntity.FieldId);
                            businessDB.BeginTransaction();
                            returnValue = dbManager.SetDeleted(ids, false);
                            businessDB.CommitTransaction();
                            // Written only after a successful commit. It lists the resolved ids
                            // rather than the codes, so codes that matched nothing leave no trace
                            // in it.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 自定义方法
        /// <summary>批量作废</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <param name="tpaidfordetailCode">编号</param>
        /// <returns>布尔值</returns>
        public bool DeletedAll(BaseUserInfo userInfo, string code, List<string> tpaidfordetailCode)
        {
            // This method writes no debug timing and no text log line, and it reports failure by
            // returning false instead of throwing, so callers must check the result.
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
							businessDB.BeginTransaction();
                            tPayInfoManager dbManager = new tPayInfoManager(businessDB, userInfo);
                            // Marks the tPayInfo row with this code through tPayInfoManager, not
                            // the detail manager. Exactly one affected row is required; zero or
                            // several roll back and return false.
                            returnValue = dbManager.SetDeleted(new KeyValuePair<string, object>(tPayInfoEntity.FieldCode, code));
							if(returnValue != 1)
							{
								businessDB.RollbackTransaction();
								// This audit entry records the code that failed to affect exactly
								// one row. It goes through the user-center connection, so it is
								// kept even though the business change has been rolled back.
								BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
								businessDB.Close();
								return false;
							}
							
							// Each detail code must also affect exactly one row. The first that
							// does not stops the loop, rolls back every earlier mark including the
							// tPayInfo one, and returns false; for codes {"D1", "D2"} where D2
							// matches nothing, D1's mark is undone too.
							for(int i = 0;i<tpaidfordetailCode.Count;i++)
							{
								// A new manager is built on each pass, but all of them use the
								// same business connection, so every mark shares the one
								// transaction.
								tpaidfordetailManager detailManager = new tpaidfordetailManager(businessDB, userInfo);
								returnValue = detailManager.SetDeleted(new KeyValuePair<string, object>(tpaidfordetailEntity.FieldCode, tpaidfordetailCode[i].ToString()));
								if(returnValue != 1)
								{
									businessDB.RollbackTransaction();
									BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + tpaidfordetailCode[i].ToString());
									businessDB.Close();
									return false;
								}
							}
							businessDB.CommitTransaction();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
							// Exceptions are rolled back, logged and swallowed here, so they
							// surface to the caller only as a false result.
							businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                           return false;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    return false;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // Reached only when the commit ran without an exception and no count check failed.
            return true;
        }
		
		 /// <summary>保存方法</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string SaveMain(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst,tPayInfoEntity tPayInfoEntity, List<tpaidfordetailEntity> tpaidfordetailEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, out string statusCode, out string statusMessage)
        {
            // The returned value ends as the key from the last AddEntity call, which is the last
            // detail row when that list is non-empty. Early exits return it too, so success must
            // be read from statusCode, which becomes OKAdd only after the commit.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                        using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDB.Open(this.BusinessDbConnection);
                                // Everything that follows runs in one business transaction: the
                                // main row, money-list rows, pay-way rows with their
                                // payment-record check, and detail rows, all committed together at
                                // the end.
                                businessDB.BeginTransaction();
								
								tpaidformainManager dbManager = new tpaidformainManager(businessDB, userInfo);
                                // The main row is inserted first because the Id it is stored with
                                // becomes the order number or parent id of every child row written
                                // after it.
                                returnValue = dbManager.AddEntity(tpaidformainEntity);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增售票主表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                //发卡主表主键
                                tpaidformainEntity = dbManager.GetEntityByCode(tpaidformainEntity.Code);
								// The main entity is re-read by its Code so that it carries the Id
								// the database stored; this relies on Code identifying the new
								// row. If nothing can be read back, the whole sale is rolled back
								// and statusCode stays empty.
								if(tpaidformainEntity is null)
								{
									businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "获取新增的售票主表实体", MethodInfo.GetCurrentMethod(), "获取新增，Id（" + returnValue + ")");
									businessDB.Close();
									return returnValue;
								}

                                // Each list is read through Count, so every list argument must be
                                // non-null even when empty; a null list throws and the whole
                                // transaction is rolled back.
                                for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                                {
                                    ticketmoneyListManager moneyListManager = new ticketmoneyListManager(businessDB, userInfo);
                                    // Each money-list row is linked to the sale by setting Orderno
                                    // to the re-read main Id before it is inserted.
                                    ticketmoneyListEntityLst[i].Orderno = tpaidformainEntity.Id;
                                    returnValue = moneyListManager.AddEntity(ticketmoneyListEntityLst[i]);
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增发卡记录主表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                }

                                for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                                {
                                    // Pay-way rows are linked the same way and inserted one at a
                                    // time. Each inserted row is then checked to see whether its
                                    // pay way is one of those in the id list in the query below.
                                    ticketpaywayEntityLst[i].Orderno = tpaidformainEntity.Id;
                                    ticketpaywayManager paywayManager = new ticketpaywayManager(businessDB, userInfo);
                                    returnValue = paywayManager.AddEntity(ticketpaywayEntityLst[i]);
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增付款记录实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                //判断是不是第三方支付方式
                                System.Data.DataTable dt = businessDB.Fill("select 1 from ticketpayway a inner join t_PayWay b on a.tPayWayid = b.id  where b.id in (3,4,10) and a.code=" + businessDB.GetParameter("code"), new IDbDataParameter[] { businessDB.MakeParameter("code", ticketpaywayEntityLst[i].Code) });
                                // The query joins the just-inserted pay-way row, found by its Code
                                // bound as a parameter, to t_PayWay, and returns a row only when
                                // the pay-way id is in the fixed list. An empty result means no
                                // payment-record work is done for that row.
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    // When tPayInfoEntity is null, a pay way from the list is
                                    // accepted without any payment-record check; the record is
                                    // required and linked only when one is supplied.
                                    if (tPayInfoEntity != null)
                                    {
                                        // The supplied payment record must already exist under its
                                        // Code with orderno 0 and PayStatus 3, the values this
                                        // query tests. If no such row exists, the sale is rolled
                                        // back.
                                        System.Data.DataTable dt2 = businessDB.Fill("select 1 from t_PayInfo where orderno=0 and PayStatus=3 and  code=" + businessDB.GetParameter("code"), new IDbDataParameter[] { businessDB.MakeParameter("code", tPayInfoEntity.Code) });
                                        if(dt2 == null || dt2.Rows.Count<=0)
                                       {
                                            businessDB.RollbackTransaction();
                                            BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "移动支付没有对应的支付记录", MethodInfo.GetCurrentMethod(), "移动支付没有对应的支付记录");
                                            businessDB.Close();
                                            return returnValue;
                                       }

                                        // The pay-way row is read back by Code to get its stored
                                        // Id, which becomes the payment record's Payid.
                                        ticketpaywayEntity tpayWayEntity = paywayManager.GetEntityByCode(ticketpaywayEntityLst[i].Code);
                                        if(tpayWayEntity is null)
                                        {
                                            businessDB.RollbackTransaction();
                                            BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "获取新增的支付记录主表实体", MethodInfo.GetCurrentMethod(), "获取新增，Id（" + returnValue + ")");
                                            businessDB.Close();
                                            return returnValue;
                                        }

                                        tPayInfoManager payInfoManager = new tPayInfoManager(businessDB, userInfo);
                                        // The payment record is linked to this sale and to the
                                        // pay-way row, then updated; any count other than exactly
                                        // one affected row rolls back the whole sale.
                                        tPayInfoEntity.Orderno = tpaidformainEntity.Id;
                                        tPayInfoEntity.Payid = tpayWayEntity.Id;
                                        int result = payInfoManager.UpdateEntity(tPayInfoEntity);
                                        if(result != 1)
                                        {
                                            businessDB.RollbackTransaction();
                                            BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新移动支付", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                            businessDB.Close();
                                            return returnValue;
                                        }
                                    }
                                }

                            }

                                // Detail rows get Parentid set to the main Id and are inserted
                                // last, so returnValue ends as the key of the final detail row.
                                for (int i = 0; i < tpaidfordetailEntityLst.Count; i++)
                                {
                                    tpaidfordetailEntityLst[i].Parentid = tpaidformainEntity.Id;
                                    tpaidfordetailManager detailManager = new tpaidfordetailManager(businessDB, userInfo);
                                    returnValue = detailManager.AddEntity(tpaidfordetailEntityLst[i]);
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增售票明细实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                }
                                businessDB.CommitTransaction();
                                // statusCode is set only after CommitTransaction returns.
                                // statusMessage stays empty on every path through this overload.
                                statusCode = StatusCode.OKAdd.ToString();
                            }
                            catch (Exception exceptionForBusinessDB)
                            {
                                businessDB.RollbackTransaction();
                                BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                                throw exceptionForBusinessDB;
                            }
                            finally
                            {
                                businessDB.Close();
                            }
                        }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            return returnValue;
        }
		
		 /// <summary>保存方法</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string SaveMain(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, List<tpaidfordetailEntity> tpaidfordetailEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, out string statusCode, out string statusMessage)
        {
            // Same main-row-first flow as the other SaveMain, but every child call below discards
            // its result, so the value returned stays the main row's key, on early exits as well.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            businessDB.BeginTransaction();
                            
                            tpaidformainManager dbManager = new tpaidformainManager(businessDB, userInfo);
                            returnValue = dbManager.AddEntity(tpaidformainEntity);
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增售票主表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            //发卡主表主键
                            tpaidformainEntity = dbManager.GetEntityByCode(tpaidformainEntity.Code);
                            if(tpaidformainEntity is null)
                            {
                                businessDB.RollbackTransaction();
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "获取新增的售票主表实体", MethodInfo.GetCurrentMethod(), "获取新增，Id（" + returnValue + ")");
                                businessDB.Close();
                                return returnValue;
                            }
                            // Money-list rows are inserted with Orderno set to the re-read main
                            // Id, without audit entries.
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                ticketmoneyListManager moneyListManager = new ticketmoneyListManager(businessDB, userInfo);
                                ticketmoneyListEntityLst[i].Orderno = tpaidformainEntity.Id;
                                moneyListManager.AddEntity(ticketmoneyListEntityLst[i]);
                            }

                            // Pay-way rows are passed to Update here rather than inserted, and
                            // whatever Update returns is not checked, so a row that matches
                            // nothing does not stop the sale.
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                ticketpaywayEntityLst[i].Orderno = tpaidformainEntity.Id;
                                ticketpaywayManager paywayManager = new ticketpaywayManager(businessDB, userInfo);
                                paywayManager.Update(ticketpaywayEntityLst[i]);
                            }

                            // Payment records are linked to the sale in the same way. No pay-way
                            // check is made in this overload; each supplied record is simply
                            // updated.
                            for (int i = 0; i < tPayInfoEntityLst.Count; i++)
                            {
                                tPayInfoEntityLst[i].Orderno = tpaidformainEntity.Id;
                                tPayInfoManager payInfoManager = new tPayInfoManager(businessDB, userInfo);
                                payInfoManager.Update(tPayInfoEntityLst[i]);
                            }

                            // Detail rows are linked through Parentid and inserted; their keys are
                            // not kept.
                            for (int i = 0; i < tpaidfordetailEntityLst.Count; i++)
                            {
                                tpaidfordetailEntityLst[i].Parentid = tpaidformainEntity.Id;
                                tpaidfordetailManager detailManager = new tpaidfordetailManager(businessDB, userInfo);
                                detailManager.AddEntity(tpaidfordetailEntityLst[i]);
                            }
                            businessDB.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            return returnValue;
        }
		
		 /// <summary>保存方法</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string SaveMainPremake(BaseUserInfo userInfo, List<cardEntity> cardEntityLst, List<tcardsaledEntity> saledlist, List<tAllcardEntity> AllcardEntityLst, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, List<tpaidfordetailEntity> tpaidfordetailEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, out string statusCode, out string statusMessage)
        {
            // Unlike SaveMain, the main row is updated rather than inserted, and its Id is taken
            // from the entity exactly as passed; the count from that update is not checked.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            businessDB.BeginTransaction();

                            tpaidformainManager dbManager = new tpaidformainManager(businessDB, userInfo);
                            dbManager.UpdateEntity(tpaidformainEntity);

                            // Each card must update exactly one row. The first that does not rolls
                            // back the main update and returns before any insert below runs.
                            for (int i = 0; i < cardEntityLst.Count; i++)
                            {
                                cardManager cardManager = new cardManager(businessDB, userInfo);
                                int result = cardManager.UpdateEntity(cardEntityLst[i]);
                                if (result != 1)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "update，Id（" + cardEntityLst[i].Id + ")");
                                    businessDB.Close();
                                    return returnValue;
                                }
                            }

                            // Card-record, card-sale and money-list rows are inserted as given. No
                            // Orderno or parent id is assigned to them in this method, so any
                            // linking fields must already be set by the caller.
                            for (int i = 0; i < AllcardEntityLst.Count; i++)
                            {
                                tAllcardManager allcardManager = new tAllcardManager(businessDB, userInfo);
                                returnValue = allcardManager.AddEntity(AllcardEntityLst[i]);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增卡记录表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            }

                            for (int i = 0; i < saledlist.Count; i++)
                            {
                                tcardsaledManager cardsaledManager = new tcardsaledManager(businessDB, userInfo);
                                returnValue = cardsaledManager.AddEntity(saledlist[i]);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增卡检票准入区域表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            }


                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                ticketmoneyListManager moneyListManager = new ticketmoneyListManager(businessDB, userInfo);
                                returnValue = moneyListManager.AddEntity(ticketmoneyListEntityLst[i]);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增发卡记录主表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            }

                            // Pay-way and payment records take Orderno from the main entity's Id
                            // as passed in, then go through Update with the result unchecked.
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                ticketpaywayEntityLst[i].Orderno = tpaidformainEntity.Id;
                                ticketpaywayManager paywayManager = new ticketpaywayManager(businessDB, userInfo);
                                paywayManager.Update(ticketpaywayEntityLst[i]);
                            }

                            for (int i = 0; i < tPayInfoEntityLst.Count; i++)
                            {
                                tPayInfoEntityLst[i].Orderno = tpaidformainEntity.Id;
                                tPayInfoManager payInfoManager = new tPayInfoManager(businessDB, userInfo);
                                payInfoManager.Update(tPayInfoEntityLst[i]);
                            }

                            // Detail rows are inserted without Parentid being set here.
                            // returnValue ends as the key of the last insert made: with two
                            // details it is the second detail's key, and with no details but one
                            // money-list row it is that row's key.
                            for (int i = 0; i < tpaidfordetailEntityLst.Count; i++)
                            {
                                tpaidfordetailManager detailManager = new tpaidfordetailManager(businessDB, userInfo);
                                returnValue = detailManager.AddEntity(tpaidfordetailEntityLst[i]);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增售票明细实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            }
                            businessDB.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            return returnValue;
        }
		
		 /// <summary>保存方法</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string GroupSaleCardSave(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, 
            List<tpaidfordetailEntity> tpaidfordetailEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tbticketsaledetailEntity> tbticketsaledetailEntityLst, List<socialAddMoneyEntity> socialAddMoneyEntityLst,tbticketsaleEntity tbticketsaleEntity, out string statusCode, out string statusMessage)
        {
            // Records a group sale in one transaction. It inserts and re-reads the main row, links
            // and writes the money-list, pay-way, payment and detail rows, adds to GetNum on each
            // tbticketsaledetail row and checks the total against ChenkedNum, updates the
            // tbticketsale header, then inserts the socialAddMoney rows.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            businessDB.BeginTransaction();

                            //处理售票主表
                            tpaidformainManager dbManager = new tpaidformainManager(businessDB, userInfo);
                            returnValue = dbManager.AddEntity(tpaidformainEntity);
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增售票主表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            //发卡主表主键
                            tpaidformainEntity = dbManager.GetEntityByCode(tpaidformainEntity.Code);
                            if (tpaidformainEntity is null)
                            {
                                businessDB.RollbackTransaction();
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "获取新增的售票主表实体", MethodInfo.GetCurrentMethod(), "获取新增，Id（" + returnValue + ")");
                                businessDB.Close();
                                return returnValue;
                            }

                            //处理发卡记录表
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                ticketmoneyListManager moneyListManager = new ticketmoneyListManager(businessDB, userInfo);
                                ticketmoneyListEntityLst[i].Orderno = tpaidformainEntity.Id;
                                moneyListManager.AddEntity(ticketmoneyListEntityLst[i]);
                                // The audit text reuses returnValue, which is still the main row's
                                // key here because the money-list insert result is discarded.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增发卡记录主表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            }

                            //处理付款记录表
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                ticketpaywayEntityLst[i].Orderno = tpaidformainEntity.Id;
                                ticketpaywayManager paywayManager = new ticketpaywayManager(businessDB, userInfo);
                                paywayManager.Update(ticketpaywayEntityLst[i]);
                            }

                            //处理支付表
                            for (int i = 0; i < tPayInfoEntityLst.Count; i++)
                            {
                                tPayInfoEntityLst[i].Orderno = tpaidformainEntity.Id;
                                tPayInfoManager payInfoManager = new tPayInfoManager(businessDB, userInfo);
                                payInfoManager.Update(tPayInfoEntityLst[i]);
                            }

                            //处理售票明细表
                            for (int i = 0; i < tpaidfordetailEntityLst.Count; i++)
                            {
                                tpaidfordetailEntityLst[i].Parentid = tpaidformainEntity.Id;
                                tpaidfordetailManager detailManager = new tpaidfordetailManager(businessDB, userInfo);
                                detailManager.AddEntity(tpaidfordetailEntityLst[i]);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增售票明细实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            }

                            // 处理平台售票单明细表
                            for (int i = 0; i < tbticketsaledetailEntityLst.Count; i++)
                            {
                                //判断兑换数和领取数
                                string sql = "select GetNum,ChenkedNum  from  tb_ticketsale_detail where   tb_ticketsale_detail_id = " + businessDB.GetParameter("detailId");
                                // The stored GetNum and ChenkedNum for this platform detail row
                                // are read inside the transaction, keyed by
                                // Tb_ticketsale_detail_id bound as a parameter. If no row is
                                // found, the whole sale is rolled back.
                                System.Data.DataTable dt = businessDB.Fill(sql, new IDbDataParameter[] { businessDB.MakeParameter("detailId", tbticketsaledetailEntityLst[i].Tb_ticketsale_detail_id.ToString()) });
                                if (dt == null || dt.Rows.Count <= 0)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新平台售票单明细表", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                    businessDB.Close();
                                    return returnValue;
                                }
                                //兑换数校验
                                tbticketsaledetailManager ticketsaleDetailManager = new tbticketsaledetailManager(businessDB, userInfo);
                                // The new total is the incoming GetNum plus the stored GetNum,
                                // which is column 0 of the query; for example, stored 5 plus
                                // incoming 3 gives 8. GetNum must have a value, because .Value on
                                // a null nullable throws InvalidOperationException, which rolls
                                // everything back.
                                int hadgetnum = tbticketsaledetailEntityLst[i].GetNum.Value + System.Convert.ToInt32(dt.Rows[0][0].ToString());
                                // The total may not exceed the stored ChenkedNum. A total of 8
                                // against ChenkedNum 7 rolls the sale back and puts the rejection
                                // text in statusMessage; ChenkedNum 8 or more lets it go on.
                                if (hadgetnum > System.Convert.ToInt32(dt.Rows[0]["ChenkedNum"].ToString()))
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新平台售票单明细表", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                    businessDB.Close();
                                    statusMessage = "兑换总票数大于核销总票数,兑换失败";
                                    return returnValue;
                                }
                                //累加兑换数
                                tbticketsaledetailEntityLst[i].GetNum = hadgetnum;
                                // The entity is written back with the new total in GetNum, so the
                                // caller's entity now holds the accumulated count. Any
                                // affected-row count other than 1 rolls the sale back.
                                int result = ticketsaleDetailManager.UpdateEntity(tbticketsaledetailEntityLst[i]);
                                if (result != 1)
                                {
                                    //拒绝或者提示，提供刷新
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新平台售票单明细表", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                    businessDB.Close();
                                    return returnValue;
                                }
                            }
                            // 处理平台售票单主表
                            tbticketsaleManager ticketsaleManager = new tbticketsaleManager(businessDB, userInfo);
                            // The header is updated once, after every detail row has passed. It
                            // too must affect exactly one row, and tbticketsaleEntity is used as
                            // passed, not re-read.
                            int result2 = ticketsaleManager.UpdateEntity(tbticketsaleEntity);
                            if (result2 != 1)
                            {
                                //拒绝或者提示，提供刷新
                                businessDB.RollbackTransaction();
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新平台售票单主表", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                businessDB.Close();
                                return returnValue;
                            }


                            // 处理单位预存表,只累加使用金额
                            for (int i = 0; i < socialAddMoneyEntityLst.Count; i++)
                            {
                                // Each socialAddMoney row is linked to the sale through OrderNo
                                // and inserted; the insert result is not checked.
                                socialAddMoneyEntityLst[i].OrderNo = tpaidformainEntity.Id;
                                socialAddMoneyManager socialMoneyManager = new socialAddMoneyManager(businessDB, userInfo);
                                socialMoneyManager.AddEntity(socialAddMoneyEntityLst[i]);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增单位团体预存使用记录", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            }

                            businessDB.CommitTransaction();
                            // OKAdd is set only here, after the commit. statusMessage is set only
                            // on the path where the total exceeds ChenkedNum.
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            return returnValue;
        }

        /// <summary>新增方法（绑定）</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">要绑定的卡实体</param>
        /// <param name="ticketmoneyListEntity">所影响的购调充值记录信息</param>
        /// <param name="memberInfoEntity">关联信息实体（如果关联了，修改对应的关联信息</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>旧主键</returns>
        public string AddCard(BaseUserInfo userInfo, cardEntity entity, List<ticketmoneyListEntity> ticketmoneyListEntity, MemberInfoEntity memberInfoEntity, out string statusCode, out string statusMessage)
        {
            // Binds a card by updating the card, each given money-list row and, when one is
            // supplied, the member row, all in one transaction where each update must affect
            // exactly one row. returnValue is never assigned in this overload, so it always
            // returns an empty string, and statusCode is the only sign of success.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            businessDB.BeginTransaction();

                            cardManager dbManager = new cardManager(businessDB, userInfo);
                            // The card update comes first; a count other than 1 rolls back before
                            // any money-list row is touched.
                            int result = dbManager.UpdateEntity(entity);
                            if (result != 1)
                            {
                                businessDB.RollbackTransaction();
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "update，Id（" + entity.Id + ")");
                                businessDB.Close();
                                return returnValue;
                            }

                            // One manager instance serves every money-list update. The first
                            // update that does not affect exactly one row rolls back the card
                            // update as well.
                            ticketmoneyListManager moneyListManager = new ticketmoneyListManager(businessDB, userInfo);
                            for (int i = 0; i < ticketmoneyListEntity.Count; i++)
                            {
                                result = moneyListManager.UpdateEntity(ticketmoneyListEntity[i]);
                                if (result != 1)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "update，Id（" + ticketmoneyListEntity[i].Id + ")");
                                    businessDB.Close();
                                    return returnValue;
                                }
                            }

                            // A null memberInfoEntity skips the member update entirely; a non-null
                            // one must update exactly one row.
                            if (memberInfoEntity != null)
                            {
                                MemberInfoManager memberInfoManager = new MemberInfoManager(businessDB, userInfo);
                                result = memberInfoManager.UpdateEntity(memberInfoEntity);
                                if (result != 1)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                    businessDB.Close();
                                    return returnValue;
                                }
                            }
                            businessDB.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            return returnValue;
        }

        /// <summary>新增方法（绑定）</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">要绑定的卡实体</param>
        /// <param name="ticketmoneyListEntity">所影响的购调充值记录信息</param>
        /// <param name="memberInfoEntity">关联信息实体（如果关联了，修改对应的关联信息</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string AddCard(BaseUserInfo userInfo, cardEntity entity, List<ticketmoneyListEntity> ticketmoneyListEntity, MemberInfoEntity memberInfoEntity, tAllcardEntity AllcardEntity, List<tcardsaledEntity> saledlist, out string statusCode, out string statusMessage)
        {
            // Extends the first AddCard with an optional card-record insert and the card-sale
            // inserts, run after the same three updates. returnValue becomes the last inserted
            // key, or stays empty when AllcardEntity is null and saledlist is empty.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            businessDB.BeginTransaction();

                            cardManager dbManager = new cardManager(businessDB, userInfo);
                            int result = dbManager.UpdateEntity(entity);
                            if (result != 1)
                            {
                                businessDB.RollbackTransaction();
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "update，Id（" + entity.Id + ")");
                                businessDB.Close();
                                return returnValue;
                            }

                            ticketmoneyListManager moneyListManager = new ticketmoneyListManager(businessDB, userInfo);
                            for (int i = 0; i < ticketmoneyListEntity.Count; i++)
                            {
                                result = moneyListManager.UpdateEntity(ticketmoneyListEntity[i]);
                                if (result != 1)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "update，Id（" + ticketmoneyListEntity[i].Id + ")");
                                    businessDB.Close();
                                    return returnValue;
                                }
                            }

                            if (memberInfoEntity != null)
                            {
                                MemberInfoManager memberInfoManager = new MemberInfoManager(businessDB, userInfo);
                                result = memberInfoManager.UpdateEntity(memberInfoEntity);
                                if (result != 1)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                    businessDB.Close();
                                    return returnValue;
                                }
                            }

                            // 添加卡记录表
                            if (AllcardEntity != null)
                            {
                                // Runs only when AllcardEntity is non-null. Its key becomes
                                // returnValue until a card-sale insert overwrites it.
                                tAllcardManager allcardManager = new tAllcardManager(businessDB, userInfo);
                                returnValue = allcardManager.AddEntity(AllcardEntity);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增卡记录表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            }

                            // saledlist must be non-null even when it is empty, since its Count is
                            // read unconditionally; a null list throws and the transaction is
                            // rolled back.
                            for (int i = 0; i < saledlist.Count; i++)
                            {
                                tcardsaledManager cardsaledManager = new tcardsaledManager(businessDB, userInfo);
                                returnValue = cardsaledManager.AddEntity(saledlist[i]);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增卡检票准入区域表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            }

                            businessDB.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            return returnValue;
        }


        /// <summary>新增方法（绑定）</summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">要绑定的卡实体</param>
        /// <param name="ticketmoneyListEntity">所影响的购调充值记录信息</param>
        /// <param name="memberInfoEntity">关联信息实体（如果关联了，修改对应的关联信息</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string AddCard(BaseUserInfo userInfo, List<tpaidfordetailEntity> tpaidfordetailEntitylist, cardEntity entity, List<ticketmoneyListEntity> ticketmoneyListEntity, MemberInfoEntity memberInfoEntity, tAllcardEntity AllcardEntity, List<tcardsaledEntity> saledlist, out string statusCode, out string statusMessage)
        {
            // Same as the second AddCard, plus an update of each supplied detail row, made right
            // after the card update and before the money-list updates; every one of these updates
            // must affect exactly one row.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            businessDB.BeginTransaction();

                            cardManager dbManager = new cardManager(businessDB, userInfo);
                            int result = dbManager.UpdateEntity(entity);
                            if (result != 1)
                            {
                                businessDB.RollbackTransaction();
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "update，Id（" + entity.Id + ")");
                                businessDB.Close();
                                return returnValue;
                            }

                            // The detail updates share one manager. The first count other than 1
                            // rolls back the card update too and returns the still-empty
                            // returnValue.
                            tpaidfordetailManager detailManager = new tpaidfordetailManager(businessDB, userInfo);
                            for (int i = 0; i < tpaidfordetailEntitylist.Count; i++)
                            {
                                result = detailManager.UpdateEntity(tpaidfordetailEntitylist[i]);
                                if (result != 1)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "update，Id（" + tpaidfordetailEntitylist[i].Id + ")");
                                    businessDB.Close();
                                    return returnValue;
                                }
                            }
                            ticketmoneyListManager moneyListManager = new ticketmoneyListManager(businessDB, userInfo);
                            for (int i = 0; i < ticketmoneyListEntity.Count; i++)
                            {
                                result = moneyListManager.UpdateEntity(ticketmoneyListEntity[i]);
                                if (result != 1)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "update，Id（" + ticketmoneyListEntity[i].Id + ")");
                                    businessDB.Close();
                                    return returnValue;
                                }
                            }

                            if (memberInfoEntity != null)
                            {
                                MemberInfoManager memberInfoManager = new MemberInfoManager(businessDB, userInfo);
                                result = memberInfoManager.UpdateEntity(memberInfoEntity);
                                if (result != 1)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                    businessDB.Close();
                                    return returnValue;
                                }
                            }

                            // 添加卡记录表
                            if (AllcardEntity != null)
                            {
                                tAllcardManager allcardManager = new tAllcardManager(businessDB, userInfo);
                                returnValue = allcardManager.AddEntity(AllcardEntity);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增卡记录表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            }

                            for (int i = 0; i < saledlist.Count; i++)
                            {
                                tcardsaledManager cardsaledManager = new tcardsaledManager(businessDB, userInfo);
                                returnValue = cardsaledManager.AddEntity(saledlist[i]);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "新增卡检票准入区域表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            }


                            businessDB.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            return returnValue;
        }
		
		/// <summary>
		/// Writes a cancelled order: the main row, each detail, money-list and pay-way row, and the
		/// socialAddMoney row are updated in one transaction, each exactly as passed. Any count
		/// other than 1 rolls everything back and returns false; exceptions are logged and
		/// rethrown. true comes only after the commit, with statusCode set to OKUpdate.
		/// </summary>
		public bool CancelOrder(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<tpaidfordetailEntity> tpaidfordetailEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst,List<ticketpaywayEntity> ticketpaywayEntityLst, socialAddMoneyEntity socialAddMoneyEntity, out string statusCode, out string statusMessage)
        {
            int result = 0;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            businessDB.BeginTransaction();
                            // 主表作废
                            tpaidformainManager dbManager = new tpaidformainManager(businessDB, userInfo);
                            // The main row is updated first; if it does not affect exactly one
                            // row, nothing else is attempted.
                            result = dbManager.UpdateEntity(tpaidformainEntity);
                            if (result != 1)
                            {
                                businessDB.RollbackTransaction();
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新售票主表", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                                businessDB.Close();
                                return false;
                            }
                            // 售票明细表作废
                            for (int i = 0; i < tpaidfordetailEntityLst.Count; i++)
                            {
                                tpaidfordetailManager detailManager = new tpaidfordetailManager(businessDB, userInfo);
                                result = detailManager.UpdateEntity(tpaidfordetailEntityLst[i]);
                                if (result != 1)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新售票明细表", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                                    businessDB.Close();
                                    return false;
                                }
                            }
                            // 购票买卡记录表
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                ticketmoneyListManager moneyListManager = new ticketmoneyListManager(businessDB, userInfo);
                                result = moneyListManager.UpdateEntity(ticketmoneyListEntityLst[i]);
                                if (result != 1)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新发卡记录", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                                    businessDB.Close();
                                    return false;
                                }

                            }
                            // 收付款方式表
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                ticketpaywayManager paywayManager = new ticketpaywayManager(businessDB, userInfo);
                                result = paywayManager.UpdateEntity(ticketpaywayEntityLst[i]);
                                if (result != 1)
                                {
                                    businessDB.RollbackTransaction();
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新收付款记录", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                                    businessDB.Close();
                                    return false;
                                }
                            }

                            //充值使用记录表
                            socialAddMoneyManager socialMoneyManager = new socialAddMoneyManager(businessDB, userInfo);
                            // The socialAddMoney row is always updated, so a cancellation must
                            // supply one that matches exactly one row, or the whole cancellation
                            // is rolled back.
                            result = socialMoneyManager.UpdateEntity(socialAddMoneyEntity);
                            if (result != 1)
                            {
                                businessDB.RollbackTransaction();
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, this.serviceName, "更新团体余额使用", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                                businessDB.Close();
                                return false;
                            }

                            businessDB.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Returning from inside the try still runs both finally blocks, so
                            // both connections are closed after the commit.
                            return true;
                        }
                        catch (Exception exceptionForBusinessDB)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForBusinessDB);
                            throw exceptionForBusinessDB;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception exceptionForUserCenterDB)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exceptionForUserCenterDB);
                    throw exceptionForUserCenterDB;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
        }
        #endregion
    }
}
