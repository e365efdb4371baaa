/*
 * Serves activity-session records to remote callers: table and paged queries, single-column reads
 * and writes, adds, updates and soft deletes, plus reserving and releasing stock. Nearly every
 * method opens a helper on the user-center database for operation and exception logs, then a
 * business-database helper that a per-call tActivitySessionManager (or DbLogic, for paging) works
 * through, and closes both in finally blocks. Batch writes wrap their business work in a
 * transaction, while single writes run without one. The reservation, pre-order and cancel methods
 * issue guarded SQL updates themselves, and they roll back and return false as soon as any update
 * changes zero rows. Between calls an instance keeps only its service name and two connection
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.ServiceModel;
using System.Reflection;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tActivitySession
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tActivitySessionService : MarshalByRefObject, ItActivitySessionService, ItActivitySessionServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager.Add call and written into each
        /// LogUtil line, so log entries from this class can be grouped by it. The three stock
        /// methods at the end write neither kind of log, so this label never appears for them.
        /// </summary>
        private string serviceName = "tActivitySession";
        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 转换为参数值
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>字符串值</returns>
        private static string ToParameterValue(object value)
        {
            // Turns a possibly null value into the string that is bound as a SQL parameter. Null
            // becomes the empty string and anything else becomes its ToString result, so an Id of
            // 42 is bound as "42". A null Id therefore produces a where clause that compares
            // against the empty string. That matches no row unless a row has an empty id, so the
            // update reports zero rows and the calling method returns false.
            return value == null ? string.Empty : value.ToString();
        }

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)/// 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">多值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug receives after the using block. A
            // call that throws leaves before that point and never reaches EndDebug. A null
            // userInfo fails no later than RealName in the next line, and a null values array
            // fails in string.Join, both before any connection is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            DataTable dtReturn = new DataTable(tActivitySessionEntity.TableName);
            // The user-center helper is opened first and stays open around the business work,
            // because both the operation log and any exception log are written through it. The
            // using statement disposes it after the finally block has already closed it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // If this Open throws, control goes straight to the outer catch, which still
                    // passes this helper to LogException before rethrowing.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business rows live on a separately configured database type and
                            // connection. For that reason a second helper is created from
                            // BusinessDbType instead of reusing the user-center one.
                            businessDbHelper.Open(BusinessDbConnection);
                            // A manager is built for this call around the open business helper and
                            // the caller's userInfo. It does not outlive this block, so no manager
                            // state carries over from one call to the next.
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // This overload gives the caller no control over ordering: the rows
                            // selected by fieldName and the values list come back sorted by
                            // FieldSortCode. Example: fieldName "Code" with values {"A1","B2"} is
                            // logged as Code in (A1,B2), and the rows are returned in sort-code
                            // order. An empty values array is logged as an empty list and is still
                            // passed to the manager.
                            dtReturn = m_tActivitySessionManager.GetDataTable(fieldName, values, tActivitySessionEntity.FieldSortCode);
                            // The name is set again after the call because dtReturn now holds the
                            // table the manager returned, not the one created above. A DataTable
                            // needs a name to be serialized, and the reply to a remote caller is
                            // serialized.
                            dtReturn.TableName = tActivitySessionEntity.TableName; //表名

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // The exception is logged through the user-center helper and then
                            // rethrown. It therefore also reaches the outer catch below, which
                            // passes it to LogException once more.
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both the
                            // success path and the failure path. This runs before the outer catch
                            // sees any exception.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Catches failures from opening the user-center connection, from writing the
                    // operation log, and from creating or opening the business helper, as well as
                    // everything the inner catch rethrows. It logs the exception and rethrows it,
                    // so the caller always receives it.
                    throw ex;
                }
                finally
                {
                    // Runs after the inner finally, so the business connection is released before
                    // the user-center one.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)/// 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // selectField, whereSql and sort are written into the text log exactly as received.
            // The sort is logged before the default below is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to FieldSortCode, and any other text passes through
            // unchanged. Example: sort null becomes FieldSortCode, while sort "X desc" is passed
            // on as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionEntity.FieldSortCode;
            }
            DataTable dtReturn = new DataTable(tActivitySessionEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // selectField and whereSql go to the manager unchanged, null included.
                            // The manager decides what a null selectField or a null whereSql
                            // selects.
                            dtReturn = m_tActivitySessionManager.GetDataTable(selectField, whereSql, sort);
                            dtReturn.TableName = tActivitySessionEntity.TableName; //表名

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)/// 获取数据
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString flattens the pairs only for the log line. The list
            // itself, unchanged, is what the manager receives.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionEntity.FieldSortCode;
            }
            DataTable dtReturn = new DataTable(tActivitySessionEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // The manager's overload takes selectField before parameters, the
                            // reverse of this method's own parameter order. Because a string and a
                            // list differ in type, swapping the two arguments here would not
                            // compile.
                            dtReturn = m_tActivitySessionManager.GetDataTable(selectField, parameters, sort);
                            dtReturn.TableName = tActivitySessionEntity.TableName; //表名

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo,out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)/// 获取分页数据
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页号</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">选择字段，缺省为所有字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only pageIndex is written into this log line. pageSize and group do not appear in
            // the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dtReturn = new DataTable(tActivitySessionEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // Paging goes through DbLogic directly rather than through a manager,
                            // and it names the table and FieldId as the key column. Unlike the
                            // other query methods, this one passes a null or empty sort on
                            // unchanged. recordCount is assigned only by this call. If the call
                            // throws, the caller gets the exception and no count.
                            dtReturn = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tActivitySessionEntity.TableName, tActivitySessionEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dtReturn.TableName = tActivitySessionEntity.TableName; //表名

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region public tActivitySessionEntity GetEntity(BaseUserInfo userInfo, string id)/// 获取实体类
        /// <summary>
        /// 获取实体类
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>实体类</returns>
        public tActivitySessionEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            tActivitySessionEntity entity = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // The manager looks the record up by id, and its result is returned as
                            // it is. The null assigned above is replaced on every path that
                            // returns normally.
                            entity = m_tActivitySessionManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public tActivitySessionEntity GetEntityByCode(BaseUserInfo userInfo, string code)/// 按编号取实体
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体类</returns>
        public tActivitySessionEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tActivitySessionEntity entity = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // Same flow as GetEntity, except that the lookup key is the record's
                            // code and the operation log names the lookup by code.
                            entity = m_tActivitySessionManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)/// 取序列表的主键
        /// <summary>
        /// 根据 Code 获取 Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">关键词的值</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            // A single condition, FieldCode equal to code, selects the row, and
                            // FieldId names the column to read. The result is one Id string,
                            // exactly as GetProperty produces it. Example: code "S01" becomes the
                            // pair (FieldCode, "S01") with FieldId as the target column.
                            propertyValue = m_tActivitySessionManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionEntity.FieldCode, code), tActivitySessionEntity.FieldId);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)/// 根据编号取名称
        /// <summary>
        /// 根据 Code 获取 Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">关键词的值</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            // Same condition as GetIdByCode, but this method reads FieldName
                            // instead of FieldId.
                            propertyValue = m_tActivitySessionManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionEntity.FieldCode, code), tActivitySessionEntity.FieldName);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)/// 根据主键取名称
        /// <summary>
        /// 根据 Id 获取 Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">关键词的值</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            // Here the key is FieldId equal to Id and the target column is
                            // FieldName. The two methods above key on the code instead.
                            propertyValue = m_tActivitySessionManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionEntity.FieldId, Id), tActivitySessionEntity.FieldName);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)/// 取一个属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">关键词的值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // The caller chooses targetField freely. Only the condition is fixed,
                            // to FieldId equal to id.
                            propertyValue = m_tActivitySessionManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionEntity.FieldId, id), targetField);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)/// 取一个属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() runs while the log line is built. A null Value therefore
            // throws a NullReferenceException here, before any connection is opened and without
            // going through the exception log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // The caller's key/value pair becomes the condition as given, column
                            // and value alike.
                            propertyValue = m_tActivitySessionManager.GetProperty(parameter, targetField);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)/// 取一个属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件值集合</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // All pairs in parameters together form the condition. The manager's
                            // GetProperty decides how they are combined.
                            propertyValue = m_tActivitySessionManager.GetProperty(parameters, targetField);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)/// 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">要修改的参数列表</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the query methods, nothing is logged before the write here. The
                    // operation log is added only after SetProperty returns, with the change
                    // description attached.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // GetUpdateLog is called before SetProperty, so anything it reads from
                            // the stored row reflects the values as they were before this update.
                            // If the call were moved after the write, it would see the row as
                            // already updated.
                            string updateLog = m_tActivitySessionManager.GetUpdateLog(id, parameters);
                            // The count the manager reports for the update is returned to the
                            // caller unchanged.
                            returnValue = m_tActivitySessionManager.SetProperty(id, parameters);
                            // The log is written only after the write has returned. A failed
                            // update therefore leaves an exception log but no operation log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)/// 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">要修改的参数列表</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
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
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // The where pair is first resolved to a single Id through GetProperty,
                            // and only that Id is updated. If several rows match the pair, the
                            // other rows are left as they are. The value of id when no row matches
                            // depends on GetProperty.
                            string id = m_tActivitySessionManager.GetProperty(whereParameter, tActivitySessionEntity.FieldId);
                            string updateLog = m_tActivitySessionManager.GetUpdateLog(id, parameters);
                            returnValue = m_tActivitySessionManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)/// 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">要修改的参数列表</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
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
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // This overload collects every matching Id with GetProperties and
                            // updates each one separately, adding up the counts. Example: three
                            // matching ids that each report 1 return 3. An empty result returns 0
                            // without writing anything.
                            string[] ids = m_tActivitySessionManager.GetProperties(whereParameters, tActivitySessionEntity.FieldId);
                            // No transaction surrounds this loop. If the update for the third id
                            // throws, the first two updates stay written while the exception
                            // propagates.
                            foreach (string id in ids)
                            {
                                string updateLog = m_tActivitySessionManager.GetUpdateLog(id, parameters);
                                returnValue += m_tActivitySessionManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)/// 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">关键词</param>
        /// <param name="values">值</param>
        /// <param name="parameter">要修改的参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int returnValue = 0;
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
                            // The transaction starts before the ids are looked up, so the lookup
                            // and every update share it. A failure on any id undoes the updates
                            // already made for earlier ids in this call.
                            businessDbHelper.BeginTransaction();

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // name is the column to match and values holds the accepted values for
                            // it. FieldId is read back for every matching row.
                            string[] ids = m_tActivitySessionManager.GetProperties(name, values, tActivitySessionEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // GetUpdateLog and SetProperty take the single pair here, not the
                                // list form that the other setters use.
                                string updateLog = m_tActivitySessionManager.GetUpdateLog(id, parameter);
                                returnValue += m_tActivitySessionManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit happens once, after the loop. On any exception the catch
                            // below rolls back first and then logs and rethrows.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction(); //回滚事务
                                                             // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)/// 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">关键词</param>
        /// <param name="values">值</param>
        /// <param name="parameters">要修改的参数列表</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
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
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            string[] ids = null;
                            // When name equals "id" in any letter case, values are taken as ids
                            // and converted directly, with null kept as null. Any other name is
                            // looked up through GetProperties. Example: name "ID" with values {5,
                            // "a7"} gives ids {"5", "a7"} without a query. A null name fails on
                            // ToLower inside the transaction, which the catch then rolls back.
                            if (name.ToLower() != "id") ids = m_tActivitySessionManager.GetProperties(name, values, tActivitySessionEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each id, including a null carried over from values, goes through
                            // GetUpdateLog and then SetProperty, and the counts are added into
                            // returnValue.
                            foreach (string id in ids)
                            {
                                string updateLog = m_tActivitySessionManager.GetUpdateLog(id, parameters);
                                returnValue += m_tActivitySessionManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction(); //回滚事务
                                                             // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)/// 设置属性
        /// <summary>
        /// 批量更新某数据的相同键
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <param name="updateField">更新的数据</param>
        /// <param name="updateValues">要更新数据的值</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined into the log text. A null ids or updateValues therefore
            // throws ArgumentNullException before any helper is created.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry is logged before any validation. A call that is rejected
                    // because the arrays do not pair up still leaves this entry.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // ids and updateValues are paired by position, so their lengths must
                            // match. A mismatch is logged and thrown before the transaction
                            // starts. Example: 3 ids with 2 values fail here, while 2 ids with 2
                            // values go on.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction begins only after the arrays are known to pair up,
                            // so it covers exactly the updates in the loop.
                            businessDbHelper.BeginTransaction();
                            int count = 0;
                            foreach (string id in ids)
                            {
                                // count is the shared position into updateValues. Example: ids
                                // {"a","b"} with values {"1","2"} set updateField to "1" on a and
                                // to "2" on b. Each step gets its own update description.
                                string updateLog = m_tActivitySessionManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                returnValue += m_tActivitySessionManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                count++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)/// 设置属性
        /// <summary>
        /// 批量更新某数据的相同键
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code数组</param>
        /// <param name="updateField">更新的数据</param>
        /// <param name="updateValues">要更新数据的值</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;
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
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // Unlike the by-id version, this method has no length check. Values
                            // are read by position as the codes are walked, so fewer values than
                            // codes raises IndexOutOfRangeException at the first missing position,
                            // and the transaction is rolled back. Any extra values are ignored.
                            businessDbHelper.BeginTransaction();
                            int count = 0;
                            foreach (string code in codes)
                            {
                                // Each code is matched through the pair (FieldCode, code) and
                                // updated directly, without first resolving ids. returnValue adds
                                // up what SetProperty reports for all codes.
                                returnValue += m_tActivitySessionManager.SetProperty(new KeyValuePair<string, object>(tActivitySessionEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // The log text is built here from the code, the field and the new
                                // value, because this path produces no GetUpdateLog result.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[count]);
                                count++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)/// 取多个属性
        /// <summary>
        /// 获取多个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值列表</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // Returns the targetField values of the rows whose fieldName is among
                            // values, as an array in the form the manager produces.
                            propertyValue = m_tActivitySessionManager.GetProperties(fieldName, values, targetField);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)/// 取多个属性
        /// <summary>
        /// 获取多个属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>多个属性值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // The condition comes from all the whereParameters. The array of
                            // targetField values is returned exactly as the manager builds it.
                            propertyValue = m_tActivitySessionManager.GetProperties(whereParameters, targetField);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, tActivitySessionEntity entity, out string statusCode, out string statusMessage)/// 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">返回状态编号</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, tActivitySessionEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            string returnValue = string.Empty;
            // statusCode starts empty. statusMessage has no starting value and is assigned only
            // after the insert. The compiler accepts this because every path that does not assign
            // it ends in a throw.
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

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            // AddEntity's result is the new record's key string. It becomes this
                            // method's return value and is also written into the operation log.
                            returnValue = m_tActivitySessionManager.AddEntity(entity);
                            // The status is reported as the ToString form of StatusCode.OKAdd.
                            // GetStateMessage turns that same string into the message text that
                            // goes to statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = m_tActivitySessionManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, tActivitySessionEntity entity, out string statusCode, out string statusMessage)/// 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">返回状态编号</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>返回影响行数</returns>
        public int Update(BaseUserInfo userInfo, tActivitySessionEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int returnValue = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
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

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // As in the property setters, the description is taken first. It is
                            // logged together with entity.Id only if the update completes.
                            updateLog = m_tActivitySessionManager.GetUpdateLog(entity);
                            // returnValue is the count reported by UpdateEntity. There is no
                            // transaction here, so the change is final as soon as this call
                            // returns.
                            returnValue = m_tActivitySessionManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = m_tActivitySessionManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)/// 设置删除状态
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // In the three SetDeleted overloads, the deletion is logged before the
                    // business database is touched. The log therefore records the request even
                    // when the change then fails.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            // The flag is set through the manager's SetDeleted, with false as the
                            // second argument. BatchSetDelete and SetDeleted03 pass the same
                            // false.
                            returnValue = m_tActivitySessionManager.SetDeleted(id, false);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)/// 设置删除状态
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Value.ToString() appears in both the text log and the operation log. A null Value
            // therefore throws here, before the user-center helper is even created.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            // This manager overload takes only the pair, without the false
                            // argument that the id and list forms pass.
                            returnValue = m_tActivitySessionManager.SetDeleted(parameter);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)/// 设置删除状态
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            // All pairs in parameters together select the rows to flag.
                            returnValue = m_tActivitySessionManager.SetDeleted(parameters, false);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)/// 按编号置删除状态
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            // The code is turned into the pair (FieldCode, code) and passed to the
                            // pair overload of SetDeleted. Unlike the other SetDeleted methods,
                            // this one writes its log afterwards, so the log appears only when
                            // that call succeeds.
                            returnValue = m_tActivitySessionManager.SetDeleted(new KeyValuePair<string, object>(tActivitySessionEntity.FieldCode, code));
                            //记录日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);

                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, tActivitySessionEntity[] entities, out string statusCode, out string statusMessage)/// 批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体类数组</param>
        /// <param name="statusCode">返回状态编号</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tActivitySessionEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            string returnValue = string.Empty;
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
                            // One transaction covers all the inserts. If any AddEntity throws,
                            // every earlier insert from this call is rolled back, while the
                            // operation logs for those inserts remain.
                            businessDbHelper.BeginTransaction();

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            foreach (tActivitySessionEntity entity in entities)
                            {
                                // returnValue is overwritten on every pass, so the method returns
                                // only the key of the last record added. Example: three entities
                                // produce keys k1, k2 and k3, and the caller gets k3. An empty
                                // array returns the empty string with OKAdd status.
                                returnValue = m_tActivitySessionManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set after all inserts have succeeded, so an OKAdd
                            // result means every entity in the array was added.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = m_tActivitySessionManager.GetStateMessage(statusCode);
                            // The commit comes after the status lookup. An exception from
                            // GetStateMessage would therefore still roll the inserts back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, tActivitySessionEntity[] entities, out string statusCode, out string statusMessage)/// 批量修改
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体类</param>
        /// <param name="statusCode">返回状态编号</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>返回影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tActivitySessionEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int returnValue = 0;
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
                            businessDbHelper.BeginTransaction();

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            foreach (tActivitySessionEntity entity in entities)
                            {
                                string updateLog = m_tActivitySessionManager.GetUpdateLog(entity);
                                // The counts from each UpdateEntity call are added up. Example:
                                // four entities that each report 1 return 4. Each update's
                                // description is taken before that entity is written.
                                returnValue += m_tActivitySessionManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = m_tActivitySessionManager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)/// 批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);

                            // The transaction is started after the manager is created and wraps a
                            // single SetDeleted over the whole id array, so the rows are flagged
                            // together or not at all. The operation log above was written before
                            // the transaction and outside it.
                            businessDbHelper.BeginTransaction();
                            returnValue = m_tActivitySessionManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)/// 按编号批量置删除状态
        /// <summary>
        /// 按编号批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号</param>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int returnValue = 0;

            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务逻辑
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tActivitySessionManager m_tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            // The codes are first turned into ids by a lookup that runs before the
                            // transaction starts. Only the flag update itself is inside the
                            // transaction.
                            ids = m_tActivitySessionManager.GetProperties(tActivitySessionEntity.FieldCode, codes, tActivitySessionEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The same SetDeleted(ids, false) call as in BatchSetDelete flags
                            // every resolved id at once.
                            returnValue = m_tActivitySessionManager.SetDeleted(ids, false);
                            // The log that follows lists the resolved ids rather than the codes,
                            // and it is written only after the commit succeeds.
                            businessDbHelper.CommitTransaction();

                            //记录日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // 输出错误日志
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
                    // 输出错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public bool TimeLimUseStock(BaseUserInfo userInfo, List<tActivitySessionAll> list, int offline)/// 限时放映库存，并占座
        /// <summary>
        /// 限时放映库存，并占座
        /// </summary>
        /// <param name="userInfo">登录人信息</param>
        /// <param name="list">放映信息</param>
        /// <param name="offline">offline </param>
        /// <returns>成功失败</returns>
        public bool TimeLimUseStock(BaseUserInfo userInfo, List<tActivitySessionAll> list, int offline)
        {
            // result stays false unless the commit succeeds. Every rejected step returns false
            // directly from inside the loops. Both finally blocks still run on that path and close
            // the two helpers.
            bool result = false;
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
                            // A single transaction spans the session rows, seats and lock records
                            // of every item in list. One rejected step therefore undoes the whole
                            // reservation. A null list throws inside the try, and the catch rolls
                            // back.
                            businessDbHelper.BeginTransaction();
                            // The lock manager works through the business helper, so the lock
                            // records it adds belong to the same transaction as the counter
                            // updates.
                            tActivitySessionLockManager tActivitySessionLock = new tActivitySessionLockManager(businessDbHelper, userInfo);

                            ///非淘票票
                            if (offline == 0)
                            {
                                // offline 0: for each item, in list order, the method reserves the
                                // unseated count, then the seated count, then each listed seat,
                                // and finally inserts the item's lock records. All of one item's
                                // steps finish before the next item starts.
                                for (int i = 0; i < list.Count; i++)
                                {
                                    string sql = "";
                                    int iaffected = 0;
                                    // A lockcount above zero reserves that many unseated places on
                                    // the session row. Zero or a negative value skips this update.
                                    if (list[i].lockcount > 0)
                                    {
                                        // The update succeeds only if the row still has the
                                        // iVersion the caller holds and noseatnum covers both
                                        // unseated sales counters plus the request. Example:
                                        // noseatnum 100, noseatofflinesaleCount 30,
                                        // noseatsaleCount 65. lockcount 5 passes because 100 >=
                                        // 100 holds, while lockcount 6 fails because 100 >= 101
                                        // does not.
                                        sql = "update tActivitySession set SeatUse=SeatUse+" + list[i].lockcount + ", noseatsaleCount =noseatsaleCount+" + list[i].lockcount + ",iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and noseatnum>=noseatofflinesaleCount+noseatsaleCount+" + list[i].lockcount + "  and iVersion =" + list[i].tActivitySession.IVersion;
                                        // GetParameter supplied the placeholder for the id, and
                                        // the value bound here under the same name fills it.
                                        // ExecuteNonQuery returns the number of rows changed.
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("Id", ToParameterValue(list[i].tActivitySession.Id)) });
                                        // Zero rows can mean the capacity was exceeded, the stored
                                        // iVersion differs from the caller's, or no row has that
                                        // id. The code does not tell these cases apart: it rolls
                                        // back and returns false.
                                        if (iaffected == 0)
                                        {
                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();

                                            return false;
                                        }
                                        // The in-memory version is moved forward to match the row
                                        // just written, so the seated update below, which checks
                                        // iVersion again, can still match. Example: version 7; the
                                        // first update requires 7 and writes 8, the local copy
                                        // becomes 8, and the seated update then requires 8 and
                                        // writes 9. These in-memory bumps are not undone when a
                                        // later step rolls back.
                                        list[i].tActivitySession.IVersion = list[i].tActivitySession.IVersion + 1;
                                    }
                                    // seatlockcount reserves seated places: it adds to saleCount,
                                    // checked against ValidCount.
                                    if (list[i].seatlockcount > 0)
                                    {
                                        // Example: ValidCount 50, offlinesaleCount 10, saleCount
                                        // 38. seatlockcount 2 passes because 50 >= 50 holds, while
                                        // 3 fails. The test uses the version already advanced by
                                        // the unseated step when that step ran.
                                        sql = "update tActivitySession set SeatUse=SeatUse+" + list[i].seatlockcount + ", saleCount =saleCount+" + list[i].seatlockcount + ",iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and ValidCount>=offlinesaleCount+saleCount+" + list[i].seatlockcount + " and iVersion =" + list[i].tActivitySession.IVersion;
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("Id", ToParameterValue(list[i].tActivitySession.Id)) });
                                        if (iaffected == 0)
                                        {
                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();

                                            return false;
                                        }
                                        list[i].tActivitySession.IVersion = list[i].tActivitySession.IVersion + 1;
                                    }
                                    // Each listed seat is claimed on its own. The update moves it
                                    // from bUsed 0 to bUsed 3 only if its own iVersion still
                                    // matches, so a seat whose bUsed or version changed since it
                                    // was read fails the whole reservation. A null seatlist throws
                                    // here and is rolled back by the catch.
                                    if (list[i].seatlist.Count > 0)
                                    {
                                        foreach (tActivitySessionSeatEntity info in list[i].seatlist)
                                        {
                                            var dd = info;
                                            // getdate() stamps bUsedTime with the database
                                            // server's clock, while the in-memory copy below uses
                                            // the application's DateTime.Now. The two times can
                                            // differ slightly.
                                            sql = "update tActivitySessionSeat set bUsed =3,stockCode=" + businessDbHelper.GetParameter("StockCode") + ",paidtype=" + info.Paidtype + " ,bUsedTime=getdate()  ,iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and bUsed =0 and iVersion =" + info.IVersion + "";
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("StockCode", ToParameterValue(info.StockCode)), businessDbHelper.MakeParameter("Id", ToParameterValue(info.Id)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                            // dd is given the values the stored seat row now
                                            // holds: bUsed 3, a use time and the advanced version.
                                            // This happens only after the row update succeeded.
                                            dd.BUsed = 3;
                                            dd.BUsedTime = DateTime.Now;
                                            dd.IVersion = dd.IVersion + 1;
                                        }
                                    }
                                    //更新库存
                                    foreach (tActivitySessionLockEntity info in list[i].locklist)
                                    {
                                        // The item's lock records are inserted through the lock
                                        // manager inside the same transaction, after all of that
                                        // item's counters and seats were updated.
                                        tActivitySessionLock.AddEntity(info);
                                    }
                                }
                            }
                            else if (offline == 3) ///预留库存
                            {
                                // offline 3 follows the offline 0 path except for the unseated
                                // step, which uses the yuliu counters instead of the noseat ones.
                                for (int i = 0; i < list.Count; i++)
                                {
                                    string sql = "";
                                    int iaffected = 0;
                                    if (list[i].lockcount > 0)
                                    {
                                        // Unseated places here count against yuliuCount, which
                                        // must cover yuliuOnlinesaleCount plus yuliusaleCount plus
                                        // the request, and only yuliuOnlinesaleCount grows.
                                        // Example: yuliuCount 20, yuliuOnlinesaleCount 12,
                                        // yuliusaleCount 6. lockcount 2 passes because 20 >= 20
                                        // holds, while lockcount 3 fails.
                                        sql = "update tActivitySession set SeatUse=SeatUse+" + list[i].lockcount + ", yuliuOnlinesaleCount =yuliuOnlinesaleCount+" + list[i].lockcount + ",iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and yuliuCount>=yuliuOnlinesaleCount+yuliusaleCount+" + list[i].lockcount + "  and iVersion =" + list[i].tActivitySession.IVersion;
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("Id", ToParameterValue(list[i].tActivitySession.Id)) });
                                        if (iaffected == 0)
                                        {
                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();

                                            return false;
                                        }
                                        list[i].tActivitySession.IVersion = list[i].tActivitySession.IVersion + 1;
                                    }
                                    if (list[i].seatlockcount > 0)
                                    {
                                        // The seated step is the same as on the offline 0 path:
                                        // saleCount grows within the ValidCount limit, with the
                                        // same version check.
                                        sql = "update tActivitySession set SeatUse=SeatUse+" + list[i].seatlockcount + ", saleCount =saleCount+" + list[i].seatlockcount + ",iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and ValidCount>=offlinesaleCount+saleCount+" + list[i].seatlockcount + " and iVersion =" + list[i].tActivitySession.IVersion;
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("Id", ToParameterValue(list[i].tActivitySession.Id)) });
                                        if (iaffected == 0)
                                        {
                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();

                                            return false;
                                        }
                                        list[i].tActivitySession.IVersion = list[i].tActivitySession.IVersion + 1;
                                    }
                                    if (list[i].seatlist.Count > 0)
                                    {
                                        foreach (tActivitySessionSeatEntity info in list[i].seatlist)
                                        {
                                            var dd = info;
                                            // Seat claims use the same statement as on the offline
                                            // 0 path. The session row's version and each seat's
                                            // version are tracked separately.
                                            sql = "update tActivitySessionSeat set bUsed =3,stockCode=" + businessDbHelper.GetParameter("StockCode") + ",paidtype=" + info.Paidtype + " ,bUsedTime=getdate()  ,iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and bUsed =0 and iVersion =" + info.IVersion + "";
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("StockCode", ToParameterValue(info.StockCode)), businessDbHelper.MakeParameter("Id", ToParameterValue(info.Id)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                            dd.BUsed = 3;
                                            dd.BUsedTime = DateTime.Now;
                                            dd.IVersion = dd.IVersion + 1;
                                        }
                                    }
                                    //更新库存
                                    foreach (tActivitySessionLockEntity info in list[i].locklist)
                                    {
                                        tActivitySessionLock.AddEntity(info);
                                    }
                                }
                            }
                            else  ///淘票票
                            {
                                // Any offline value other than 0 or 3 lands here, including
                                // negative or unexpected numbers. This path books its counts on
                                // the offline counters and also stamps the lock terminal on seats.
                                for (int i = 0; i < list.Count; i++)
                                {
                                    int iaffected = 0;
                                    string sql = "";
                                    if (list[i].lockcount > 0)
                                    {
                                        // Same capacity test as on the offline 0 path, but the
                                        // request is added to noseatofflinesaleCount. Both paths
                                        // therefore share the single noseatnum limit.
                                        sql = "update tActivitySession set SeatUse=SeatUse+" + list[i].lockcount + ", noseatofflinesaleCount =noseatofflinesaleCount+" + list[i].lockcount + ",iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and noseatnum>=noseatofflinesaleCount+noseatsaleCount+" + list[i].lockcount + "  and iVersion =" + list[i].tActivitySession.IVersion;
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("Id", ToParameterValue(list[i].tActivitySession.Id)) });
                                        if (iaffected == 0)
                                        {
                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                            return false;
                                        }
                                        list[i].tActivitySession.IVersion = list[i].tActivitySession.IVersion + 1;
                                    }
                                    if (list[i].seatlockcount > 0)
                                    {
                                        // Seated places go to offlinesaleCount and are tested
                                        // against the same ValidCount sum as on the other paths,
                                        // so saleCount and offlinesaleCount draw on one limit.
                                        sql = "update tActivitySession set SeatUse=SeatUse+" + list[i].seatlockcount + ",offlinesaleCount =offlinesaleCount+" + list[i].seatlockcount + ",iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and ValidCount>=offlinesaleCount+saleCount+" + list[i].seatlockcount + " and iVersion =" + list[i].tActivitySession.IVersion;
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("Id", ToParameterValue(list[i].tActivitySession.Id)) });
                                        if (iaffected == 0)
                                        {
                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                            return false;
                                        }
                                        list[i].tActivitySession.IVersion = list[i].tActivitySession.IVersion + 1;
                                    }
                                    if (list[i].seatlist.Count > 0)
                                    {
                                        foreach (tActivitySessionSeatEntity info in list[i].seatlist)
                                        {
                                            var dd = info;
                                            // Besides the fields set on the other paths, this
                                            // claim stores the seat entity's LockTerminal and
                                            // stamps LockTime with the database clock.
                                            sql = "update tActivitySessionSeat set bUsed =3,bUsedTime=getdate(),stockCode=" + businessDbHelper.GetParameter("StockCode") + " ,paidtype=" + info.Paidtype + " ,LockTerminal=" + businessDbHelper.GetParameter("LockTerminal") + ",LockTime=getdate() ,iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and bUsed =0 and iVersion =" + info.IVersion + "";
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("StockCode", ToParameterValue(info.StockCode)), businessDbHelper.MakeParameter("LockTerminal", ToParameterValue(info.LockTerminal)), businessDbHelper.MakeParameter("Id", ToParameterValue(info.Id)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                            dd.BUsed = 3;
                                            dd.BUsedTime = DateTime.Now;
                                            dd.IVersion = dd.IVersion + 1;
                                        }
                                    }
                                    //更新库存
                                    foreach (tActivitySessionLockEntity info in list[i].locklist)
                                    {
                                        tActivitySessionLock.AddEntity(info);
                                    }
                                }
                            }
                            // Reached only when every item passed every step. The commit makes all
                            // counters, seats and lock records visible together. An empty list
                            // commits nothing and returns true.
                            businessDbHelper.CommitTransaction();
                            result = true;
                        }
                        catch (Exception ex)
                        {
                            // The catch rolls back only while the transaction is still open and
                            // then rethrows. Unlike in the record methods, nothing is sent to the
                            // exception log.
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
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
                    // Failures from opening either connection, and everything rethrown above, pass
                    // straight to the caller.
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 海报酒店下单修改库存接口
        /// </summary>
        /// <param name="userInfo">登录人信息</param>
        /// <param name="时段请求">时段请求</param>
        /// <param name="座位请求">座位请求</param>
        /// <param name="HotelBook">酒店预定</param>
        /// <param name="RoomUpdateMsgLst">房间库存更新</param>
        /// <param name="Msg">返回信息</param>
        /// <returns>成功失败</returns>
        public bool SourcePreOrder(BaseUserInfo userInfo, List<tActivitySessionAll> 时段请求, List<tActivitySessionAll> 座位请求, HotelBook HotelBook, List<RoomUpdateMsg> RoomUpdateMsgLst, out string Msg)
        {
            // Msg starts empty and stays empty on success. Each rejection sets it to a text naming
            // the failing stage before returning false.
            Msg = "";
            bool result = false;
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
                            // One transaction covers the 时段请求 items, the 座位请求 items and the
                            // HotelBook writes, in that order. A room shortage therefore also
                            // undoes every session and seat change made earlier in the call.
                            businessDbHelper.BeginTransaction();

                            //执行时段请求
                            if (时段请求.Count > 0)
                            {
                                // A lock manager is created for each request list. Both use the
                                // same business helper, so both are inside the same transaction.
                                tActivitySessionLockManager tActivitySessionLock = new tActivitySessionLockManager(businessDbHelper, userInfo);

                                // 时段请求 items go through the same unseated, seated, seat and lock
                                // steps as the offline 0 path of TimeLimUseStock, with the same
                                // version tracking between the two session updates.
                                for (int i = 0; i < 时段请求.Count; i++)
                                {
                                    string sql = "";
                                    int iaffected = 0;
                                    if (时段请求[i].lockcount > 0)
                                    {
                                        sql = "update tActivitySession set SeatUse=SeatUse+" + 时段请求[i].lockcount + ", noseatsaleCount =noseatsaleCount+" + 时段请求[i].lockcount + ",iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and noseatnum>=noseatofflinesaleCount+noseatsaleCount+" + 时段请求[i].lockcount + "  and iVersion =" + 时段请求[i].tActivitySession.IVersion;
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("Id", ToParameterValue(时段请求[i].tActivitySession.Id)) });
                                        if (iaffected == 0)
                                        {
                                            // Here the only difference from TimeLimUseStock is
                                            // that the reason is stored in Msg before the
                                            // rollback.
                                            Msg = "时段库存不足";
                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                            return false;
                                        }
                                        时段请求[i].tActivitySession.IVersion = 时段请求[i].tActivitySession.IVersion + 1;
                                    }
                                    if (时段请求[i].seatlockcount > 0)
                                    {
                                        sql = "update tActivitySession set SeatUse=SeatUse+" + 时段请求[i].seatlockcount + ", saleCount =saleCount+" + 时段请求[i].seatlockcount + ",iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and ValidCount>=offlinesaleCount+saleCount+" + 时段请求[i].seatlockcount + " and iVersion =" + 时段请求[i].tActivitySession.IVersion;
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("Id", ToParameterValue(时段请求[i].tActivitySession.Id)) });
                                        if (iaffected == 0)
                                        {
                                            Msg = "时段库存不足";

                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                            return false;
                                        }
                                        时段请求[i].tActivitySession.IVersion = 时段请求[i].tActivitySession.IVersion + 1;
                                    }
                                    if (时段请求[i].seatlist.Count > 0)
                                    {
                                        foreach (tActivitySessionSeatEntity info in 时段请求[i].seatlist)
                                        {
                                            var dd = info;
                                            sql = "update tActivitySessionSeat set bUsed =3,stockCode=" + businessDbHelper.GetParameter("StockCode") + ",paidtype=" + info.Paidtype + " ,bUsedTime=getdate()  ,iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and bUsed =0 and iVersion =" + info.IVersion + "";
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("StockCode", ToParameterValue(info.StockCode)), businessDbHelper.MakeParameter("Id", ToParameterValue(info.Id)) });
                                            if (iaffected == 0)
                                            {
                                                Msg = "时段库存不足";

                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                            dd.BUsed = 3;
                                            dd.BUsedTime = DateTime.Now;
                                            dd.IVersion = dd.IVersion + 1;
                                        }
                                    }
                                    //更新库存
                                    foreach (tActivitySessionLockEntity info in 时段请求[i].locklist)
                                    {
                                        tActivitySessionLock.AddEntity(info);
                                    }
                                }
                            }

                            //执行座位请求
                            if (座位请求.Count > 0)
                            {
                                // 座位请求 items run identical statements. Only the text put into Msg
                                // differs, which tells the caller which list caused the rejection.
                                tActivitySessionLockManager tActivitySessionLock = new tActivitySessionLockManager(businessDbHelper, userInfo);

                                for (int i = 0; i < 座位请求.Count; i++)
                                {
                                    string sql = "";
                                    int iaffected = 0;
                                    if (座位请求[i].lockcount > 0)
                                    {
                                        sql = "update tActivitySession set SeatUse=SeatUse+" + 座位请求[i].lockcount + ", noseatsaleCount =noseatsaleCount+" + 座位请求[i].lockcount + ",iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and noseatnum>=noseatofflinesaleCount+noseatsaleCount+" + 座位请求[i].lockcount + "  and iVersion =" + 座位请求[i].tActivitySession.IVersion;
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("Id", ToParameterValue(座位请求[i].tActivitySession.Id)) });
                                        if (iaffected == 0)
                                        {
                                            Msg = "座位库存不足";

                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                            return false;
                                        }
                                        座位请求[i].tActivitySession.IVersion = 座位请求[i].tActivitySession.IVersion + 1;
                                    }
                                    if (座位请求[i].seatlockcount > 0)
                                    {
                                        sql = "update tActivitySession set SeatUse=SeatUse+" + 座位请求[i].seatlockcount + ", saleCount =saleCount+" + 座位请求[i].seatlockcount + ",iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and ValidCount>=offlinesaleCount+saleCount+" + 座位请求[i].seatlockcount + " and iVersion =" + 座位请求[i].tActivitySession.IVersion;
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("Id", ToParameterValue(座位请求[i].tActivitySession.Id)) });
                                        if (iaffected == 0)
                                        {
                                            Msg = "座位库存不足";
                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                            return false;
                                        }
                                        座位请求[i].tActivitySession.IVersion = 座位请求[i].tActivitySession.IVersion + 1;
                                    }
                                    if (座位请求[i].seatlist.Count > 0)
                                    {
                                        foreach (tActivitySessionSeatEntity info in 座位请求[i].seatlist)
                                        {
                                            var dd = info;
                                            sql = "update tActivitySessionSeat set bUsed =3,stockCode=" + businessDbHelper.GetParameter("StockCode") + ",paidtype=" + info.Paidtype + " ,bUsedTime=getdate()  ,iVersion=iVersion+1 where id =" + businessDbHelper.GetParameter("Id") + " and bUsed =0 and iVersion =" + info.IVersion + "";
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("StockCode", ToParameterValue(info.StockCode)), businessDbHelper.MakeParameter("Id", ToParameterValue(info.Id)) });
                                            if (iaffected == 0)
                                            {
                                                Msg = "座位库存不足";

                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                            dd.BUsed = 3;
                                            dd.BUsedTime = DateTime.Now;
                                            dd.IVersion = dd.IVersion + 1;
                                        }
                                    }
                                    //更新库存
                                    foreach (tActivitySessionLockEntity info in 座位请求[i].locklist)
                                    {
                                        tActivitySessionLock.AddEntity(info);
                                    }
                                }
                            }

                            // The hotel part runs only when HotelBook carries a
                            // tRoomUseInBookEntity. A null HotelBook throws here, after the
                            // session updates, and the catch rolls back the whole transaction.
                            if (HotelBook.tRoomUseInBookEntity!=null)
                            {
                                string sql = "";
                                int iaffected = 0;
                                //更新锁定数量
                                foreach (RoomUpdateMsg info in RoomUpdateMsgLst)
                                {
                                     // Each RoomUpdateMsg adds Count to UseCount and UseCount2 on
                                     // the date rows of that merchant and room type from
                                     // BeginUseDate to EndUseDate inclusive, but only where
                                     // AllCount still covers UseCount plus Count. Example:
                                     // AllCount 10, UseCount 8 and Count 2 pass because 10 >= 10
                                     // holds, while Count 3 fails. AllCount and Count are written
                                     // into the SQL text, and the keys and dates are bound as
                                     // parameters.
                                     sql = "update tRoomTypeUseInDate set UseCount =UseCount+" + info.Count + ",UseCount2 =UseCount2+" + info.Count + "  where  MerchantID=" + businessDbHelper.GetParameter("MerchantID") + "  and RoomTypeID =" + businessDbHelper.GetParameter("RoomTypeID") + " and UseDate >=" + businessDbHelper.GetParameter("BeginUseDate") + " and UseDate <=" + businessDbHelper.GetParameter("EndUseDate") + "  and " + info.AllCount + ">=(UseCount+" + info.Count + ")";
                                    iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("MerchantID", ToParameterValue(info.MerchantID)), businessDbHelper.MakeParameter("RoomTypeID", ToParameterValue(info.RoomType)), businessDbHelper.MakeParameter("BeginUseDate", ToParameterValue(info.BeginUseDate)), businessDbHelper.MakeParameter("EndUseDate", ToParameterValue(info.EndUseDate)) });
                                    // The test is evaluated row by row, and iaffected counts the
                                    // date rows that passed it. Only a count of zero fails the
                                    // request, which rolls back and sets Msg.
                                    if (iaffected == 0)
                                    {
                                        if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                        Msg = "房间库存不足";
                                        return false;
                                    }
                                }

                                //更新预定数量
                                for (int i = 0; i < HotelBook.批量更新.Count; i++)
                                {
                                    // Each entry of HotelBook.批量更新 is run as a complete SQL
                                    // statement inside the transaction. Its row count is not
                                    // checked.
                                    businessDbHelper.ExecuteNonQuery(HotelBook.批量更新[i]);
                                }

                                tRoomUseInBookManager book = new tRoomUseInBookManager(businessDbHelper, userInfo);
                                // The booking record is added after the room counts are updated.
                                // Its detail entries, booking list entries and payment records
                                // follow, all through managers that share the business helper.
                                book.Add(HotelBook.tRoomUseInBookEntity);

                                //增加日志
                                tRoomUseInDetailManager detail = new tRoomUseInDetailManager(businessDbHelper, userInfo);
                                foreach (tRoomUseInDetailEntity info in HotelBook.tRoomUseInDetailEntityLst)
                                {
                                    detail.Add(info);
                                }

                                //增加预定单
                                tRoomUseInBookLstManager lst = new tRoomUseInBookLstManager(businessDbHelper, userInfo);
                                foreach (tRoomUseInBookLstEntity info in HotelBook.tRoomUseInBookLstEntityLst)
                                {
                                    lst.Add(info);
                                }

                                //增加缴费记录
                                foreach (tRoomUseInPayBillEntity pay in HotelBook.缴费记录)
                                {
                                    // A new pay-bill manager is created for each payment record.
                                    // All of them work through the same business helper.
                                    tRoomUseInPayBillManager payBillManager = new tRoomUseInPayBillManager(businessDbHelper, userInfo);
                                    payBillManager.Add(pay);
                                }
                            }

                            // The commit runs only after every stage has finished, and result
                            // becomes true only after the commit.
                            businessDbHelper.CommitTransaction();
                            result = true;
                        }
                        catch (Exception ex)
                        {
                            // Msg receives the exception's message with a prefix before the
                            // rollback and the rethrow.
                            Msg = "服务异常：" + ex.Message;
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 放映取消库存
        /// </summary>
        /// <param name="userInfo">登录人信息</param>
        /// <param name="list">锁定信息</param>
        /// <param name="offline">offline</param>
        /// <returns>成功失败</returns>
        public bool TimeLimUseStockCancel(BaseUserInfo userInfo, List<tActivitySessionLockEntity> list, int offline)
        {
            bool result = false;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // sql and iaffected are shared by every step and every item. Each step
                    // overwrites both before it checks the count.
                    string sql = string.Empty;
                    int iaffected = 0;
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // All decrements, seat releases and lock-record updates for the list
                            // run in one transaction. A single rejected step therefore leaves
                            // every counter as it was.
                            businessDbHelper.BeginTransaction();
                            tActivitySessionLockManager tActivitySessionLock = new tActivitySessionLockManager(businessDbHelper, userInfo);
                            //非淘票票
                            if (offline == 0)
                            {
                                // offline 0: each lock record is reversed according to its
                                // Activitytype, IsUseSeat and SeatId, and is then saved with
                                // DeletionStateCode 1 and Enabled 2.
                                for (int i = 0; i < list.Count; i++)
                                {
                                    // Activitytype is compared with 0. A null Activitytype is not
                                    // equal to 0, so it takes the else branch.
                                    if (list[i].Activitytype == 0 && list[i].Activitytype != null)///非会员卡
                                    {
                                        // SeatUse is reduced by the record's SeatUse and
                                        // noseatsaleCount by its LockCount, but only while
                                        // noseatsaleCount is at least LockCount. Example:
                                        // noseatsaleCount 4 with LockCount 5 matches no row, so
                                        // the cancel fails instead of driving the counter
                                        // negative. No version is checked here, but iVersion is
                                        // still raised, so a reservation holding the previous
                                        // version will then fail its own check.
                                        sql = "update tActivitySession set SeatUse =SeatUse-" + list[i].SeatUse + ",noseatsaleCount =noseatsaleCount -" + list[i].LockCount + ",iVersion=iVersion+1 where  noseatsaleCount>=" + list[i].LockCount + " and  id =" + businessDbHelper.GetParameter("ActivityID");
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("ActivityID", ToParameterValue(list[i].ActivityID)) });
                                        if (iaffected == 0)
                                        {
                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        // IsUseSeat equal to 1 releases seated places from
                                        // saleCount. Any other value, null included, releases
                                        // unseated places from noseatsaleCount.
                                        if (list[i].IsUseSeat == 1 && list[i].IsUseSeat != null)///有座
                                        {
                                            // saleCount must cover LockCount, so a cancel cannot
                                            // push it below zero.
                                            sql = "update tActivitySession set SeatUse =SeatUse-" + list[i].SeatUse + ", saleCount =saleCount -" + list[i].LockCount + ",iVersion=iVersion+1 where saleCount>=" + list[i].LockCount + " and  id =" + businessDbHelper.GetParameter("ActivityID");
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("ActivityID", ToParameterValue(list[i].ActivityID)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                        }
                                        else//无座
                                        {
                                            sql = "update tActivitySession set SeatUse =SeatUse-" + list[i].SeatUse + ", noseatsaleCount =noseatsaleCount -" + list[i].LockCount + ",iVersion=iVersion+1 where noseatsaleCount>=" + list[i].LockCount + " and  id =" + businessDbHelper.GetParameter("ActivityID");
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("ActivityID", ToParameterValue(list[i].ActivityID)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                        }
                                        // Only records with a SeatId release a specific seat.
                                        // Without one, the counter change is the only change on
                                        // this path.
                                        if (!string.IsNullOrEmpty(list[i].SeatId))
                                        {
                                            // The seat goes back from bUsed 3 to bUsed 0, with
                                            // paidtype cleared and stockCode and LockTerminal
                                            // emptied. A seat that is not in bUsed 3 matches
                                            // nothing and fails the cancel.
                                            sql = "update tActivitySessionSeat set bUsed =0,paidtype=null,stockCode='',LockTerminal='' where bUsed=3 and   id =" + businessDbHelper.GetParameter("SeatId") + " ";
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("SeatId", ToParameterValue(list[i].SeatId)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                        }
                                    }
                                    // The lock record is then marked and saved through the lock
                                    // manager inside the transaction. A record with Activitytype 0
                                    // gets this marking without any seat release.
                                    list[i].DeletionStateCode = 1;
                                    list[i].Enabled = 2;
                                    tActivitySessionLock.Update(list[i]);
                                }
                            }
                            else if (offline == 3)////预留
                            {
                                // offline 3: whichever branch is taken, SeatUse and
                                // yuliuOnlinesaleCount are reduced, guarded by
                                // yuliuOnlinesaleCount covering LockCount.
                                for (int i = 0; i < list.Count; i++)
                                {
                                    if (list[i].Activitytype == 0 && list[i].Activitytype != null)///非会员卡
                                    {
                                        // Example: yuliuOnlinesaleCount 3 with LockCount 2 leaves
                                        // 1, while LockCount 4 matches no row and fails the
                                        // cancel.
                                        sql = "update tActivitySession set SeatUse =SeatUse-" + list[i].SeatUse + ",yuliuOnlinesaleCount =yuliuOnlinesaleCount -" + list[i].LockCount + ",iVersion=iVersion+1 where  yuliuOnlinesaleCount>=" + list[i].LockCount + " and  id =" + businessDbHelper.GetParameter("ActivityID");
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("ActivityID", ToParameterValue(list[i].ActivityID)) });
                                        if (iaffected == 0)
                                        {
                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        // Both branches below run the same statement, so IsUseSeat
                                        // decides only which branch is taken, not which counter
                                        // changes.
                                        if (list[i].IsUseSeat == 1 && list[i].IsUseSeat != null)///有座
                                        {
                                            sql = "update tActivitySession set SeatUse =SeatUse-" + list[i].SeatUse + ", yuliuOnlinesaleCount =yuliuOnlinesaleCount -" + list[i].LockCount + ",iVersion=iVersion+1 where yuliuOnlinesaleCount>=" + list[i].LockCount + " and  id =" + businessDbHelper.GetParameter("ActivityID");
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("ActivityID", ToParameterValue(list[i].ActivityID)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                        }
                                        else//无座
                                        {
                                            sql = "update tActivitySession set SeatUse =SeatUse-" + list[i].SeatUse + ", yuliuOnlinesaleCount =yuliuOnlinesaleCount -" + list[i].LockCount + ",iVersion=iVersion+1 where yuliuOnlinesaleCount>=" + list[i].LockCount + " and  id =" + businessDbHelper.GetParameter("ActivityID");
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("ActivityID", ToParameterValue(list[i].ActivityID)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                        }
                                        // Seat release works as on the offline 0 path, and only
                                        // when a SeatId is present.
                                        if (!string.IsNullOrEmpty(list[i].SeatId))
                                        {
                                            sql = "update tActivitySessionSeat set bUsed =0,paidtype=null,stockCode='',LockTerminal='' where bUsed=3 and   id =" + businessDbHelper.GetParameter("SeatId") + " ";
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("SeatId", ToParameterValue(list[i].SeatId)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                        }
                                    }
                                    list[i].DeletionStateCode = 1;
                                    list[i].Enabled = 2;
                                    tActivitySessionLock.Update(list[i]);
                                } 
                            }
                            else//淘票票
                            {
                                // Any other offline value: counters are returned to the offline
                                // and yuliusale columns. A record without a SeatId releases seats
                                // by order and price area instead of by id.
                                for (int i = 0; i < list.Count; i++)
                                {
                                    if (list[i].Activitytype == 0 && list[i].Activitytype != null)///非会员卡
                                    {
                                        // For Activitytype 0, OfflineUse equal to 1 returns places
                                        // to noseatofflinesaleCount together with SeatUse. Any
                                        // other value, null included, returns them to
                                        // yuliusaleCount instead.
                                        if (list[i].OfflineUse == 1 && list[i].OfflineUse != null)///线下售
                                        {
                                            sql = "update tActivitySession set SeatUse =SeatUse-" + list[i].SeatUse + ", noseatofflinesaleCount =noseatofflinesaleCount -" + list[i].LockCount + " ,iVersion=iVersion+1 where noseatofflinesaleCount>=" + list[i].LockCount + " and  id =" + businessDbHelper.GetParameter("ActivityID");
                                        }
                                        else
                                        {
                                            // This statement leaves SeatUse unchanged, and
                                            // yuliusaleCount must cover LockCount.
                                            sql = "update tActivitySession set yuliusaleCount =yuliusaleCount -" + list[i].LockCount + " ,iVersion=iVersion+1 where yuliusaleCount>=" + list[i].LockCount + " and  id =" + businessDbHelper.GetParameter("ActivityID");
                                        }
                                        // A single execution serves whichever of the two
                                        // statements the branch above built.
                                        iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("ActivityID", ToParameterValue(list[i].ActivityID)) });
                                        if (iaffected == 0)
                                        {
                                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        if (list[i].IsUseSeat == 1 && list[i].IsUseSeat != null)///有座
                                        {
                                            // offlinesaleCount must cover LockCount, or the cancel
                                            // fails.
                                            sql = "update tActivitySession set SeatUse =SeatUse-" + list[i].SeatUse + ", offlinesaleCount =offlinesaleCount -" + list[i].LockCount + ",iVersion=iVersion+1 where offlinesaleCount>=" + list[i].LockCount + " and  id =" + businessDbHelper.GetParameter("ActivityID");
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("ActivityID", ToParameterValue(list[i].ActivityID)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                        }
                                        else//无座
                                        {
                                            sql = "update tActivitySession set SeatUse =SeatUse-" + list[i].SeatUse + ", noseatofflinesaleCount =noseatofflinesaleCount -" + list[i].LockCount + ",iVersion=iVersion+1 where noseatofflinesaleCount>=" + list[i].LockCount + " and  id =" + businessDbHelper.GetParameter("ActivityID");
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("ActivityID", ToParameterValue(list[i].ActivityID)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                        }
                                        // A SeatId releases exactly that seat, with the same
                                        // statement as on the other paths.
                                        if (!string.IsNullOrEmpty(list[i].SeatId))
                                        {
                                            sql = "update tActivitySessionSeat set bUsed =0,paidtype =null,stockCode='',LockTerminal='' where bUsed=3 and  id =" + businessDbHelper.GetParameter("SeatId");
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("SeatId", ToParameterValue(list[i].SeatId)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            // Without a SeatId, seats in bUsed 3 are released by
                                            // session, by stockCode equal to the order id, by
                                            // SeatType equal to the price area, and by the
                                            // record's IsUseSeat written as a quoted literal. At
                                            // least one seat must match, or the cancel fails. A
                                            // null IsUseSeat is written as an empty quoted string.
                                            sql = "update tActivitySessionSeat set bUsed =0,paidtype=null,stockCode='',LockTerminal='' where bUsed=3 and ActivitySessionID=" + businessDbHelper.GetParameter("ActivityID")
                                     + "  and  stockCode =" + businessDbHelper.GetParameter("OrderID") + " and SeatType=" + businessDbHelper.GetParameter("Priceareaid") + " and IsUseSeat='"
                                     + list[i].IsUseSeat + "'";
                                            // The three parameters fill the session, order and
                                            // price-area placeholders. ToParameterValue turns a
                                            // null OrderID into an empty string.
                                            iaffected = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("ActivityID", ToParameterValue(list[i].ActivityID)), businessDbHelper.MakeParameter("OrderID", ToParameterValue(list[i].OrderID)), businessDbHelper.MakeParameter("Priceareaid", ToParameterValue(list[i].Priceareaid)) });
                                            if (iaffected == 0)
                                            {
                                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                                return false;
                                            }
                                        }
                                    }
                                    // The two markings are set in the opposite order from the
                                    // other paths, which gives the same saved result.
                                    list[i].Enabled = 2;
                                    list[i].DeletionStateCode = 1;
                                    tActivitySessionLock.Update(list[i]);
                                }
                            }
                            // The commit runs after every record has been processed. An empty list
                            // commits nothing and returns true.
                            businessDbHelper.CommitTransaction();
                            result = true;
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
    }
}
