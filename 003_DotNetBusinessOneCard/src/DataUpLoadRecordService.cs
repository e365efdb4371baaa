/*
 * Serves upload-record rows over WCF, each public method wrapping one call, or a loop of calls, on
 * a DataUpLoadRecordManager. Every public method other than the constructor opens a helper on the
 * user-center database for operation and exception logging. It then nests a second helper on the
 * business database for the manager, so the business connection always closes first. Exceptions
 * are logged through the user-center helper and rethrown, so EndDebug runs only on success.
 * SetProperty04 and 05, the SetBatch methods and the Batch methods wrap their writes in a
 * business-database transaction that is rolled back on any exception; the other methods run
 * without one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// DataUpLoadRecord
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class DataUpLoadRecordService : System.MarshalByRefObject, IDataUpLoadRecordService, IDataUpLoadRecordServiceAuto
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DataUpLoadRecordService()
        {
        }
        /// <summary>
        /// serviceName
        /// </summary>
        private string serviceName = "DataUpLoadRecord";
        /// <summary>
        /// Both connection strings are read from BaseSystemInfo once, when the service instance is
        /// constructed, so an instance keeps using the values it started with. This one is opened
        /// by each method's outer helper, which carries the operation log and exception records.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Opened by the inner helper in each method; every DataUpLoadRecordManager, and the paging
        /// call in GetDataTableByPage, works against this business database.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region GetDataTable(DataTable)
        #region 获取数据表01 -- GetDataTable(获取数据表)
        /// <summary>
        /// 获取数据表 -- GetDataTable(获取数据表)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">取值列名</param>
        /// <param name="values">取值范围</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that EndDebug needs at the end. Every failure path
            // below rethrows, so EndDebug is reached only when the method succeeds, and a failed
            // call leaves no end record.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException when values is null, so a null array fails
            // here, before any connection is opened and before the exception logging below can
            // record it. Example: fieldName "Code" with values {"A","B"} logs the condition Code
            // in (A,B).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder that the manager's result replaces on success; it is never returned
            // after a failure, because the exception propagates instead.
            DataTable dataTable = new DataTable(DataUpLoadRecordEntity.TableName);
            // The factory picks the helper type from the configured user-center database type; the
            // using block disposes the helper after the finally block below has closed it.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection has to be open before BaseLogManager or
                    // BaseExceptionManager is called, since both are handed this helper.
                    helper.Open(UserCenterDbConnection);
                    // Read methods write their operation log entry here, before the business query
                    // runs, so the entry exists even when the query then fails.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // A separate helper is made for the business database because its type and
                    // connection string come from different BaseSystemInfo settings than the
                    // user-center ones.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The manager created next is built on this helper, so the connection
                            // must be opened first.
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Rows are selected where fieldName matches any of the values, ordered
                            // by the entity's sort-code field; callers of this overload cannot
                            // choose the order.
                            dataTable = dataUpLoadRecordManager.GetDataTable(fieldName, values, DataUpLoadRecordEntity.FieldSortCode);
                            // The name is set again after the query so the returned table always
                            // carries the entity's table name; a DataTable needs a non-empty name
                            // to be serialized, which a WCF reply requires.
                            dataTable.TableName = DataUpLoadRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The failure is recorded through the user-center helper, which is
                            // still open here even when the business connection is the one that
                            // failed.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure, and before the outer finally closes
                            // the user-center connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions rethrown by the inner catch also arrive here and are passed to
                    // LogException again. This catch also handles failures in opening the
                    // user-center connection or writing the operation log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // By the time this runs the inner using block has already closed the business
                    // helper, so the user-center connection stays open for the whole call.
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // On success this is the manager's table under the entity's table name; failures never
            // reach this line.
            return dataTable;
        }

        #endregion
        #region 获取数据表02 -- GetDataTable(获取数据表)
        /// <summary>
        /// 获取数据表 -- GetDataTable(获取数据表)，在Default数据库
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">过滤字段，多字段间以逗号隔开</param>
        /// <param name="whereSql">筛选条件</param>
        /// <param name="sort">排序条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort may be null; string concatenation treats null as
            // empty text, so the log line is still written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code field; any non-empty sort is passed
            // through exactly as given.
            if (String.IsNullOrEmpty(sort))
            {
                // Example: sort "" becomes DataUpLoadRecordEntity.FieldSortCode, while sort "Id
                // desc" stays unchanged.
                sort = DataUpLoadRecordEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(DataUpLoadRecordEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // The three strings are forwarded as they are; sort is the only one
                            // this method may have replaced.
                            dataTable = dataUpLoadRecordManager.GetDataTable(selectField, whereSql, sort);
                            // Whatever name the manager gave the table is replaced, for the same
                            // serialization reason as in the first overload.
                            dataTable.TableName = DataUpLoadRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        #endregion
        #endregion

        #region GetDataTable(SelectTable)
        #region 获取数据表03 -- GetDataTable(获取数据表)
        /// <summary>
        /// 获取数据表 -- GetDataTable(获取数据表)，在Default数据库
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">过滤字段，多字段间以逗号隔开</param>
        /// <param name="parameters">参数，支持多个参数</param>
        /// <param name="sort">排序条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list only for this log line;
            // the list itself goes on to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the whereSql overload: an empty or null sort becomes the sort-code
            // field.
            if (String.IsNullOrEmpty(sort))
            {
                sort = DataUpLoadRecordEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(DataUpLoadRecordEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The entry is written before the business connection opens, so a later
                    // failure leaves this entry plus an exception record.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // The conditions arrive as key/value pairs instead of a SQL string.
                            // The manager takes selectField first and the parameter list second,
                            // the reverse of this method's own parameter order.
                            dataTable = dataUpLoadRecordManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = DataUpLoadRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion
        #endregion

        #region GetDataTableByPage
        #region 取分页数据表01 -- GetDataTableByPage(DataTable)
        /// <summary>
        /// 取分页数据表 -- GetDataTableByPage(DataTable)，在Default数据库
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录行数</param>
        /// <param name="sort">排序字符，必须，如：列1 asc 或 列1 desc，注意用空格隔开，默认按id主键排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">记录数/页</param>
        /// <param name="selectField">过滤列，多列间用逗号隔开</param>
        /// <param name="whereSql">过滤列</param>
        /// <param name="group">分组列，多列间用逗号隔开</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the log; pageSize and group are not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(DataUpLoadRecordEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // As in the other read methods, the operation entry precedes the query and
                    // carries no condition text.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging calls DbLogic directly instead of the manager, passing the
                            // table name and the Id field alongside sort. Unlike the other table
                            // getters, sort gets no default and is forwarded as given. recordCount
                            // is filled by this call; every failure rethrows, so the out parameter
                            // only needs a value on this success path.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, DataUpLoadRecordEntity.TableName, DataUpLoadRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed here too, because DbLogic's table goes back to the caller
                            // through the same WCF reply.
                            dataTable.TableName = DataUpLoadRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion
        #endregion

        #region GetEntity
        #region 取实体01 -- GetEntity(根据Id取实体对象)
        /// <summary>
        /// 取实体 -- GetEntity(根据Id取实体对象)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">唯一值</param>
        /// <returns>对象实体</returns>
        public DataUpLoadRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and takes whatever the manager's GetEntity returns for the id.
            DataUpLoadRecordEntity dataUpLoadRecordEntity = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The entry holds only the label and method; the requested id appears only in
                    // the LogUtil line above.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Lookup by primary key, on the business connection opened just above.
                            dataUpLoadRecordEntity = dataUpLoadRecordManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataUpLoadRecordEntity;
        }
        #endregion
        #region GetEntityByCode -- 使用编号获取实体对象
        /// <summary>
        /// 使用编号获取实体对象
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">业务编号</param>
        /// <returns>实体</returns>
        public DataUpLoadRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the code being looked up; the operation log entry below does not include it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            DataUpLoadRecordEntity dataUpLoadRecordEntity = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Looks the row up by its business code rather than its primary key.
                            dataUpLoadRecordEntity = dataUpLoadRecordManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataUpLoadRecordEntity;
        }
        #endregion
        #endregion

        #region 根据一个或多个列信息获唯一值(Id)
        #region 根据编号取Id -- GetIdByCode
        /// <summary>
        /// 根据编号取Id -- GetIdByCode
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned on purpose: the only assignment is on the success path, and the
            // compiler accepts that because every other path ends by throwing.
            string id;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Finds the row whose code column equals code and returns its Id
                            // column as a string. If several rows share the code, the manager's
                            // GetProperty decides which value comes back.
                            id = dataUpLoadRecordManager.GetProperty(new KeyValuePair<string, object>(DataUpLoadRecordEntity.FieldCode, code), DataUpLoadRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion
        #endregion

        #region 根据唯一值(Id)获取数据列作为 String 输出
        #region  根据Code获取Name -- GetNameByCode
        /// <summary>
        /// 根据Code获取Name -- GetNameByCode
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Receives the name column of the row matched by code.
            string Name;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Same lookup shape as GetIdByCode, but the target is the name column:
                            // the code column is matched and the name returned.
                            Name = dataUpLoadRecordManager.GetProperty(new KeyValuePair<string, object>(DataUpLoadRecordEntity.FieldCode, code), DataUpLoadRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return Name;
        }
        #endregion
        #region  根据Id获取Name -- GetNameById
        /// <summary>
        /// 根据Id获取Name -- GetNameById
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键值</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Receives the name column of the row matched by primary key.
            string Name;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Matches the primary key column instead of the code column;
                            // everything else matches GetNameByCode.
                            Name = dataUpLoadRecordManager.GetProperty(new KeyValuePair<string, object>(DataUpLoadRecordEntity.FieldId, Id), DataUpLoadRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return Name;
        }
        #endregion
        #endregion
        #region 获取属性
        #region 获取属性01 -- GetProperty
        /// <summary>
        /// 获取属性01 -- GetProperty
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the requested column are written to the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string property;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // The condition is fixed to the Id column, while targetField can be
                            // any column the caller names. Example: id "42" with targetField
                            // FieldName gives the same value as GetNameById(userInfo, "42").
                            property = dataUpLoadRecordManager.GetProperty(new KeyValuePair<string, object>(DataUpLoadRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion
        #region 获取属性02 -- GetProperty
        /// <summary>
        /// 获取属性02 -- GetProperty
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called directly, so a null Value throws
            // NullReferenceException here, after StartDebug but before any database logging.
            // KeyValuePair is a struct, so parameter itself cannot be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string property;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Unlike overload 01, the caller picks the condition column through
                            // parameter.Key.
                            property = dataUpLoadRecordManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion
        #region 获取属性03 -- GetProperty
        /// <summary>
        /// 获取属性03 -- GetProperty
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered as text for the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string property;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // All pairs are passed together as one filter; the manager decides how
                            // they combine.
                            property = dataUpLoadRecordManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion
        #endregion

        #region SetProperty(更新属性列)
        #region 根据id设置列值
        /// <summary>
        /// 根据唯一值(id)设置一个或多个列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the update completes.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No operation entry is written before the change here; it is added after
                    // SetProperty so it can carry the update log.
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // The update log is built before SetProperty runs, so anything it
                            // reads from the stored row reflects the values prior to this change.
                            // Swapping the two calls would change what the log compares against.
                            string log = dataUpLoadRecordManager.GetUpdateLog(id, parameters);

                            // Runs without a transaction: if the operation log below then fails to
                            // write, the update already made stays in the database while the
                            // caller still receives the exception.
                            result = dataUpLoadRecordManager.SetProperty(id, parameters);
                            // The entry text joins the id with the update log computed before the
                            // write.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region 根据一个或多个条件设置一个或多列的值
        /// <summary>
        /// 根据一个条件设置一个或多列的值 -- SetProperty
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">固定参数</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString is used on both the single condition pair and the update list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Resolves the condition to one Id through GetProperty, so only that
                            // single row is updated even when more rows match whereParameter.
                            string id = dataUpLoadRecordManager.GetProperty(whereParameter, DataUpLoadRecordEntity.FieldId);

                            // The log and the write both use the resolved id, not the original
                            // condition.
                            string log = dataUpLoadRecordManager.GetUpdateLog(id, parameters);
                            result = dataUpLoadRecordManager.SetProperty(id, parameters);
                            // result is whatever SetProperty reports for that one Id.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
        #region 根据多个条件设置一个或多列的值
        /// <summary>
        /// 根据多个条件设置一个或多列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">参数列表</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both condition and update lists are rendered into the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Collects the Id of every row matching whereParameters, then updates
                            // them one at a time. An empty result leaves result at 0 and writes no
                            // operation entry.
                            string[] ids = dataUpLoadRecordManager.GetProperties(whereParameters, DataUpLoadRecordEntity.FieldId);
                            // No transaction surrounds this loop, so if an update fails partway,
                            // rows updated in earlier iterations stay changed.
                            foreach (string id in ids)
                            {
                                string log = dataUpLoadRecordManager.GetUpdateLog(id, parameters);
                                // Counts add up across rows: three matching ids each reporting 1
                                // give a result of 3.
                                result += dataUpLoadRecordManager.SetProperty(id, parameters);
                                // One operation entry per updated row, each with its own id and
                                // update log.
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region 与编码无关的属性修改

        #region 根据一个条件批量置属性值
        /// <summary>
        /// 根据一个条件批量设置属性值 -- SetProperty
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名:targetField</param>
        /// <param name="values">值列表</param>
        /// <param name="parameter">设置值参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over an object array calls ToString on each element; a null values array
            // throws here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and every
                            // update run inside it on this helper.
                            dbHelper.BeginTransaction();
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Ids come from rows whose column name holds any of the values; the
                            // single new value in parameter is then written to each.
                            string[] ids = dataUpLoadRecordManager.GetProperties(name, values, DataUpLoadRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = dataUpLoadRecordManager.GetUpdateLog(id, parameter);
                                // The same one-pair update is applied to each row; result is the
                                // sum of the counts each call reports.
                                result += dataUpLoadRecordManager.SetProperty(id, parameter);
                                // These entries go through the user-center helper, outside the
                                // business transaction, so they stay even if the transaction is
                                // later rolled back.
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Committed only after every row is updated, so on an exception none
                            // of the updates remain.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback happens before the exception is logged and rethrown,
                            // undoing every update made in the loop.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 根据一个条件批量置多个属性值
        /// <summary>
        /// 根据一个条件批量置多个属性值 -- SetProperty
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名:targetField</param>
        /// <param name="values">值列表</param>
        /// <param name="parameters">设置值参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the condition column with its values and the list of columns to set.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // As in SetProperty04, the lookup and all updates share this
                            // transaction.
                            dbHelper.BeginTransaction();
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            string[] ids = null;
                            // When the condition column is Id itself, the values are used directly
                            // as ids and no lookup happens; ToLower makes "Id", "ID" and "id" all
                            // take this branch. Example: name "ID" with values {5, null, "a7"}
                            // gives ids {"5", null, "a7"} without querying. A null name throws
                            // NullReferenceException here, and the transaction is rolled back.
                            if (name.ToLower() == "id")
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            else
                                ids = dataUpLoadRecordManager.GetProperties(name, values, DataUpLoadRecordEntity.FieldId);

                            // Every id, including any null produced by the conversion above, goes
                            // through GetUpdateLog and SetProperty in turn.
                            foreach (string id in ids)
                            {
                                string log = dataUpLoadRecordManager.GetUpdateLog(id, parameters);
                                // Several columns are written per row here, against the single
                                // pair in SetProperty04.
                                result += dataUpLoadRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Committed after the last row, so the whole batch stands or falls
                            // together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetBatchProperties -- 批量设置列值
        /// <summary>
        /// 批量设置列值 -- SetBatchProperties
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键列表</param>
        /// <param name="updateField">目标列</param>
        /// <param name="updateValues">目标值列表</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log line, so a null ids or updateValues throws here,
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // Unlike the other write methods, this one records a start entry before any
                    // update, then one entry per row inside the loop.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Ids and values are paired by position, so both arrays must have the
                            // same length. Example: ids {"a","b"} with values {"1"} throw here
                            // before any row changes, while ids {"a","b"} with values {"1","2"}
                            // set a to 1 and b to 2.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                throw ex;
                            }
                            else
                            {
                                // The transaction begins only once the length check has passed.
                                dbHelper.BeginTransaction();
                                // i tracks the position in ids so the matching entry of
                                // updateValues is used.
                                int i = 0;
                                foreach (string id in ids)
                                {
                                    // The same one-pair update is built twice, once for the log
                                    // and once for the write; both must use the same index.
                                    string log = dataUpLoadRecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                    // Each call updates one row by id; result adds up the reported
                                    // counts.
                                    result += dataUpLoadRecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                    // Advanced after the write and its log, so the next id reads
                                    // the next value.
                                    i++;
                                }
                                // Committed only after every pair has been written.
                                dbHelper.CommitTransaction();
                            }
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 按编号批量设置属性

        #region SetBatchPropertiesByCode -- 按编号批量设置属性
        /// <summary>
        /// 按编号批量设置属性 -- SetBatchPropertiesByCode
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">目标列</param>
        /// <param name="updateValues">目标值列表</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the codes and the values they are paired with by position.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // No length check comes before this transaction. If updateValues is
                            // shorter than codes, indexing it throws IndexOutOfRangeException and
                            // the whole batch is rolled back; values beyond the length of codes
                            // are ignored.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The update is addressed by code through the manager's overload
                                // taking a condition pair, so there is no Id lookup and no update
                                // log. The entry below records only the code, field and new value.
                                result += dataUpLoadRecordManager.SetProperty(new KeyValuePair<string, object>(DataUpLoadRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Keeps the value index in step with the position in codes.
                                i++;
                            }
                            // Committed after every code has been processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #endregion
        #endregion

        #region GetProperties(获取属性列表)
        #region 获取多属性01 -- GetProperties
        /// <summary>
        /// 获取多属性01 -- GetProperties
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">取值列表</param>
        /// <param name="targetField">取值列</param>
        /// <returns>属性列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition values and the target column are both logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] property;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Returns the targetField values of all rows whose fieldName is among
                            // values, as one array; SetProperty04 and BatchSetDeleteByCodes make
                            // this same manager call with the Id field as target.
                            property = dataUpLoadRecordManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion
        #region 获取多属性02 -- GetProperties
        /// <summary>
        /// 获取多属性02 -- GetProperties
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="targetField">取值列</param>
        /// <returns>属性列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered as text for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] property;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Like overload 01, but the filter is the list of key/value pairs;
                            // SetProperty03 uses this call to find the ids it updates.
                            property = dataUpLoadRecordManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion
        #endregion

        #region 插入、更新实体
        #region 增加实体 -- Add(增加实体)
        /// <summary>
        /// 增加实体 -- Add(增加实体)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, DataUpLoadRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Initialised so the variable is definitely assigned; on success it takes the key the
            // manager returns.
            string id = string.Empty;
            // statusCode is set up front, while statusMessage is assigned only on the success
            // path; the compiler allows that because every other path ends by throwing.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // A single insert through the manager with no transaction; it returns
                            // the new row's key.
                            id = dataUpLoadRecordManager.AddEntity(entity);

                            // The status code is the enum member's name as text, and the message
                            // is looked up from it through the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dataUpLoadRecordManager.GetStateMessage(statusCode);
                            // Written after the insert, so a failed insert leaves only an
                            // exception record; if this entry fails to write, the inserted row
                            // stays in place.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region 修改实体 -- Update(修改实体)
        /// <summary>
        /// 修改实体 -- Update(修改实体)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, DataUpLoadRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the update log for the entity; it is filled before the update runs.
            string log = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Computed from the whole entity before UpdateEntity changes the row,
                            // so any read of the stored row still sees the old values.
                            log = dataUpLoadRecordManager.GetUpdateLog(entity);

                            // result is the count UpdateEntity reports; the status below is set to
                            // OKUpdate whatever that count is, including 0.
                            result = dataUpLoadRecordManager.UpdateEntity(entity);

                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dataUpLoadRecordManager.GetStateMessage(statusCode);
                            // The entry pairs the entity's Id with the update log taken before the
                            // change.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 标志删除、真删除实体
        #region SetDeleted(逻辑删除)
        /// <summary>
        /// 设置删除状态 -- logicDeteted(逻辑删除)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">唯一值</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // For this delete the entry, with its id, is written before the change, so it
                    // exists even if the manager's SetDeleted then fails.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Hands the single id to the manager's SetDeleted and returns the row
                            // count it reports.
                            result = dataUpLoadRecordManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region SetDeleted(逻辑删除)
        /// <summary>
        /// 设置删除状态 -- logicDeteted(逻辑删除)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">查询条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value is converted with ToString here and again in the operation entry, so
            // a null Value stops the call at this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The condition text is logged before the business change is attempted.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array so the manager's
                            // multi-condition SetDeleted can take it.
                            result = dataUpLoadRecordManager.SetDeleted(new[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region SetDeleted(逻辑删除)
        /// <summary>
        /// 设置删除状态 -- logicDeteted(逻辑删除)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The whole parameter list is rendered into the operation entry before any
                    // change.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // The condition list is passed in one call with no per-row loop or
                            // update log, so the count comes straight from the manager.
                            result = dataUpLoadRecordManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 按编号置状态

        #region SetDeleteByCode -- 按编号置删除状态
        /// <summary>
        /// 按编号置删除状态 -- SetDeletedByCode
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Builds a one-element condition on the code column, the same call
                            // shape SetDeleted02 uses with a caller-chosen column.
                            result = dataUpLoadRecordManager.SetDeleted(new[] { new KeyValuePair<string, object>(DataUpLoadRecordEntity.FieldCode, code) });
                            // Unlike the other SetDeleted methods, this entry is written after the
                            // change, so a failed delete leaves only an exception record and no
                            // operation entry.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #endregion

        #region 批量操作数据

        #region 批量插入数据 -- BatchAdd(批量插入数据)
        /// <summary>
        /// 批量插入数据 -- BatchAdd(批量插入数据)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">处理后的数据</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>操作成功返回主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, DataUpLoadRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each insert, so the method returns the key of the last entity only.
            // Example: three entities inserted with keys k1, k2, k3 return k3; an empty array
            // returns string.Empty with status OKAdd.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction covers every insert, so one failure rolls back the
                            // whole batch.
                            dbHelper.BeginTransaction();
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // A null entities array throws at this foreach, inside the
                            // transaction, which is then rolled back.
                            foreach (DataUpLoadRecordEntity entity in entities)
                            {
                                id = dataUpLoadRecordManager.AddEntity(entity);
                                // One entry per inserted key; these are written on the user-center
                                // connection and are not undone by a rollback.
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }

                            // Set before the commit; if the commit throws, the caller gets the
                            // exception instead of these out values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dataUpLoadRecordManager.GetStateMessage(statusCode);

                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region 批量更新(BatchUpdate)
        /// <summary>
        /// 批量更新数据 -- BatchUpdate(批量更新)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">处理后的数据</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, DataUpLoadRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            foreach (DataUpLoadRecordEntity entity in entities)
                            {
                                // Each entity's update log is taken before its own update, inside
                                // the transaction, so it also sees changes from earlier entities
                                // in the array. If the array holds the same Id twice, the second
                                // log reflects the first change.
                                string log = dataUpLoadRecordManager.GetUpdateLog(entity);
                                // result sums the counts: two entities each reporting 1 give 2.
                                result += dataUpLoadRecordManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            // Set even when the array is empty, in which case result is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dataUpLoadRecordManager.GetStateMessage(statusCode);
                            // Committed only after every entity has been updated and logged.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量设置列表状态为不可用(BatchSetDelete)
        #region 批量设置列表状态为不可用 -- BatchSetDelete(批量设置列表状态为不可用)
        /// <summary>
        /// 批量设置列表状态为不可用 -- BatchSetDelete(批量设置列表状态为不可用)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">数组主键</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // The full id list is logged before the transaction starts, so the entry stays
                    // even if the rollback below runs.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // The manager receives the whole id array in one call, inside the
                            // transaction started just above.
                            result = dataUpLoadRecordManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 批量删除数据
        /// <summary>
        /// 批量删除数据 -- BatchSetDeleteByCodes (按编码置删除状态)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">数组编码代码</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the using blocks but only read inside them, after the lookup fills
            // it.
            string[] ids = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            DataUpLoadRecordManager dataUpLoadRecordManager = new DataUpLoadRecordManager(dbHelper, userInfo);
                            // Codes are turned into ids before the transaction begins, so this
                            // lookup is not part of it; the resulting ids are what gets marked and
                            // logged.
                            ids = dataUpLoadRecordManager.GetProperties(DataUpLoadRecordEntity.FieldCode, codes, DataUpLoadRecordEntity.FieldId);

                            dbHelper.BeginTransaction();

                            // Marks the rows for the resolved ids in a single manager call.
                            result = dataUpLoadRecordManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // Logged after the commit and with the resolved ids rather than the
                            // codes, so the entry appears only once the change is committed. If
                            // the lookup returns an empty array, an empty id list is passed to
                            // SetDeleted and logged.
                            BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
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
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The count reported by SetDeleted for the resolved ids.
            return result;
        }
        #endregion
        #endregion
    }
}
