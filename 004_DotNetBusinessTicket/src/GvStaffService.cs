/*
 * Exposes read, update, soft-delete and insert operations on the GvStaff table as a service class
 * that reaches its data through two databases. Each service method opens a helper on the
 * user-center database first, then a nested helper on the business database. The business-database
 * helper is handed to a new GvStaffManager, or to DbLogic for paging, which does the actual SQL
 * work. Activity records and exception records are written through the user-center helper. Reads,
 * the deletes and the identity Add log before touching data, while most updates log afterwards so
 * the entry can include the change log. Several multi-row writes wrap their loop in a
 * business-database transaction that is committed after the loop or rolled back in the catch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Reflection;

using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
     /// <summary>
     /// The attribute asks the WCF runtime to put exception details into the faults it returns to
     /// clients, so rethrown exceptions reach callers with their messages. Deriving from
     /// MarshalByRefObject lets an instance be called through a remoting proxy across application
     /// domains. The class keeps no state between calls apart from the service name and the two
     /// connection strings read from BaseSystemInfo when it is constructed, so every method builds
     /// and disposes its own helpers.
     /// </summary>
     [ServiceBehaviorAttribute(IncludeExceptionDetailInFaults = true)]
    public class GvStaffService : MarshalByRefObject, DotNet.Business.Ticket.IGvStaffService, IGvStaffServiceAuto
    {
        #region 属性
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "GvStaff";
        #region private string UserCenterDbConnection 用户中心数据库连接字符串
        /// <summary>
        /// 用户中心数据库连接字符串
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        #endregion
        #region private string BusinessDbConnection 业务数据库连接字符串
        /// <summary>
        /// 业务数据库连接字符串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public GvStaffService()
        {
        }
        #endregion

        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// Returns the GvStaff rows whose fieldName column matches any of the given values. The
        /// rows are always ordered by the sort-code column, because this overload takes no sort
        /// argument. The nested open, log, query, close and rethrow layout set out here is repeated
        /// by every other method in the class, and only the business step in the middle changes
        /// from one method to the next.
        /// </summary>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value from StartDebug is the start marker that EndDebug needs at the end.
            // EndDebug sits after the using blocks, so a call that ends in an exception never
            // reaches it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This empty table named after the entity is only a placeholder. It is replaced by the
            // manager's table on success, and the method throws on failure.
            System.Data.DataTable dataTable = new System.Data.DataTable(GvStaffEntity.TableName);

            // The user-center helper is opened first and closed last. Both the activity log and
            // the exception log in the catch blocks write through it, so it must stay open for the
            // whole business step.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The log entry is written before the query runs, so a failed log insert stops
                    // the query from running at all. string.Join throws ArgumentNullException when
                    // values is null, and that also happens before any business access. With
                    // values {"1","2"} the condition text reads "fieldName in (1,2)".
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetDataTable01，返回DT：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")", MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the user-center try block. Its catch
                    // can then still log through userCenterDbHelper before the outer finally
                    // closes that connection.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The manager builds the IN query from fieldName and values and always
                            // passes the sort-code column as the ordering.
                            dataTable = gvStaffManager.GetDataTable(fieldName, values, GvStaffEntity.FieldSortCode);
                            // The table name is set again after the call, so the returned table
                            // carries the entity table name whatever name the manager's table had.
                            dataTable.TableName = GvStaffEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A failure in the business step is logged here and then rethrown. The
                            // outer catch receives the same exception and logs it again before
                            // passing it to the caller.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on success and
                            // on failure alike. The using block then disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch sees failures from opening the user-center database, from
                    // writing the log entry, and from everything rethrown by the inner catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed only after the business helper has been
                    // closed and disposed, which keeps logging possible until the very end.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取表格数据(采用 SQL 条件查询)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">设置 Select 要取出的数据列</param>
        /// <param name="whereSql">设置 Where SQL 语句</param>
        /// <param name="sort">排序</param>
        /// <returns>表格数据</returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // The timing starts before the sort default is applied, so the default itself is
            // included in the measured time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null or empty sort falls back to the sort-code column. For example, sort ""
            // becomes GvStaffEntity.FieldSortCode, and the log line on 115 shows that substituted
            // value.
            if (string.IsNullOrEmpty(sort))
            {
                sort = GvStaffEntity.FieldSortCode;
            }
            // This placeholder is overwritten once the manager returns its table.
            System.Data.DataTable dataTable = new System.Data.DataTable(GvStaffEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The raw whereSql text is logged as given, and null selectField or whereSql
                    // values simply turn into empty text in the concatenation.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetDataTable02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort, MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // whereSql is passed through to the manager as SQL text rather than as
                            // parameters, and selectField chooses the columns to return.
                            dataTable = gvStaffManager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = GvStaffEntity.TableName;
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
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取表格数据(采用参数化查询条件获取数据表)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询条件参数列表</param>
        /// <param name="selectField">设置 Select 要取出的数据列</param>
        /// <param name="sort">排序</param>
        /// <returns>表格数据</returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // This overload mirrors the whereSql version, except that the filter arrives as
            // name/value pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            if (string.IsNullOrEmpty(sort))
            {
                // A missing sort defaults to the sort-code column here, just as in the whereSql
                // overload.
                sort = GvStaffEntity.FieldSortCode;
            }
            System.Data.DataTable dataTable = new System.Data.DataTable(GvStaffEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetDataTable03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort, MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The manager applies the key/value pairs as the query conditions.
                            // Note that the argument order here is selectField, parameters, sort,
                            // which differs from this method's own signature.
                            dataTable = gvStaffManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = GvStaffEntity.TableName;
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
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取分页表格数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">输出记录总数</param>
        /// <param name="sort">排序,如Id Desc</param>
        /// <param name="pageIndex">当前页索引</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">设置 Select 要取出的数据列</param>
        /// <param name="whereSql">设置 Where SQL 语句</param>
        /// <param name="group">设置分组SQL语句</param>
        /// <returns>表格数据</returns>
        public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the plain GetDataTable overloads, this method does not default sort, so the
            // caller's sort text, such as "Id Desc", reaches the paging query exactly as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            System.Data.DataTable dataTable = new System.Data.DataTable(GvStaffEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The page index is logged, but the page size is not.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetDataTableByPage01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex, MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Paging goes through DbLogic rather than the manager. The Id column
                            // serves as the key column, and recordCount is set by DbLogic. When
                            // this call throws, the method throws as well, so the caller never
                            // reads an unassigned count.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, GvStaffEntity.TableName, GvStaffEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The name is reset here because DbLogic builds the table itself.
                            dataTable.TableName = GvStaffEntity.TableName;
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
            return dataTable;
        }
        #endregion

        #region public GvStaffEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public GvStaffEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The entity starts as null and is replaced by whatever the manager returns for this
            // id.
            GvStaffEntity entity = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The lookup id is written to the log before the read runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetEntity01，获取实体 Id：" + id, MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The result is returned as the manager produced it; this method adds
                            // no not-found handling of its own.
                            entity = gvStaffManager.GetEntity(id);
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
            return entity;
        }
        #endregion

        #region public GvStaffEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">代码</param>
        /// <returns>实体</returns>
        public GvStaffEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in GetEntity, the result is whatever GetEntityByCode returns, with no extra check
            // added here.
            GvStaffEntity entity = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetEntityByCode，获取实体 Code：" + code, MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The manager resolves the entity by its code column instead of its
                            // key.
                            entity = gvStaffManager.GetEntityByCode(code);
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
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据代码获取主键值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">代码</param>
        /// <returns>表主键值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetIdByCode，根据 Code：" + code + "，获取 Id", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // Reads the Id column of the row whose Code equals code. This produces
                            // the same value as the id-based GetProperty overload, only reached
                            // from the code side.
                            result = gvStaffManager.GetProperty(new KeyValuePair<string, object>(GvStaffEntity.FieldCode, code), GvStaffEntity.FieldId);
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
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 根据主键，获取数据列
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">主键值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Both the id and the requested column name are recorded before the read runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField, MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The id is wrapped as an Id=id condition, so this reuses the
                            // single-condition manager lookup and returns targetField as a string.
                            result = gvStaffManager.GetProperty(new KeyValuePair<string, object>(GvStaffEntity.FieldId, id), targetField);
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
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取表格数据中的行指定列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">查询条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>返回一个代码对象</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // parameter.Value.ToString() throws NullReferenceException when the value is
                    // null. That happens before the business database is opened, so a null value
                    // cannot reach the query through this method.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField, MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The condition pair and the target column go straight to the manager.
                            result = gvStaffManager.GetProperty(parameter, targetField);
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
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取数据表中的行指定列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>返回一个对象</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // For logging, the condition list is turned into text the same way as in the
                    // list-based GetDataTable.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField, MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // All pairs in parameters form the row condition, and a single value
                            // of targetField is returned as a string.
                            result = gvStaffManager.GetProperty(parameters, targetField);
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据主键，更新数据表属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">主键值</param>
        /// <param name="parameters">更新字段及值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The count stays 0 if the method fails; in that case the exception propagates and the
            // 0 is never returned.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Nothing is logged at this point. The entry is written only after the update,
                    // so it can include the change log.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The change log is built before SetProperty runs. Swapping the two
                            // calls would build it after the row had already been changed.
                            string updateLog = gvStaffManager.GetUpdateLog(id, parameters);
                            // Returns the count of affected rows reported by the manager for this
                            // id.
                            result = gvStaffManager.SetProperty(id, parameters);
                            // No transaction is opened here. If this log insert fails, the update
                            // has already run and is not undone by this method, yet the caller
                            // still receives the exception.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "SetProperty01，更新数据 (Id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // Resolves the Id of the row matching the single condition and updates
                            // only that id. The update is driven by whatever value this lookup
                            // returns.
                            string id = gvStaffManager.GetProperty(whereParameter, GvStaffEntity.FieldId);
                            // The change log is again taken before the update, for the resolved
                            // id.
                            string updateLog = gvStaffManager.GetUpdateLog(id, parameters);
                            result = gvStaffManager.SetProperty(id, parameters);
                            // The log records the resolved id rather than the original condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "SetProperty02，更新(Id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新数据列
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">更新数据列参数参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);

                            // Every row matching the conditions is turned into its id, and each id
                            // is then updated separately.
                            string[] ids = gvStaffManager.GetProperties(whereParameters, GvStaffEntity.FieldId);
                            // An empty id array skips the loop, so the method returns 0 and writes
                            // no log entry.
                            foreach (string id in ids)
                            {
                                string updateLog = gvStaffManager.GetUpdateLog(id, parameters);
                                // The per-id counts are added together. For example, three ids
                                // that each report 1 give a result of 3.
                                result += gvStaffManager.SetProperty(id, parameters);
                                // One log entry is written per id. No transaction is opened in
                                // this method, so updates made before a failure are not undone
                                // here.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "SetProperty03，更新(id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 更新数列属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">条件数据列</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // A transaction wraps the lookup and all the updates, so the rows
                            // either all change or, through the rollback in the catch, none of
                            // them do.
                            dbHelper.BeginTransaction();

                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // Rows whose name column holds any of the values are resolved to their
                            // ids inside the transaction.
                            string[] ids = gvStaffManager.GetProperties(name, values, GvStaffEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This overload sets a single column/value pair, so both the
                                // change log and the update take one KeyValuePair.
                                string updateLog = gvStaffManager.GetUpdateLog(id, parameter);
                                result += gvStaffManager.SetProperty(id, parameter);
                                // The log goes through the user-center connection, which is
                                // outside the business transaction. Entries already written for
                                // earlier ids remain even if a later step rolls the business
                                // changes back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "SetProperty04，更新(id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                            // Commit happens only after every id has been updated and logged.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before the exception is logged, so the business
                            // changes are undone whether or not logging succeeds.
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新数列属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">条件数据列</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // As in the single-pair overload, the lookup and every update share
                            // one transaction.
                            dbHelper.BeginTransaction();

                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // ids is filled by one of the two branches below.
                            string[] ids = null;
                            // When name is "id" in any letter case, such as "Id" or "ID", the
                            // values are taken as ids directly and the lookup query is skipped.
                            // For example, values {5, null} become ids {"5", null}. Any other name
                            // is resolved through GetProperties. A null name throws
                            // NullReferenceException on ToLower, which rolls back the transaction
                            // that was just begun.
                            if (name.ToLower() != "id")
                                ids = gvStaffManager.GetProperties(name, values, GvStaffEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each id, including a null one coming from the direct branch, is
                            // passed to GetUpdateLog and SetProperty unchanged.
                            foreach (string id in ids)
                            {
                                string updateLog = gvStaffManager.GetUpdateLog(id, parameters);
                                result += gvStaffManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "SetProperty05，更新(id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                            // The commit follows all updates and their log entries.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call before the error is logged and
                            // rethrown.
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
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">源键值数组</param>
        /// <param name="updateField">更新的数据列</param>
        /// <param name="updateValues">更新的数据列值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);

                            // The ids and updateValues arrays are parallel and must be the same
                            // length. A null array throws NullReferenceException on .Length
                            // instead of reaching this message.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch is logged here, and the enclosing catch blocks log
                                // it again as the exception passes through them.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction begins only after the length check has passed.
                            dbHelper.BeginTransaction();

                            // j walks updateValues in step with the foreach over ids. For example,
                            // ids {"a","b"} with values {"x","y"} sets a to x and b to y.
                            int j = 0;
                            foreach (string id in ids)
                            {
                                // A single-column pair is built for the current position. Its
                                // change log is taken before the update, but it is used only in
                                // this loop and is not written to the activity log.
                                string updateLog = gvStaffManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                // The affected counts are summed across all ids.
                                result += gvStaffManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                j++;
                            }
                            // A single summary entry lists all ids and all values. It is written
                            // before the commit, so a failure while logging rolls back the whole
                            // batch.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）", MethodBase.GetCurrentMethod());
                            // Commit runs only after the summary log has been written.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the loop or in the summary log undoes all the updates
                            // in this batch.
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
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 通过Code批量更新数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">源键值数组</param>
        /// <param name="updateField">更新的数据列</param>
        /// <param name="updateValues">更新的数据列值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // There is no length check here. updateValues[j] throws
                            // IndexOutOfRangeException when there are fewer values than codes, and
                            // that rolls back the batch; extra values beyond the number of codes
                            // are ignored.
                            dbHelper.BeginTransaction();
                            // j pairs each code with the value at the same position, as in
                            // SetBatchProperties.
                            int j = 0;
                            foreach (string code in codes)
                            {
                                // Each row is matched by its Code column and updated directly
                                // through the manager, without first resolving an id or building a
                                // change log.
                                result += gvStaffManager.SetProperty(new KeyValuePair<string, object>(GvStaffEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[j]));
                                j++;
                            }
                            // One summary entry covers the whole batch and is written before the
                            // commit.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）", MethodBase.GetCurrentMethod());
                            // The updates stay uncommitted until the summary log has been written
                            // successfully.
                            dbHelper.CommitTransaction();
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
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取列值数组
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="fieldName">条件数据列</param>
        /// <param name="values">条件值对象数组</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The log shows the condition as "fieldName in (v1,v2)". A null values array
                    // throws in string.Join before the query runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField, MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // Returns the targetField value of every row whose fieldName is in
                            // values.
                            result = gvStaffManager.GetProperties(fieldName, values, targetField);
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
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取列值数组
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The condition list is turned into text for the log, and the target column is
                    // named as well.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField, MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // Returns one string per matching row for the target column.
                            result = gvStaffManager.GetProperties(whereParameters, targetField);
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
            return result;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, GvStaffEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public string Add(BaseUserInfo userInfo, GvStaffEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // result starts empty and is replaced with the key returned by AddEntity.
            string result = string.Empty;
            // statusCode is set up front, while statusMessage is assigned only on the success
            // path; a failure leaves the method through an exception instead.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // AddEntity returns the new row's key as a string, and that key
                            // becomes this method's return value.
                            result = gvStaffManager.AddEntity(entity);
                            // The status is fixed at OKAdd here whenever AddEntity returns without
                            // throwing, unlike the identity overload, which takes its status from
                            // the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the status code into the message handed back to
                            // the caller.
                            statusMessage = gvStaffManager.GetStateMessage(statusCode);
                            // The log is written after the insert so that it can carry the new
                            // key. No transaction is used, so a failed log leaves the row inserted
                            // while the caller still gets the exception.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "Add，新增实体(Id:" + result + ")", MethodBase.GetCurrentMethod());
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
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, GvStaffEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, GvStaffEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // result stays 0 unless UpdateEntity returns a count.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    string updateLog = string.Empty;

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The change log is built from the entity before UpdateEntity writes
                            // it.
                            updateLog = gvStaffManager.GetUpdateLog(entity);
                            // UpdateEntity returns the affected row count, and that count is what
                            // this method returns.
                            result = gvStaffManager.UpdateEntity(entity);
                            // The status is fixed at OKUpdate whenever UpdateEntity returns
                            // without throwing.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = gvStaffManager.GetStateMessage(statusCode);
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
                        // This log runs after the business connection has been closed, outside the
                        // inner try. A failure here is caught only by the outer catch, and the
                        // update has already been written.
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "Update，更新日志(Id:" + entity.Id.ToString() + ")：" + updateLog, MethodBase.GetCurrentMethod());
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
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">主键Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The id is logged before the soft-delete runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "SetDeleted01，设置删除标志(Id:" + id + ")", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // Marks the row with this id through the manager's SetDeleted, passing
                            // false as the second argument, and returns the affected count.
                            result = gvStaffManager.SetDeleted(id, false);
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
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // As in the single-pair GetProperty, a null parameter value throws here before
                    // the business database is opened.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "SetDeleted02，设置删除标志，条件：" + parameter.Key + "=" + parameter.Value.ToString(), MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The single condition is wrapped in a one-element array so that the
                            // array overload of the manager's SetDeleted can handle it.
                            result = gvStaffManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The condition list is turned into text for the log before the soft-delete
                    // runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "SetDeleted03，设置删除标志：" + ConvertUtil.ParametersToString(parameters), MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // Every pair in parameters forms the condition for the rows to mark;
                            // false is passed as the second argument, as in the id overload.
                            result = gvStaffManager.SetDeleted(parameters, false);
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
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据代码设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">代码</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Nothing is logged yet, because the entry needs the id resolved below.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The code is resolved to an id first, and that id then drives the
                            // same SetDeleted call used by the id overload.
                            string id = gvStaffManager.GetIdByCode(code);
                            // No transaction spans the lookup and the delete, and whatever id the
                            // lookup returned is passed on as it is.
                            result = gvStaffManager.SetDeleted(id, false);
                            // The resolved id is logged after the row has been marked.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "SetDeletedByCode，设置删除标志(Id:" + id + ")", MethodBase.GetCurrentMethod());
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
            return result;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, GvStaffEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entities">实体集</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public string BatchAdd(BaseUserInfo userInfo, GvStaffEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string result = string.Empty;
            // statusCode starts empty and is set to OKAdd after all the inserts succeed.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction is begun before the manager is created, so every
                            // AddEntity call in the loop belongs to it.
                            dbHelper.BeginTransaction();
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // An empty entities array skips the loop; the method then still
                            // reports OKAdd and returns an empty string.
                            foreach (GvStaffEntity entity in entities)
                            {
                                // result is overwritten on each pass, so the method returns only
                                // the key of the last entity inserted. For example, three entities
                                // return the third key.
                                result = gvStaffManager.AddEntity(entity);
                                // Each insert is logged through the user-center connection. Those
                                // entries are not part of the business transaction and are kept
                                // even if the batch is later rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "BatchAdd，批量新增实体(Id:" + result + ")", MethodBase.GetCurrentMethod());
                            }
                            // OKAdd is set only after every entity has been inserted.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = gvStaffManager.GetStateMessage(statusCode);
                            // Committing after the status message means that a failure in
                            // GetStateMessage also rolls back the inserts.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all the inserts from this call before the error is logged and
                            // rethrown.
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
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, GvStaffEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entities">实体集</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, GvStaffEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // A single transaction covers all the entity updates in this batch.
                            dbHelper.BeginTransaction();

                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            foreach (GvStaffEntity entity in entities)
                            {
                                // Each change log is built before the corresponding UpdateEntity
                                // call.
                                string updateLog = gvStaffManager.GetUpdateLog(entity);
                                // The affected counts are summed. For example, two entities that
                                // each update one row return 2.
                                result += gvStaffManager.UpdateEntity(entity);
                                // One log entry is written per entity, outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "BatchUpdate，批量更新实体(Id:" + entity.Id + ")：" + updateLog, MethodBase.GetCurrentMethod());

                            }
                            // OKUpdate is set only after every entity in the array has been
                            // updated.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = gvStaffManager.GetStateMessage(statusCode);
                            // The commit is the last step, so a failure anywhere above rolls back
                            // the whole batch.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update in this batch.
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
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">主键集</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // All ids are logged before any row is marked. A null ids array throws in
                    // string.Join at this point.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids), MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The transaction is begun after the manager is created, but before
                            // the only write.
                            dbHelper.BeginTransaction();
                            // The manager marks all the ids in one call, with false passed as in
                            // the single-id SetDeleted.
                            result = gvStaffManager.SetDeleted(ids, false);
                            // Commits the soft-delete of every id in the array.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the soft-delete if the manager call fails.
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
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 根据代码集批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">代码集</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // Codes are resolved to ids before the transaction begins, so this
                            // read is not part of it.
                            string[] ids = gvStaffManager.GetProperties(GvStaffEntity.FieldCode, codes, GvStaffEntity.FieldId);
                            // Only the soft-delete itself runs inside the transaction.
                            dbHelper.BeginTransaction();
                            // Marks every resolved id. Codes that match no row add nothing to the
                            // id array.
                            result = gvStaffManager.SetDeleted(ids, false);
                            // The commit comes before the log entry.
                            dbHelper.CommitTransaction();
                            // Because this log runs after the commit, a logging failure leaves the
                            // rows marked while the exception still reaches the caller, and the
                            // rollback in the catch comes after the commit.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "BatchDeleteByCodes，批量设置删除标志 Ids：" + string.Join(",", ids), MethodBase.GetCurrentMethod());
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
            return result;
        }
        #endregion
        #region public string Add(BaseUserInfo userInfo, GvStaffEntity entity, bool identity, out string statusCode, out string statusMessage) 新增
        /// <summary>
        /// 新增
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="identity">自增列</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回提示信息</param>
        /// <returns>新增记录的主键</returns>
        /// </summary>
        public string Add(BaseUserInfo userInfo, GvStaffEntity entity, bool identity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string result = string.Empty;
            // statusCode is set by the manager's Add call below rather than fixed by this method.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // A generic entry is logged before the insert, so it carries no key.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GvStaffManager gvStaffManager = new GvStaffManager(dbHelper, userInfo);
                            // The manager's Add reports its own status through statusCode, so the
                            // code returned to the caller comes from the manager instead of being
                            // fixed at OKAdd.
                            result = gvStaffManager.Add(entity, out statusCode);
                            // The message is looked up from whatever status the manager reported.
                            statusMessage = gvStaffManager.GetStateMessage(statusCode);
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
            // Like every other method, this one stops the timing only when it finishes without an
            // exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
