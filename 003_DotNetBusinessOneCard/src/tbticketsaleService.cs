/*
 * Exposes read and update operations on the tbticketsale table as a WCF service.
 * IncludeExceptionDetailInFaults sends server exception details to clients inside faults, and
 * MarshalByRefObject lets the object be used by reference across application domains. Every method
 * follows the same sequence. It starts a debug timer and writes a text log. It then opens the
 * user-center connection, which is used for access and exception logging, and inside it opens the
 * business connection. It hands the work to a tbticketsaleManager, or to DbLogic for paging, built
 * on the business connection. Both connections are closed in finally blocks, innermost first. The
 * methods share only the instance members serviceName, UserCenterDbConnection and
 * BusinessDbConnection.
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
    /// 销卡
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class tbticketsaleService : MarshalByRefObject, ItbticketsaleService, ItbticketsaleServiceAuto
    {
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that EndDebug takes back at the end of the method
            // to time the call. EndDebug sits after the using block, so it runs only when the
            // method returns normally. A thrown exception leaves this timing unfinished.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log is written before any database work, so it is recorded even if a
            // connection later fails to open. It reads userInfo.RealName, so a null userInfo fails
            // here with a NullReferenceException. string.Join throws ArgumentNullException when
            // values is null. Example: fieldName "Id" with values {"1","2"} logs the condition "Id
            // in (1,2)".
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dataTable = new DataTable(tbticketsaleEntity.TableName);
            // The user-center connection is opened first and stays open for the whole call. The
            // access log and both exception-logging calls below write through dbHelper. The
            // business connection is nested inside it, so it always closes before dbHelper does.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Access is logged before the query runs, so the entry exists even when the
                    // query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // helper and dbHelper can be of different database types, chosen separately
                    // from BusinessDbType and UserCenterDbType.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // The manager is built on the business connection and the caller's
                            // userInfo. It lives only for this call.
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // Rows are filtered to those whose fieldName column matches one of
                            // values. They are always sorted by FieldSortCode, because this
                            // overload takes no sort from the caller.
                            dataTable = manager.GetDataTable(fieldName, values, tbticketsaleEntity.FieldSortCode);
                            // The name is reset after the manager returns, so the table handed to
                            // the client always carries the entity's table name. A null return
                            // from the manager would throw here and be handled by the catch below.
                            dataTable.TableName = tbticketsaleEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            // A failure in the business block is logged through the user-center
                            // connection, which is still open at this point, and then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The rethrown exception is caught again by the outer catch and logged
                            // a second time there.
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both success
                            // and failure, before the outer finally closes dbHelper.
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Catches failures from opening the user-center connection or writing the
                    // access log, as well as anything rethrown from the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs last in the nesting, so the user-center connection stays open until all
                    // exception logging is done.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">要获取的列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null selectField, whereSql or sort are simply concatenated as empty text in this log
            // line. whereSql is logged as raw SQL text.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so results always have a defined
            // order. Example: sort "" becomes FieldSortCode, while sort "Id desc" is passed on
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tbticketsaleEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tbticketsaleEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The label "获取数据表02" tells this overload apart in the access log from the 01
                    // and 03 overloads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // selectField and whereSql are passed to the manager exactly as
                            // received, including null.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tbticketsaleEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return dataTable;
        }
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">查询条件列表</param>
        /// <param name="selectField">要获取的列</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list only for the log text; the
            // list itself reaches the manager unchanged.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the whereSql overload: an empty sort becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tbticketsaleEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tbticketsaleEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // The argument order differs from this method's signature: the manager
                            // takes selectField first, then the parameters list, then sort.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tbticketsaleEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return dataTable;
        }

        /// <summary>
        /// 分页取数据表
        /// </summary>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">要查询的DataTable列名</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unlike the two overloads above, sort is not defaulted here. A null or empty sort
            // goes straight to DbLogic.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(tbticketsaleEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Access is logged before paging starts, as in the other reads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // Paging bypasses tbticketsaleManager and calls DbLogic directly,
                            // passing the table name and FieldId as the key column. recordCount is
                            // filled by DbLogic and, per the parameter notes, holds the total
                            // record count.
                            dataTable = DbLogic.GetDataTableByPage(helper, out recordCount, tbticketsaleEntity.TableName, tbticketsaleEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The out parameter recordCount is assigned only inside this try. That
                            // compiles because every catch rethrows, so no path returns without
                            // setting it.
                            dataTable.TableName = tbticketsaleEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return dataTable;
        }


        /// <summary>
        /// 取单一实体类
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">Id</param>
        /// <returns>取出的对象(没有返回null)</returns>
        public tbticketsaleEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // result starts as null. Per the return notes it stays null when no row has the given
            // id, and that null is returned to the caller as is.
            tbticketsaleEntity result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // The lookup is by the entity's primary id.
                            result = manager.GetEntity(id);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
        /// 通过编号取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>取出的对象(没有返回null)</returns>
        public tbticketsaleEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // As with GetEntity, a missing code is documented to yield null rather than an
            // exception.
            tbticketsaleEntity result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // The lookup is by the code column instead of the id.
                            result = manager.GetEntityByCode(code);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
        /// 按编号取
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>取出的对象(没有返回null)</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // result is left unassigned here. Every path that reaches the return sets it inside
            // the inner try, since all catch blocks rethrow.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // Reads one column through a single-condition lookup: the condition is
                            // Code = code and the target column is Id. Example: code "A01"
                            // returns, as a string, the Id of the row whose Code is "A01".
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleEntity.FieldCode, code), tbticketsaleEntity.FieldId);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
        /// 按编号取
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>取出的对象(没有返回null)</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same shape as GetIdByCode; only the target column differs.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // Condition Code = code, target column Name. Example: code "A01"
                            // yields the Name of that row.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleEntity.FieldCode, code), tbticketsaleEntity.FieldName);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
        /// 按Id取
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">Id</param>
        /// <returns>取出的对象(没有返回null)</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter here is spelled Id and is logged as given.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // Condition on the Id column with target Name. This is equivalent to
                            // calling GetProperty(userInfo, Id, tbticketsaleEntity.FieldName).
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleEntity.FieldId, Id), tbticketsaleEntity.FieldName);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">要获取的字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // targetField is a caller-chosen column name. This method passes it on without checks.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // The id is wrapped as a single Id = id condition, so this overload is
                            // the general form of GetNameById with any target column.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleEntity.FieldId, id), targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件参数</param>
        /// <param name="targetField">要获取的字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws a NullReferenceException when the value is null,
            // before any connection is opened. KeyValuePair is a struct, so parameter itself
            // cannot be null.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // The caller's condition pair goes to the manager unchanged, so any
                            // column, not only Id or Code, can be the lookup key.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
        /// 根据查询条件，获取数据列
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">要获取的字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered by ConvertUtil.ParametersToString for the log only.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // Every pair in the list becomes part of the condition. How the pairs
                            // are combined is left to the manager.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">要设置的属性</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // result starts at 0 and is overwritten by the manager's count on success. Per the
            // return notes it is the number of affected rows.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no access entry is written before the work. The
                    // single log entry for this call comes only after the update succeeds.
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // The change description is built before SetProperty runs, so it is
                            // read while the row still holds its previous values. Keep this call
                            // ahead of the update.
                            string log = manager.GetUpdateLog(id, parameters);
                            // The update is keyed by id and sets each column named in parameters
                            // to its paired value.
                            result = manager.SetProperty(id, parameters);
                            // The access log entry includes the id and the change description. A
                            // failed update leaves no access entry, only the exception log.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">要设置的属性</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString is used both for the single where pair and for the list of new
            // values.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(helper, userInfo);
                            // The condition is first resolved to a single Id string. The update
                            // below is keyed by that Id rather than by whereParameter itself.
                            string id = manager.GetProperty(whereParameter, tbticketsaleEntity.FieldId);
                            // Built before the update for the same reason as in the id overload:
                            // it must see the row's previous values.
                            string log = manager.GetUpdateLog(id, parameters);
                            // This reuses the id-based SetProperty, so both overloads share the
                            // same update path once an Id is known.
                            result = manager.SetProperty(id, parameters);
                            // The log text records the resolved Id, not the original condition, so
                            // the entry matches the one written by the id overload.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Reached only when both blocks complete, so timing is recorded only for successful
            // updates.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
    }
}
