/*
 * Serves TicketDKRecord rows to remote callers through a WCF service class whose faults carry
 * exception details. Every public method except SaveMain follows one sequence: start a debug
 * timer, write a text log line, open a helper on the user-center connection that receives
 * operation and exception log entries, then open a nested helper on the business connection where
 * TicketDKRecordManager, DbLogic or the other managers read and write. The business helper closes
 * before the user-center helper, and then the timer stops. Several multi-row writes and SaveMain
 * run their business writes in one transaction, commit after the last write and roll back on any
 * exception before rethrowing it. SaveMain inserts a main form row first and stamps the key it
 * returns onto every dependent row, then stamps the charge record key onto the TicketDKRecord and
 * TicketYHRecord rows. Calls share no state except the service name and the two connection strings
 * read when an instance is built.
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
    /// TicketDKRecord
    /// </summary> 
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketDKRecordService : MarshalByRefObject, ITicketDKRecordService, ITicketDKRecordServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "TicketDKRecord";
        // 连接字符串
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// The field initializer reads this from BaseSystemInfo when the instance is constructed. A
        /// later change to BaseSystemInfo.BusinessDbConnection therefore reaches only service
        /// instances created after it. Every method opens its business helper with this value,
        /// while the user-center helper uses the field above.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">数组值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Starts as an empty table named after the entity table so the variable is definitely
            // assigned. On success the manager's table replaces it, and on failure the exception
            // leaves the method, so a caller never receives this placeholder.
            DataTable result = new DataTable(TicketDKRecordEntity.TableName);
            // The int from StartDebug is the start marker that EndDebug needs at the end of the
            // method. EndDebug runs only when no exception escapes, so a failed call has no
            // matching EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Reads userInfo.RealName and joins values before any connection opens, so a null
            // userInfo or a null values array throws here and nothing reaches the operation log.
            // For fieldName "Code" and values {"A1","A2"}, the line ends with "Code in (A1,A2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // This helper only serves as the logging target. The operation entry and any exception
            // log go through it, while the rows come from the business helper opened inside.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The operation is recorded before the query runs, so the entry exists even
                    // when the query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block, so its finally
                    // closes it first. The outer catch can then still log through the user-center
                    // helper, which stays open until the outer finally.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Because the open is inside the inner try, a failed business
                            // connection is logged through the user-center helper. It then passes
                            // to the outer catch, which logs it a second time before it leaves the
                            // method.
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // A new manager is built for each call and bound to this call's
                            // business helper and user. No manager instance outlives the method.
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The manager filters on fieldName against the values array and orders
                            // by FieldSortCode. Callers of this overload cannot choose the sort.
                            result = ticketDKRecordManager.GetDataTable(fieldName, values, TicketDKRecordEntity.FieldSortCode);
                            // The name is set again after the call so the returned table always
                            // carries TicketDKRecordEntity.TableName, whatever the manager named
                            // it. A DataTable sent over WCF needs a non-empty TableName to
                            // serialize.
                            result.TableName = TicketDKRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, not the business one, so the
                            // record is written even when the business connection is the part that
                            // failed.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Rethrowing sends the exception into the outer catch, so a
                            // business-side failure produces two LogException calls before the
                            // caller sees it.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally so the business connection is released on both the
                            // success path and the rethrow path. The using block then disposes the
                            // helper as well.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches a failed user-center open or operation-log write, as well as any
                    // exception rethrown from the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The logging connection is closed last, after every log write in the method,
                    // including the exception log in the catch above.
                    dbHelper.Close();
                }
            }
            // Reached only after both helpers are closed, so the measured span includes connection
            // setup and teardown on both databases.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询返回字段</param>
        /// <param name="whereSql">查询条件语句</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            DataTable result = new DataTable(TicketDKRecordEntity.TableName);
            // Same timing, logging and two-connection sequence as the fieldName overload. This one
            // takes a free-form condition string, a column list and a sort with a default.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are logged as given, before the sort default is
            // applied, so an omitted sort shows as blank in this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode. For example, GetDataTable(user)
            // with no optional arguments queries with selectField and whereSql null and sort set
            // to FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketDKRecordEntity.FieldSortCode;
            }
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The label "获取数据表02" tells this overload apart from the other GetDataTable
                    // overloads in the operation log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // selectField, whereSql and the resolved sort pass to the manager in
                            // that order; whereSql goes on as a single condition string.
                            result = ticketDKRecordManager.GetDataTable(selectField, whereSql, sort);
                            // The table name is reset for the same reason as in the first
                            // overload: callers always get the entity table name back.
                            result.TableName = TicketDKRecordEntity.TableName;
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
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">查询返回字段</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null)
        {
            DataTable result = new DataTable(TicketDKRecordEntity.TableName);
            // Same sequence as the other GetDataTable overloads. Here the condition arrives as a
            // list of name/value pairs rather than as a string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list only for this log line;
            // the list itself goes to the manager as received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the whereSql overload: a null or empty sort becomes FieldSortCode
            // before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketDKRecordEntity.FieldSortCode;
            }
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The manager receives selectField first, then parameters, then sort.
                            // This differs from the order in this method's own signature.
                            result = ticketDKRecordManager.GetDataTable(selectField, parameters, sort);
                            result.TableName = TicketDKRecordEntity.TableName;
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
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="sort">排序字段，如“CreateTime Desc”</param>
        /// <param name="pageSize">每页几条数据</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="selectField">要查询的列字段逗号, FName AS FNameAlis</param>
        /// <param name="whereSql">查询条件，如“FieldName = 1”</param>
        /// <param name="group">分页分组字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            DataTable result = new DataTable(TicketDKRecordEntity.TableName);
            // Paging reads through DbLogic instead of TicketDKRecordManager, so it names the table
            // and FieldId itself rather than relying on the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line records pageIndex but not pageSize or group.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // sort passes on unchanged, with no FieldSortCode fallback as in the
                            // non-paged overloads. DbLogic assigns recordCount; since any
                            // exception leaves the method, a caller reads recordCount only after a
                            // successful query.
                            result = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, TicketDKRecordEntity.TableName, TicketDKRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // DbLogic's table gets the entity table name here, matching what the
                            // other read methods return.
                            result.TableName = TicketDKRecordEntity.TableName;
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
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public TicketDKRecordEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id)
        {
            // Reads one entity by primary key through the manager, with the same logging and
            // connection sequence as the table reads.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            // Starts as null and is then replaced by whatever the manager returns for id. The
            // method adds no check of its own, so the manager decides what an unknown id yields.
            TicketDKRecordEntity ticketDKRecordEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The operation is logged before the read, under the label "取实体01".
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The entity comes back as the manager built it; this method neither
                            // reshapes nor validates it.
                            ticketDKRecordEntity = ticketDKRecordManager.GetEntity(id);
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
            return ticketDKRecordEntity;
        }

        /// <summary>
        /// 根据编号获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public TicketDKRecordEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            // Same as GetEntity except that the lookup key is the Code column rather than the
            // primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);
            TicketDKRecordEntity ticketDKRecordEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The lookup goes through the manager's own GetEntityByCode rather
                            // than a generic property read, and the result is returned unchanged.
                            ticketDKRecordEntity = ticketDKRecordManager.GetEntityByCode(code);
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
            return ticketDKRecordEntity;
        }

        /// <summary>
        /// 根据编号获取主键
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            // Resolves a primary key from a code by reading a single column through the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            // Left unassigned at declaration. The compiler accepts this because every path to the
            // return passes through the assignment, and every other path throws.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // Uses the generic single-value lookup: the condition is FieldCode =
                            // code and the column read is FieldId. GetNameByCode and GetNameById
                            // use the same call with other fields.
                            result = ticketDKRecordManager.GetProperty(new KeyValuePair<string, Object>(TicketDKRecordEntity.FieldCode, code), TicketDKRecordEntity.FieldId);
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
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            // Resolves a name from a code with the same single-column lookup as GetIdByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The condition is FieldCode = code and the column read is FieldName.
                            // For code "C01", the manager looks for Code "C01" and returns that
                            // row's name value.
                            result = ticketDKRecordManager.GetProperty(new KeyValuePair<string, Object>(TicketDKRecordEntity.FieldCode, code), TicketDKRecordEntity.FieldName);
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
        /// 根据Id获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        public string GetNameById(DotNet.Utilities.BaseUserInfo userInfo, string Id)
        {
            // Resolves a name from a primary key, mirroring GetNameByCode with the condition
            // column changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The condition is FieldId = Id and the column read is FieldName; the
                            // parameter named Id is passed as the condition value.
                            result = ticketDKRecordManager.GetProperty(new KeyValuePair<string, Object>(TicketDKRecordEntity.FieldId, Id), TicketDKRecordEntity.FieldName);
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
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">要获取的字段</param>
        /// <returns>结果</returns>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any single column of the row with the given primary key; the caller names the
            // column in targetField.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the column name are written to the text log before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The id is wrapped in a FieldId condition pair, so this overload is
                            // the single-pair overload below with the key column fixed.
                            result = ticketDKRecordManager.GetProperty(new KeyValuePair<string, Object>(TicketDKRecordEntity.FieldId, id), targetField);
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
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">获取属性列</param>
        /// <returns>结果</returns>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, Object> parameter, string targetField)
        {
            // Reads one column for the row matched by a single name/value condition of the
            // caller's choosing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter is a KeyValuePair struct, so it cannot itself be null. A null Value
            // concatenates as an empty string in this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The pair goes to the manager exactly as received, so the caller
                            // chooses both the condition column and its value.
                            result = ticketDKRecordManager.GetProperty(parameter, targetField);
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
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">要获取的属性</param>
        /// <returns>结果</returns>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string targetField)
        {
            // Reads one column under a list of conditions, with the same sequence as the other
            // GetProperty overloads.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // All condition pairs are passed together; the manager decides how
                            // they combine into one condition.
                            result = ticketDKRecordManager.GetProperty(parameters, targetField);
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
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数对数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, Object>> parameters)
        {
            // Updates the columns in parameters on the row with primary key id, then records what
            // changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays zero until the update returns its count of affected rows.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Write methods add no operation log entry at the start. The entry is added
                    // only after the update succeeds, and it carries the change text.
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // Built before SetProperty runs, from the id and the new values. The
                            // text is written to the operation log only after the update returns.
                            string updateDynamicStateLog = ticketDKRecordManager.GetUpdateLog(id, parameters);
                            // This overload opens no transaction of its own, unlike the
                            // name/values overloads and the batch methods.
                            result = ticketDKRecordManager.SetProperty(id, parameters);
                            // Logged after the write, so a failed update leaves only exception log
                            // entries and no change entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateDynamicStateLog);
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
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数对</param>
        /// <param name="parameters">参数对数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, Object> whereParameter, List<KeyValuePair<string, Object>> parameters)
        {
            // Finds a row by one condition pair, then updates it by primary key, so the change log
            // and the update both work on an id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called once with the single pair and once with the
            // list, so both conditions and new values appear in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // Resolves an id from the condition first. Only the single value
                            // GetProperty returns is used as the id, unlike the list-condition
                            // overload, which updates every matching id.
                            string id = ticketDKRecordManager.GetProperty(whereParameter, TicketDKRecordEntity.FieldId);
                            // The change text is built for the resolved id before the update, in
                            // the same order as the id overload.
                            string updateLog = ticketDKRecordManager.GetUpdateLog(id, parameters);
                            // Writes through the id-based SetProperty, so the condition pair is
                            // never used directly in the update.
                            result = ticketDKRecordManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数对列表</param>
        /// <param name="parameters">参数对数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, List<KeyValuePair<string, Object>> parameters)
        {
            // Finds every row matching a condition list, then updates each one by id with the same
            // new values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // Each row matching whereParameters contributes its id. An empty array
                            // skips the loop, and the method returns 0.
                            string[] ids = ticketDKRecordManager.GetProperties(whereParameters, TicketDKRecordEntity.FieldId);
                            // No transaction is opened in this overload, and no rollback is called
                            // if one id fails after earlier ids were updated.
                            foreach (string id in ids)
                            {
                                // Change text is built per id, so each log entry describes its own
                                // row.
                                string updateLog = ticketDKRecordManager.GetUpdateLog(id, parameters);
                                // result sums the affected-row counts: three matching ids that
                                // each update one row give 3.
                                result += ticketDKRecordManager.SetProperty(id, parameters);
                                // One operation log entry is added per id, each carrying its own
                                // change text.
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
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">参数对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo,
            string name, object[] values, KeyValuePair<string, Object> parameter)
        {
            // Updates one column pair on every row whose name column matches any of values, all
            // inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array writes each value's ToString. Values {1, "2"} with
            // name "Code" show as "Code:1,2".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and every
                            // per-id update share it and commit or roll back together.
                            dbHelperBusiness.BeginTransaction();
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // ids holds the FieldId of every row whose name column matches one of
                            // values. No matches give an empty array, and the commit then changes
                            // nothing.
                            string[] ids = ticketDKRecordManager.GetProperties(name, values, TicketDKRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single pair overload of GetUpdateLog is used here because
                                // only one column changes.
                                string updateLog = ticketDKRecordManager.GetUpdateLog(id, parameter);
                                // result accumulates the per-id counts returned by the manager.
                                result += ticketDKRecordManager.SetProperty(id, parameter);
                                // These entries go through the user-center helper, outside the
                                // business transaction, so a later rollback does not remove
                                // entries already written.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after the loop, so a failure on any id undoes the
                            // updates of all earlier ids.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call before the exception is logged
                            // and rethrown.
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
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">参数对数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo,
            string name, object[] values, List<KeyValuePair<string, Object>> parameters)
        {
            // Same as the single-pair overload but with several new values per row. It also skips
            // the id lookup when the condition column is the key itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // As in the single-pair overload, the transaction covers the lookup
                            // and every update.
                            dbHelperBusiness.BeginTransaction();
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            string[] ids = null;
                            // Compares the lowercased name with the literal "id", so "Id" and "ID"
                            // also take the direct path, and any other name goes through the
                            // lookup. A null name throws here, inside the inner try, so the
                            // transaction is rolled back.
                            if (name.ToLower() != "id")
                                ids = ticketDKRecordManager.GetProperties(name, values, TicketDKRecordEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());//按主键赋值数组，数量可比查到的多
                            // On the direct path each value becomes an id without being checked,
                            // and a null element becomes a null id that still reaches GetUpdateLog
                            // and SetProperty. Values {7, "8"} run the loop for ids "7" and "8".
                            foreach (string id in ids)
                            {
                                string updateLog = ticketDKRecordManager.GetUpdateLog(id, parameters);
                                // result sums the counts, so ids that match no row add whatever
                                // the manager returns for them.
                                result += ticketDKRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // One commit covers all ids, whichever path produced them.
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

        /// <summary>
        /// 批量设置属性，用于按更新对应（一一对应性）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">数组主键（跟对应列值个数相一致）</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">对应键值数组（跟主键个数一致）</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes a different value of one column into each listed row, pairing ids and
            // updateValues by position, all in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log before any check, so a null ids or updateValues
            // throws here, before either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Written before the length check, so a call rejected for mismatched arrays
                    // still leaves this start entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // Pairing is by position, so the lengths must match. Two ids with
                            // three values are rejected before any update or transaction starts.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exceptionComparison = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exceptionComparison);
                                // The exception is logged here and again by each catch it passes
                                // through on its way out.
                                throw exceptionComparison;
                            }
                            // Begins only after validation; every SetProperty in the loop runs
                            // inside it.
                            dbHelperBusiness.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // ids[i] is paired with updateValues[i] in updateField. For ids
                                // {"a","b"} and values {"x","y"}, row a gets x and row b gets y.
                                string updateLog = ticketDKRecordManager.GetUpdateLog(id, new KeyValuePair<string, Object>(updateField, updateValues[i]));
                                // The same pair built for the change text is used for the write,
                                // so the log and the update agree.
                                result += ticketDKRecordManager.SetProperty(id, new KeyValuePair<string, Object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            // Commits once after all pairs, so a failure on any pair rolls back
                            // every earlier pair.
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

        /// <summary>
        /// 批量设置属性，用于按更新对应（一一对应性）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">数组主键（跟对应列值个数相一致）</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">对应键值数组（跟主键个数一致）</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Writes a different value of one column into the rows for each code, pairing codes
            // and updateValues by position inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Joins codes and updateValues for the log, so a null array throws before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // No length check comes before the transaction here. Values beyond
                            // codes.Length are ignored, and a shorter updateValues makes
                            // updateValues[i] throw inside the loop, which rolls back the updates
                            // already made.
                            dbHelperBusiness.BeginTransaction();
                            // i indexes updateValues in step with the foreach over codes.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by the Code column directly, without first resolving
                                // ids, so no change text from GetUpdateLog is built. The count
                                // added is whatever the manager reports for that code.
                                result += ticketDKRecordManager.SetProperty(new KeyValuePair<string, Object>(TicketDKRecordEntity.FieldCode, code), new KeyValuePair<string, Object>(updateField, updateValues[i]));
                                // The log entry records the code, field and new value instead of a
                                // change description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // One commit covers every code in the array.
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

        /// <summary>
        /// 获取列数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">数组值</param>
        /// <param name="targetField">数据列</param>
        /// <returns>属性值集合</returns>
        public string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo,
            string fieldName, string[] values, string targetField)
        {
            // Returns one column's values for every row whose fieldName is in values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the requested column are written to the text log before the
            // connections open.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The write overloads that resolve ids call the manager with this same
                            // three-argument shape, with FieldId as the target.
                            result = ticketDKRecordManager.GetProperties(fieldName, values, targetField);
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
        /// 获取多属性集合
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">数据列</param>
        /// <returns>主键数组</returns>
        public string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo,
            List<KeyValuePair<string, Object>> whereParameters, string targetField)
        {
            // Returns one column's values for every row matching a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The manager returns an array of strings; callers use it, for
                            // example, to collect ids before batch operations.
                            result = ticketDKRecordManager.GetProperties(whereParameters, targetField);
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
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string Add(DotNet.Utilities.BaseUserInfo userInfo, TicketDKRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key AddEntity produces, together with a status
            // code and message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Add");
            // Stays empty until AddEntity returns the new row's key.
            string result = string.Empty;
            // statusCode is cleared first. statusMessage is assigned only on success, which the
            // compiler allows because every other path throws.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The key AddEntity returns is the method's return value and also
                            // appears in the operation log.
                            result = ticketDKRecordManager.AddEntity(entity);
                            // The enum member's name string, "OKAdd", goes back to the caller, and
                            // GetStateMessage turns that same string into the readable message.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketDKRecordManager.GetStateMessage(statusCode);
                            // Logged only after the insert succeeds, with the new key.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(DotNet.Utilities.BaseUserInfo userInfo, TicketDKRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity through the manager and logs what changed, with the same status
            // outputs as Add.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the try blocks, but it is only filled and read inside the inner
            // block.
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // Built from the entity before UpdateEntity writes it, then logged
                            // afterwards together with entity.Id.
                            updateLog = ticketDKRecordManager.GetUpdateLog(entity);
                            // result is the manager's affected-row count for this entity.
                            result = ticketDKRecordManager.UpdateEntity(entity);
                            // The status code uses the OKUpdate member name, and the message is
                            // looked up from it.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketDKRecordManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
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
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id)
        {
            // Sets the delete state on one row by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Unlike Update, this entry is written before the change, so it exists even if
                    // the delete state is never set.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // Passes id with false as the second argument. The list overload
                            // passes the same false, while the single-pair and code overloads call
                            // the array form without it.
                            result = ticketDKRecordManager.SetDeleted(id, false);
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
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数对数组</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, Object> parameter)
        {
            // Sets the delete state on rows matching one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value);
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The condition is written into both the text log and the operation log,
                    // before the change runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array form.
                            result = ticketDKRecordManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数对数组</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters)
        {
            // Sets the delete state on rows matching a list of conditions, with no transaction of
            // its own.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The operation log receives the rendered condition list before the change
                    // runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // The list goes to the manager with false as the second argument, as
                            // in the id overload.
                            result = ticketDKRecordManager.SetDeleted(parameters, false);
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
        /// 根据编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            // Sets the delete state on rows with the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // Builds the condition FieldCode = code and uses the same array form
                            // as the single-pair overload; result holds the count the manager
                            // returns.
                            result = ticketDKRecordManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(TicketDKRecordEntity.FieldCode, code) });
                            // Logged after the change, unlike the other SetDeleted overloads,
                            // which log before it.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, TicketDKRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one transaction and returns a key, with the same status
            // outputs as Add.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchAdd");
            // Holds only the most recent key, because each AddEntity overwrites it. For three
            // entities keyed 10, 11 and 12 the caller gets "12"; an empty array returns
            // string.Empty and still commits.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // All inserts share this transaction, so a failure on any entity
                            // undoes the ones inserted before it.
                            dbHelperBusiness.BeginTransaction();
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            foreach (TicketDKRecordEntity entity in entities)
                            {
                                result = ticketDKRecordManager.AddEntity(entity);
                                // One log entry is added per inserted key, through the user-center
                                // helper, outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // statusCode and statusMessage are set after the last insert and
                            // before the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketDKRecordManager.GetStateMessage(statusCode);
                            // The commit comes last, so a commit failure still goes through the
                            // catch that rolls back and rethrows.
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

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>更新数据条数</returns>
        public int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, TicketDKRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the total affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchUpdate");
            // Accumulates UpdateEntity counts across all entities: two entities that each update
            // one row give 2.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            foreach (TicketDKRecordEntity entity in entities)
                            {
                                // Change text is taken per entity before its update, then logged
                                // with that entity's Id.
                                string updateLog = ticketDKRecordManager.GetUpdateLog(entity);
                                result += ticketDKRecordManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketDKRecordManager.GetStateMessage(statusCode);
                            // One commit covers every entity, so a failure on any one undoes all
                            // updates made in this call.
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

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids)
        {
            // Sets the delete state on all listed ids in one manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on ids runs before the connections open, so a null array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Recorded before the transaction starts, and it lists every requested id.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            dbHelperBusiness.BeginTransaction();
                            // The cast is an array covariance conversion: the same string array is
                            // passed as object[] without copying. This selects the array-of-values
                            // overload of SetDeleted, with false as the second argument.
                            result = ticketDKRecordManager.SetDeleted((object[])ids, false);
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

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes)
        {
            // Resolves the given codes to ids, then sets the delete state on those ids in one
            // transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the try blocks so the log line after the commit can list the
            // resolved ids.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            TicketDKRecordManager ticketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                            // Codes are resolved to ids before the transaction begins, so the
                            // lookup is not part of it. A code with no matching row contributes no
                            // id.
                            ids = ticketDKRecordManager.GetProperties(TicketDKRecordEntity.FieldCode, codes, TicketDKRecordEntity.FieldId);
                            dbHelperBusiness.BeginTransaction();
                            // The same covariant cast as BatchSetDelete passes the resolved ids to
                            // the array overload.
                            result = ticketDKRecordManager.SetDeleted((object[])ids, false);
                            dbHelperBusiness.CommitTransaction();
                            // Written only after the commit, and it lists ids rather than the
                            // codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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

        #region public string SaveMain(DotNet.Utilities.BaseUserInfo userInfo, CZRecordEntity CZRecordEntity, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, tpaidfordetailEntity tpaidfordetailEntity, List<TicketDKRecordEntity> TicketDKRecordEntityLst, TicketYHRecordEntity TicketYHRecordEntity, out string statusCode, out string statusMessage) 补款和拆补操作保存
        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="CZRecordEntity">充值记录表</param>
        /// <param name="tpaidformainEntity">充值表单主表</param>
        /// <param name="ticketpaywayEntityLst">充值表单支付方式表</param>
        /// <param name="tPayInfoEntityLst">支付信息表</param>
        /// <param name="tpaidfordetailEntity">充值表单明细表</param>
        /// <param name="TicketDKRecordEntityLst">一卡通扣款记录</param>
        /// <param name="TicketYHRecordEntity">一卡通银行扣款</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string SaveMain(DotNet.Utilities.BaseUserInfo userInfo, CZRecordEntity CZRecordEntity, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst,List<tPayInfoEntity> tPayInfoEntityLst, tpaidfordetailEntity tpaidfordetailEntity, List<TicketDKRecordEntity> TicketDKRecordEntityLst,TicketYHRecordEntity TicketYHRecordEntity, out string statusCode, out string statusMessage)
        {
            // Holds the key of the inserted CZRecord row, which is returned once every insert has
            // committed.
            string CzrecordId = string.Empty;
            // Both outputs start empty. statusMessage is not assigned again in this method, and
            // statusCode becomes the OKAdd name just before the commit.
            statusCode = string.Empty;
            statusMessage = string.Empty;
            // SaveMain writes no StartDebug, EndDebug, text log or operation log entry; the
            // user-center helper is used only for exception logging.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // One transaction spans every insert below across all the manager
                            // types, because each manager is built on this same business helper.
                            dbHelperBusiness.BeginTransaction();
                            #region  充值表单主表
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelperBusiness, userInfo);
                            // The main form row goes in first because the key it returns, orderno,
                            // is the link every later row needs.
                            string orderno = tpaidformainManager.Add(tpaidformainEntity);
                            #endregion

                            #region  充值表单明细表
                            tpaidfordetailManager tpaidfordetailManager = new tpaidfordetailManager(dbHelperBusiness, userInfo);
                            // orderno comes back as a string and is converted to int before it is
                            // stored. For a returned "1001", the detail row's Parentid becomes
                            // 1001.
                            tpaidfordetailEntity.Parentid = DotNet.Utilities.ConvertUtil.ToInt32(orderno);
                            tpaidfordetailManager.Add(tpaidfordetailEntity);
                            #endregion

                            #region  充值表单支付方式表
                            // A null ticketpaywayEntityLst throws on Count, which rolls back the
                            // rows already inserted; an empty list adds nothing.
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                // A fresh manager is built for each row; all of them use the
                                // shared helper, so every row is in the same transaction.
                                ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(dbHelperBusiness, userInfo);
                                // Each pay-way row takes the same converted orderno before its
                                // insert.
                                ticketpaywayEntityLst[i].Orderno = DotNet.Utilities.ConvertUtil.ToInt32(orderno);
                                ticketpaywayManager.Add(ticketpaywayEntityLst[i]);
                            }
                            #endregion

                            #region  支付信息表
                            // Same pattern for the pay info rows: a null list throws and rolls
                            // back, and an empty list adds nothing.
                            for (int i = 0; i < tPayInfoEntityLst.Count; i++)
                            {
                                tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelperBusiness, userInfo);
                                // Each pay info row is stamped with orderno before it is added.
                                tPayInfoEntityLst[i].Orderno = DotNet.Utilities.ConvertUtil.ToInt32(orderno);
                                tPayInfoManager.Add(tPayInfoEntityLst[i]);
                            }
                            #endregion

                            #region  充值记录表
                            // The CZRecord row also takes orderno. It is inserted after the pay
                            // rows and before the TicketDKRecord rows, because those need the key
                            // this insert returns.
                            CZRecordEntity.Orderno = DotNet.Utilities.ConvertUtil.ToInt32(orderno);
                            CZRecordManager CZRecordManager = new CZRecordManager(dbHelperBusiness, userInfo);
                            // czrecordId is kept locally for the stamping below and copied into
                            // CzrecordId for the return value.
                            string  czrecordId =  CZRecordManager.Add(CZRecordEntity);
                            CzrecordId = czrecordId;
                            #endregion

                            #region  一卡通扣款记录
                            // Each TicketDKRecord row is linked twice: to the form by orderno and
                            // to the CZRecord row by czrecordId. With orderno "1001" and
                            // czrecordId "55", every row gets Orderno 1001 and CZRecordID "55".
                            for (int i = 0; i < TicketDKRecordEntityLst.Count; i++)
                            {
                                TicketDKRecordManager TicketDKRecordManager = new TicketDKRecordManager(dbHelperBusiness, userInfo);
                                TicketDKRecordEntityLst[i].Orderno = DotNet.Utilities.ConvertUtil.ToInt32(orderno);
                                // CZRecordID takes the key string exactly as CZRecordManager.Add
                                // returned it, with no conversion.
                                TicketDKRecordEntityLst[i].CZRecordID = czrecordId;
                                TicketDKRecordManager.Add(TicketDKRecordEntityLst[i]);
                            }
                            #endregion

                            #region 银行扣款
                            // The TicketYHRecord row is optional. When it is null it is skipped,
                            // and the rest of the save still commits.
                            if (TicketYHRecordEntity != null)
                            {
                                TicketYHRecordManager TicketYHRecordManager = new TicketYHRecordManager(dbHelperBusiness, userInfo);
                                // When present, it is linked to the form and the CZRecord row in
                                // the same way as the TicketDKRecord rows.
                                TicketYHRecordEntity.Orderno = DotNet.Utilities.ConvertUtil.ToInt32(orderno);
                                TicketYHRecordEntity.CZRecordID = czrecordId;
                                TicketYHRecordManager.Add(TicketYHRecordEntity);
                            }
                            #endregion

                            // Set just before the commit, so on any earlier failure the caller
                            // receives an exception instead of a status.
                            statusCode = StatusCode.OKAdd.ToString();
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure, from a null list to a failed insert in any table,
                            // undoes every row inserted in this call.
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
            // Returns the CZRecord key rather than orderno; the form key is stored only on the
            // saved rows.
            return CzrecordId;
        }
        #endregion
    }
}
