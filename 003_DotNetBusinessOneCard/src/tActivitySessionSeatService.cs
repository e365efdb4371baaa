/*
 * Exposes the tActivitySessionSeat data as a WCF service over two databases: the business database
 * holding the rows, and the user-center database that receives operation and exception logs. Most
 * public methods share one shape: start a debug timer, write a text log, open the user-center
 * connection, open the business connection, build a manager on it, do the work, then close the
 * business and user-center connections in finally blocks. Writes that touch several rows begin a
 * business transaction and roll it back on failure. The composite save methods hand a lambda to
 * InTransaction, and the private Save helpers add entities with an empty Id and update the rest.
 */
using System;
using System.Collections.Generic;

using System.ServiceModel;
using DotNet.Utilities;
using System.Data;
using System.Data.Common;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tActivitySessionSeat
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]//解决生产环境下WCF发生异常时，尽量把异常详细信息传出来。
    public class tActivitySessionSeatService : MarshalByRefObject, ItActivitySessionSeatService, ItActivitySessionSeatServiceAuto
    {
        /// <summary>
        /// The table name doubles as the service name recorded in every operation-log entry and in
        /// the text log.
        /// </summary>
        private string serviceName = tActivitySessionSeatEntity.TableName;
        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo when the service object is
        /// constructed. A later change there is not seen by an instance that already exists.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 获取数据集 - Table GetDataTable(userInfo,fieldName,values)

        /// <summary>
        /// Returns the rows whose fieldName column matches one of values, ordered by SortCode.
        /// values is joined for the text log before any connection opens, so a null array throws
        /// ArgumentNullException at that point. userInfo must be non-null, because its RealName is
        /// read on that same line.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Empty placeholder named after the table. The manager's result replaces it, so it is
            // only returned as-is if that assignment never happens.
            DataTable dt = new DataTable(tActivitySessionSeatEntity.TableName);
            // The user-center helper is opened first and closed last. Its connection is therefore
            // still open when the inner catch logs a failure from the business database.
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    // Read operations write their operation-log entry before the query runs, so an
                    // entry exists even when the query then fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The manager's IN-list query. This overload always sorts by SortCode,
                            // unlike the overloads below, which accept a sort from the caller.
                            dt = tActivitySessionSeatManager.GetDataTable(fieldName, values, tActivitySessionSeatEntity.FieldSortCode);
                            // The table is renamed after the call, so a client binding by table
                            // name sees tActivitySessionSeat whatever name the manager gave it.
                            dt.TableName = tActivitySessionSeatEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged on the user-center connection and rethrown.
                            // The outer catch receives it as well and logs it a second time.
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether the query succeeded or threw.
                            // The using block then disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs after the business helper is already closed and disposed, so the two
                    // connections shut down in the reverse of their opening order.
                    userCenterDb.Close();
                }
            }
            // EndDebug is reached only on success, because any exception leaves the method from a
            // catch block first.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 获取数据集 - Table GetDataTable(userInfo,selectField,whereSql,sort)

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="sort">排序字符，为空时取tActivitySessionSeatEntity.FieldSortCode</param>
        /// <param name="selectField">选择返回的字段,为空时为*(所有)</param>
        /// <param name="whereSql">条件语对象</param>
        /// <returns>返回带表结构的数据集,以便前台绑定</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Where-SQL overload. selectField and whereSql go to the manager exactly as given. The
            // text log records selectField, whereSql and the sort as received, before the default
            // is applied.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to SortCode. For example, sort = "" becomes
            // "SortCode" before the manager is called.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionSeatEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tActivitySessionSeatEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // whereSql reaches the manager unchanged. Nothing in this method
                            // inspects or alters it.
                            dt = tActivitySessionSeatManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tActivitySessionSeatEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 获取数据集 - Table GetDataTable(userInfo,parameters,selectField,sort)

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="sort">排序字符，为空时取tActivitySessionSeatEntity.FieldSortCode</param>
        /// <param name="selectField">选择返回的字段,为空时为*(所有)</param>
        /// <param name="parameters">参数</param>
        /// <returns>返回带表结构的数据集,以便前台绑定</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Parameter-list overload. ConvertUtil.ParametersToString renders the conditions only
            // for the text log line.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same SortCode fallback as the where-SQL overload.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionSeatEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tActivitySessionSeatEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The argument order differs from this method's own signature: the
                            // manager takes selectField first, then the parameter list, then the
                            // sort.
                            dt = tActivitySessionSeatManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tActivitySessionSeatEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 获取数据集(分索引页) - Table GetDataTableByPage(statrtIndex,endIndex,selectField,whereSql,sort)

        /// <summary>
        /// 获取分索引的数据集(分页)
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="recordCount">返回记录总数</param>
        /// <param name="sort">排序字符，为空时取tActivitySessionSeatEntity.FieldSortCode</param>
        /// <param name="pageIndex">分页索引</param>
        /// <param name="pageSize">每页项数，为-1或0时为普通全部取出</param>
        /// <param name="selectField">选择返回的字段,为空时为*(所有)</param>
        /// <param name="whereSql">条件语对象</param>
        /// <returns>返回带表结构的数据集,以便前台绑定</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paged read. It calls DbLogic directly instead of a manager and names the table and
            // its Id column as the key. sort is not defaulted here, unlike the GetDataTable
            // overloads, so an empty sort reaches DbLogic as it is.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(tActivitySessionSeatEntity.TableName);
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // DbLogic fills recordCount while dt receives the page. pageIndex,
                            // pageSize, selectField, whereSql and group pass through unchanged.
                            // group appears in no log line.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tActivitySessionSeatEntity.TableName, tActivitySessionSeatEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = tActivitySessionSeatEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 获取实体对象 - tActivitySessionSeatEntity GetEntity(userInfo,id)

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">唯一标示</param>
        /// <returns></returns>
        public tActivitySessionSeatEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one seat by primary key. The variable starts as null and then takes whatever
            // the manager's GetEntity returns.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tActivitySessionSeatEntity tActivitySessionSeatEntity = null;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(UserCenterDbConnection);
                    // The operation entry is written before the lookup, as in the other reads.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            tActivitySessionSeatEntity = tActivitySessionSeatManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tActivitySessionSeatEntity;
        }

        #endregion

        #region 获取对象 - tActivitySessionSeatEntity GetEntityByCode(userInfo,code)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public tActivitySessionSeatEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Loads one seat by its Code through the manager rather than by key.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tActivitySessionSeatEntity tActivitySessionSeatEntity = null;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // Whatever the manager returns for that code is passed straight back,
                            // with no check here.
                            tActivitySessionSeatEntity = tActivitySessionSeatManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tActivitySessionSeatEntity;
        }

        #endregion

        #region 获取主键 - string GetIdByCode(userInfo,code)
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Finds the Id of the row whose Code equals code, through a single-value GetProperty
            // call.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The condition pair is (Code, code) and the target column is Id, so
                            // the result is one Id string from the manager.
                            result = tActivitySessionSeatManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldCode, code), tActivitySessionSeatEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取名称 - string GetNameByCode(userInfo,code)
        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode, but it returns the Name column instead of Id.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The condition is on Code and the target is Name.
                            result = tActivitySessionSeatManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldCode, code), tActivitySessionSeatEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取Id对应的名称 - string GetNameById(userInfo,Id)
        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // The condition is on Id and the target is Name. It is the mirror of GetNameByCode.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The Id parameter is used as the condition value as given. It is not
                            // checked for null or empty here.
                            result = tActivitySessionSeatManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldId, Id), tActivitySessionSeatEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 取出一个列值 - string GetProperty(userInfo,targetField, id)

        /// <summary>
        /// 取出一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">索引Id</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>返回取得的名称</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads targetField from the row whose Id equals id. targetField is a column name
            // passed to the manager unchanged.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            result = tActivitySessionSeatManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 取出一个列值 - string GetProperty(userInfo,targetField, parameter)

        /// <summary>
        /// 取出一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>返回取得的名称</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // parameter.Value must be non-null. ToString() is called on it for the text log before
            // any connection opens, so null throws NullReferenceException there.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // Both the condition and the target column go to the manager
                            // unchanged.
                            result = tActivitySessionSeatManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 取出一个列值 - string GetProperty(userInfo,parameters, targetField)

        /// <summary>
        /// 取出一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>返回取得的名称</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Takes several conditions at once. The list is handed to the manager whole, and this
            // method does not decide how the conditions combine.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            result = tActivitySessionSeatManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置一个列值 - int SetProperty(userInfo,id, parameters)
        /// <summary>
        /// 设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">索引值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Sets the columns in parameters on the row with this id and returns the manager's
            // affected-row count. There is no transaction, because only one update call is made.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, the write overloads add no operation entry before the
                    // change. The entry is written only after the update succeeds, so a failed
                    // update leaves none.
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The change description is built before SetProperty runs, while the
                            // row still holds its old values. Swapping these two lines would
                            // change what the entry records.
                            string updateLog = tActivitySessionSeatManager.GetUpdateLog(id, parameters);
                            Result = tActivitySessionSeatManager.SetProperty(id, parameters);
                            // The entry carries the id and the description built above, written on
                            // the user-center connection.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }

        #endregion

        #region 设置一个列值 - int SetProperty(userInfo,whereParameter, parameters)
        /// <summary>
        /// 设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Reduces the single condition to one Id with GetProperty, then updates by that Id.
            // Only the row GetProperty returns is changed, even when more rows match the
            // condition.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // id is whatever GetProperty returns for the condition. It is used for
                            // both the change description and the update.
                            var id = tActivitySessionSeatManager.GetProperty(whereParameter, tActivitySessionSeatEntity.FieldId);
                            string updateLog = tActivitySessionSeatManager.GetUpdateLog(id, parameters);
                            Result = tActivitySessionSeatManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }
        #endregion

        #region 设置一个列值 - int SetProperty(userInfo,whereParameters, parameters)
        /// <summary>
        /// 设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Finds every matching Id, then updates and logs each one in turn. Result sums the
            // counts: three matching rows, each updated once, give 3.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // No business transaction is opened in this overload. An update made
                            // before a later failure is not undone by this method.
                            var ids = tActivitySessionSeatManager.GetProperties(whereParameters, tActivitySessionSeatEntity.FieldId);
                            foreach (var id in ids)
                            {
                                string updateLog = tActivitySessionSeatManager.GetUpdateLog(id, parameters);
                                // Each per-row count is added to Result, so rows the manager
                                // reports as unchanged add 0.
                                Result += tActivitySessionSeatManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }
        #endregion

        #region 设置一个列值 - int SetProperty(userInfo,name, values, parameter)

        /// <summary>
        /// 设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件列值</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Matches the rows whose name column holds one of values, then sets a single column on
            // each of them inside one business transaction.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // values is joined for the text log before any connection opens, so a null array
            // throws ArgumentNullException at that point.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // update share it. An exception anywhere in the loop rolls back all
                            // the updates.
                            dbHelper.BeginTransaction();

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            var ids = tActivitySessionSeatManager.GetProperties(name, values, tActivitySessionSeatEntity.FieldId);
                            foreach (var id in ids)
                            {
                                string updateLog = tActivitySessionSeatManager.GetUpdateLog(id, parameter);
                                Result += tActivitySessionSeatManager.SetProperty(id, parameter);
                                // These entries go through the user-center connection, which is
                                // outside the business transaction. Entries written before a
                                // failure remain even though the updates roll back.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after every matching row has been updated and logged.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call before the exception is logged
                            // and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }
        #endregion

        #region 设置一个列值 - int SetProperty(userInfo,name, values, parameters)
        /// <summary>
        /// 设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件列值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // The same flow as SetProperty04, but it sets a list of columns on each matched row.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            string[] ids = null;
                            // Case-insensitive check of the condition column. For "Id", "ID" or
                            // "id", values are used as keys directly and no lookup runs, with null
                            // values becoming null ids. Any other column is resolved first: name
                            // "Code" with values {"A1","A2"} runs GetProperties to find the Ids of
                            // those codes. name must be non-null, because ToLower is called on it.
                            if (name.ToLower() != "id")
                                ids = tActivitySessionSeatManager.GetProperties(name, values, tActivitySessionSeatEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each key is updated and logged in turn inside the transaction.
                            // Result sums the affected rows.
                            foreach (var id in ids)
                            {
                                string updateLog = tActivitySessionSeatManager.GetUpdateLog(id, parameters);
                                Result += tActivitySessionSeatManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }
        #endregion

        #region 批量设置一个列值 - int SetBatchProperties(userInfo,ids, updateField, updateValues)
        /// <summary>
        /// 批量设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">批量更新值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids and updateValues by position and sets updateField on each row to its own
            // value. For example, ids {"1","2"} with values {"x","y"} set row 1 to x and row 2 to
            // y. Result sums the affected rows.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Both arrays are joined for the text log, so a null array throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // This overload writes a start entry before the work begins, in addition to
                    // the per-row entries written later.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionSeatManager manager = new tActivitySessionSeatManager(dbHelper, userInfo);

                            // The length check comes before BeginTransaction, so a mismatch writes
                            // nothing to the business database. The exception is logged here and
                            // again by each catch it passes through.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the arrays are known to line up.
                            dbHelper.BeginTransaction();
                            // index walks updateValues in step with the position in ids.
                            int index = 0;
                            foreach (string Id in ids)
                            {
                                // The description is built from the stored row before the update,
                                // with the same single column/value pair that the update then
                                // applies.
                                string updateLog = manager.GetUpdateLog(Id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                Result += manager.SetProperty(Id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + Id + ")：" + updateLog);
                                index++;
                            }
                            // One commit covers every pair. Any failure in the loop rolls all of
                            // them back.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }
        #endregion

        #region 按编码批量更新 - int SetBatchPropertiesByCode(userInfo,codes, updateField, updateValues)
        /// <summary>
        /// 按编码批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编码数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">批量更新值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // The same positional pairing as SetBatchProperties, but keyed on Code and without a
            // length check. updateValues needs at least as many entries as codes, or indexing past
            // its end throws inside the transaction and everything rolls back. Extra values are
            // ignored.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionSeatManager manager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The manager is built before BeginTransaction, but every call it
                            // makes below happens after the transaction has begun.
                            dbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string Code in codes)
                            {
                                // Updates through the manager's condition overload on Code
                                // directly, with no Id lookup and no before-change description.
                                // The entry below records the code, the column and the new value
                                // instead.
                                Result += manager.SetProperty(new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldCode, Code)
                                    , new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：" + "Code(" + Code + ")" + "，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            // The commit follows the loop, so every code's update lands together
                            // or, on failure, none does.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }
        #endregion

        #region 取出多个列值 - string[] GetProperties(userInfo,fieldName,values, targetField)
        /// <summary>
        /// 取出多个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">值</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>返回取得的列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of the rows whose fieldName is one of values. values
            // is joined for the text log, so a null array throws before any connection opens.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The array comes straight from the manager and is returned unchanged.
                            result = tActivitySessionSeatManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 取出多个列值 - string[] GetProperties(userInfo,whereParameters, targetField)
        /// <summary>
        /// 取出多个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>返回取得的列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Like the previous overload, but the rows are selected by a list of condition pairs
            // instead of an IN list.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The condition list goes to the manager whole.
                            result = tActivitySessionSeatManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion


        #region 添加一个实体对象 - string Add(userInfo,entity, statusCode, statusMessage)

        /// <summary>
        /// 添加一个实体对象
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public string Add(BaseUserInfo userInfo, tActivitySessionSeatEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one seat through AddEntity and returns the key it gives back. statusCode
            // becomes OKAdd and statusMessage gets its text only after the insert succeeds. On
            // failure the exception propagates and the caller never reads either out value.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Stays string.Empty only if AddEntity is never reached. A successful call overwrites
            // it.
            string Result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // There is no transaction, because a single insert is made.
                            Result = tActivitySessionSeatManager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tActivitySessionSeatManager.GetStateMessage(statusCode);
                            // The entry carries the key returned by the insert.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + Result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }

        #endregion

        #region 更新一个实体对象 - int Update(userInfo,entity, statusCode, statusMessage)

        /// <summary>
        ///  更新一个实体对象
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体对象</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, tActivitySessionSeatEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one seat through UpdateEntity and returns the manager's row count, with
            // OKUpdate as the status.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int Result = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // updateLog is taken before UpdateEntity, so it is built from the
                            // stored row before the change.
                            updateLog = tActivitySessionSeatManager.GetUpdateLog(entity);
                            Result = tActivitySessionSeatManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tActivitySessionSeatManager.GetStateMessage(statusCode);
                            // entity.Id must be set, because ToString() is called on it for this
                            // entry.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }

        #endregion

        #region 置删除标志 - int SetDeleted(userInfo,id)
        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">当前登录用户的信息</param>
        /// <param name="id">主键值</param>
        /// <returns>是否设置成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks the row with this id through the manager's SetDeleted and returns its result.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The operation entry is written before the change, so it exists even when the
                    // change fails. This is the reverse of the order used by the write overloads
                    // above.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            Result = tActivitySessionSeatManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }

        #endregion

        #region 置删除标志 - int SetDeleted(userInfo,parameter)
        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">当前登录用户的信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>是否设置成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // The single condition is wrapped in a one-element array for the manager.
            // parameter.Value must be non-null, because both log lines call ToString() on it.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The array form lets the single-condition case reuse the manager's
                            // multi-condition SetDeleted.
                            Result = tActivitySessionSeatManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }

        #endregion

        #region 置删除标志 - int SetDeleted(userInfo,parameters)

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">当前登录用户的信息</param>
        /// <param name="parameters">条件列表</param>
        /// <returns>是否设置成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // The condition list is handed to the manager whole, and the same rendering is used
            // for both the text log and the operation entry.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            Result = tActivitySessionSeatManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }

        #endregion

        #region 置删除标志 - int SetDeletedByCode(userInfo,code)

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">当前登录用户的信息</param>
        /// <param name="code">编号</param>
        /// <returns>是否设置成功</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Builds a Code condition and marks the matching rows. Unlike the other SetDeleted
            // overloads, the entry is written only after the change succeeds.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The code is wrapped as a one-element array of (Code, code), in the
                            // same form SetDeleted02 uses.
                            Result = tActivitySessionSeatManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }

        #endregion

        #region 批量添加一组实体对象 - string BatchAdd(userInfo,entities, statusCode, statusMessage)

        /// <summary>
        /// 批量添加一组实体对象
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, tActivitySessionSeatEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Adds each entity inside one business transaction. Result is overwritten on every
            // pass, so only the key of the last entity added is returned, or string.Empty for an
            // empty array. Three entities return the third one's key.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string Result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // entities must be non-null: foreach over null throws, and the
                            // transaction is then rolled back.
                            foreach (tActivitySessionSeatEntity entity in entities)
                            {
                                Result = tActivitySessionSeatManager.AddEntity(entity);
                                // One entry per added entity, each carrying that entity's key,
                                // written on the user-center connection outside the transaction.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + Result + "）");
                            }
                            // The status values are set before the commit. If the commit throws,
                            // the exception still reaches the caller in place of a result.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tActivitySessionSeatManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }

        #endregion

        #region 批量更新一组实体对象 - int BatchUpdate(userInfo,entities, statusCode, statusMessage)

        /// <summary>
        /// 批量更新一组实体对象
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, tActivitySessionSeatEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity inside one business transaction. Result sums the row counts from
            // UpdateEntity.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int Result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            foreach (tActivitySessionSeatEntity entity in entities)
                            {
                                // Each description is built before that entity's update, so it is
                                // built from the row as stored at that moment.
                                string updateLog = tActivitySessionSeatManager.GetUpdateLog(entity);
                                Result += tActivitySessionSeatManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tActivitySessionSeatManager.GetStateMessage(statusCode);
                            // One commit for the whole array. A failure on any entity rolls back
                            // all the updates made in this call.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }

        #endregion

        #region 批量置删除标志 - int BatchSetDelete(userInfo,ids)
        /// <summary>
        /// 批量置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>是否设置成功</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Hands the whole id array to the manager in a single call inside a transaction. The
            // operation entry listing the ids is written first.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    // ids is joined here and in the text log, so a null array throws before the
                    // business connection opens.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The transaction wraps only the one SetDeleted call.
                            dbHelper.BeginTransaction();
                            Result = tActivitySessionSeatManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }

        #endregion

        #region 批量置删除标志 - int BatchSetDeleteByCodes(userInfo,codes)
        /// <summary>
        /// 批量置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>是否设置成功</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves the codes to Ids, then marks those Ids, returning the manager's result.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int Result = 0;
            string[] ids = null;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it is outside the
                            // transaction that covers the marking.
                            ids = tActivitySessionSeatManager.GetProperties(tActivitySessionSeatEntity.FieldCode, codes, tActivitySessionSeatEntity.FieldId);
                            dbHelper.BeginTransaction();
                            Result = tActivitySessionSeatManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // Written after the commit and listing the resolved Ids rather than
                            // the codes received.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Result;
        }

        #endregion

        #region 修改区域及座位 - string Update(userInfo,tActivitySessionAreaEntity, tActivitySessionSeatEntityLst, statusCode, statusMessage)
        /// <summary>
        /// 修改场次区域及其座位（一个事务）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tActivitySessionAreaEntity">区域实体</param>
        /// <param name="tActivitySessionSeatEntityLst">座位实体列表</param>
        /// <returns>区域主键</returns>
        public string Update(BaseUserInfo userInfo, tActivitySessionAreaEntity tActivitySessionAreaEntity, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, out string statusCode, out string statusMessage)
        {
            // Updates the area first, then each seat through the manager's Update, all inside the
            // transaction InTransaction opens. It returns the area's Id as given. No seat is added
            // here, so seats without a stored row are not inserted.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKUpdate, out statusCode, out statusMessage, dbHelper =>
            {
                new tActivitySessionAreaManager(dbHelper, userInfo).Update(tActivitySessionAreaEntity);
                tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                // The seat list must be non-null. Seats are updated one by one in list order.
                foreach (tActivitySessionSeatEntity entity in tActivitySessionSeatEntityLst)
                {
                    tActivitySessionSeatManager.Update(entity);
                }
                return tActivitySessionAreaEntity.Id;
            });
        }
        #endregion

        #region 修改场次 - int Update3(userInfo,tActivitySessionEntity, statusCode, statusMessage)
        /// <summary>
        /// 修改场次
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tActivitySessionEntity">场次实体</param>
        /// <returns>影响行数</returns>
        public int Update3(BaseUserInfo userInfo, tActivitySessionEntity tActivitySessionEntity, out string statusCode, out string statusMessage)
        {
            // Only the session row changes. The session manager's int count becomes the result and
            // is written into the operation entry.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKUpdate, out statusCode, out statusMessage,
                dbHelper => new tActivitySessionManager(dbHelper, userInfo).Update(tActivitySessionEntity));
        }
        #endregion

        #region 修改区域、保存座位 - string Update2(userInfo,tActivitySessionAreaEntity, tActivitySessionSeatEntityLst, statusCode, statusMessage)
        /// <summary>
        /// 修改场次区域，保存其座位：没有主键的座位新增，其余修改（一个事务）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tActivitySessionAreaEntity">区域实体</param>
        /// <param name="tActivitySessionSeatEntityLst">座位实体列表</param>
        /// <returns>区域主键</returns>
        public string Update2(BaseUserInfo userInfo, tActivitySessionAreaEntity tActivitySessionAreaEntity, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, out string statusCode, out string statusMessage)
        {
            // Like the area-and-seats Update, but the seats go through Save: a seat with an empty
            // Id is added with its Id copied from Code, and the rest are updated.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKUpdate, out statusCode, out statusMessage, dbHelper =>
            {
                new tActivitySessionAreaManager(dbHelper, userInfo).Update(tActivitySessionAreaEntity);
                // The ';'-joined seat keys that Save returns are not used. Only the area's Id is
                // returned.
                Save(new tActivitySessionSeatManager(dbHelper, userInfo), tActivitySessionSeatEntityLst);
                return tActivitySessionAreaEntity.Id;
            });
        }
        #endregion

        #region 保存区域及座位 - string Add(userInfo,tActivitySessionAreaEntityLst, tActivitySessionSeatEntityLst, statusCode, statusMessage)
        /// <summary>
        /// 保存场次区域及座位：没有主键的新增（主键取编号），其余修改（一个事务）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tActivitySessionAreaEntityLst">区域实体列表</param>
        /// <param name="tActivitySessionSeatEntityLst">座位实体列表</param>
        /// <returns>区域主键，以;分隔</returns>
        public string Add(BaseUserInfo userInfo, List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, out string statusCode, out string statusMessage)
        {
            // Passes null for the ticket list. Save treats a null list as empty, so only the areas
            // and seats are saved.
            return Add(userInfo, tActivitySessionAreaEntityLst, tActivitySessionSeatEntityLst, null, out statusCode, out statusMessage);
        }
        #endregion

        #region 保存区域、座位及票种 - string Add(userInfo,tActivitySessionAreaEntityLst, tActivitySessionSeatEntityLst, tActivitySessionTicketEntityLst, statusCode, statusMessage)
        /// <summary>
        /// 保存场次区域、座位及在用票种（一个事务）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tActivitySessionAreaEntityLst">区域实体列表</param>
        /// <param name="tActivitySessionSeatEntityLst">座位实体列表</param>
        /// <param name="tActivitySessionTicketEntityLst">在用票种实体列表</param>
        /// <returns>区域主键，以;分隔</returns>
        public string Add(BaseUserInfo userInfo, List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, List<tActivitySessionTicketInUseEntity> tActivitySessionTicketEntityLst, out string statusCode, out string statusMessage)
        {
            // Saves the areas, then the seats, then the in-use tickets, in that order, in one
            // transaction. Only the areas' keys come back, joined with ';': "A1;A2" for two areas.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKAdd, out statusCode, out statusMessage, dbHelper =>
            {
                string Result = Save(new tActivitySessionAreaManager(dbHelper, userInfo), tActivitySessionAreaEntityLst);
                Save(new tActivitySessionSeatManager(dbHelper, userInfo), tActivitySessionSeatEntityLst);
                Save(new tActivitySessionTicketInUseManager(dbHelper, userInfo), tActivitySessionTicketEntityLst);
                return Result;
            });
        }
        #endregion

        #region 添加区域、座位及票种 - string Add(userInfo,tActivitySessionAreaEntity, tActivitySessionSeatEntityLst, tActivitySessionTicketInUseEntityLst, statusCode, statusMessage)
        /// <summary>
        /// 添加（或修改）一个场次区域，以所给座位替换它的座位，保存在用票种（一个事务）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tActivitySessionAreaEntity">区域实体</param>
        /// <param name="tActivitySessionSeatEntityLst">座位实体列表</param>
        /// <param name="tActivitySessionTicketInUseEntityLst">在用票种实体列表</param>
        /// <returns>区域主键</returns>
        public string Add(BaseUserInfo userInfo, tActivitySessionAreaEntity tActivitySessionAreaEntity, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, List<tActivitySessionTicketInUseEntity> tActivitySessionTicketInUseEntityLst, out string statusCode, out string statusMessage)
        {
            // Replaces the area's seats through SaveAreaSeats, then saves the in-use tickets in
            // the same transaction. The area key from SaveAreaSeats is the result.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKAdd, out statusCode, out statusMessage, dbHelper =>
            {
                string Result = SaveAreaSeats(dbHelper, userInfo, tActivitySessionAreaEntity, tActivitySessionSeatEntityLst);
                Save(new tActivitySessionTicketInUseManager(dbHelper, userInfo), tActivitySessionTicketInUseEntityLst);
                return Result;
            });
        }
        #endregion

        #region 保存场次及其票组、票种、区域、座位 - string Add(userInfo,tActivitySessionEntity, ...TicketGroup, ...Ticket, ...Area, ...Seat, statusCode, statusMessage)
        /// <summary>
        /// 保存场次及其票组、票种、区域、座位（一个事务）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tPlaceAreaEntity">场次实体</param>
        /// <param name="tActivitySessionTicketGroupEntityLst">票组实体列表</param>
        /// <param name="tActivitySessionTicketEntityLst">票种实体列表</param>
        /// <param name="tActivitySessionAreaEntityLst">区域实体列表</param>
        /// <param name="tActivitySessionSeatEntityLst">座位实体列表</param>
        /// <returns>场次主键</returns>
        public string Add(BaseUserInfo userInfo, tActivitySessionEntity tPlaceAreaEntity, List<tActivitySessionTicketGroupEntity> tActivitySessionTicketGroupEntityLst, List<tActivitySessionTicketEntity> tActivitySessionTicketEntityLst, List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, out string statusCode, out string statusMessage)
        {
            // Saves the session (the parameter named tPlaceAreaEntity), then its ticket groups,
            // tickets, areas and seats, in this order. It returns the session's key alone, since
            // Save is given a one-item list.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKAdd, out statusCode, out statusMessage, dbHelper =>
            {
                // A session with an empty Id is added with Id taken from its Code. Otherwise it is
                // updated.
                string Result = Save(new tActivitySessionManager(dbHelper, userInfo), new List<tActivitySessionEntity> { tPlaceAreaEntity });
                Save(new tActivitySessionTicketGroupManager(dbHelper, userInfo), tActivitySessionTicketGroupEntityLst);
                Save(new tActivitySessionTicketManager(dbHelper, userInfo), tActivitySessionTicketEntityLst);
                Save(new tActivitySessionAreaManager(dbHelper, userInfo), tActivitySessionAreaEntityLst);
                Save(new tActivitySessionSeatManager(dbHelper, userInfo), tActivitySessionSeatEntityLst);
                return Result;
            });
        }
        #endregion

        #region 添加区域及座位 - string Add(userInfo,tActivitySessionAreaEntity, tActivitySessionSeatEntityLst, statusCode, statusMessage)
        /// <summary>
        /// 添加（或修改）一个场次区域，以所给座位替换它的座位（一个事务）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tPlaceAreaEntity">区域实体</param>
        /// <param name="tPlaceAreaSeatEntityLst">座位实体列表</param>
        /// <returns>区域主键</returns>
        public string Add(BaseUserInfo userInfo, tActivitySessionAreaEntity tPlaceAreaEntity, List<tActivitySessionSeatEntity> tPlaceAreaSeatEntityLst, out string statusCode, out string statusMessage)
        {
            // The area-and-seats form of the SaveAreaSeats path, with no ticket list. It returns
            // the area key.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKAdd, out statusCode, out statusMessage,
                dbHelper => SaveAreaSeats(dbHelper, userInfo, tPlaceAreaEntity, tPlaceAreaSeatEntityLst));
        }
        #endregion

        #region 保存场次及其票种、区域、座位 - string Add(userInfo,tActivitySessionEntity, ...TicketInUse, ...Area, ...Seat, statusCode, statusMessage)
        /// <summary>
        /// 保存场次及其在用票种、区域、座位（一个事务）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tPlaceAreaEntity">场次实体</param>
        /// <param name="tActivitySessionTicketEntityLst">在用票种实体列表</param>
        /// <param name="tActivitySessionAreaEntityLst">区域实体列表</param>
        /// <param name="tActivitySessionSeatEntityLst">座位实体列表</param>
        /// <returns>场次主键</returns>
        public string Add(BaseUserInfo userInfo, tActivitySessionEntity tPlaceAreaEntity, List<tActivitySessionTicketInUseEntity> tActivitySessionTicketEntityLst, List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, out string statusCode, out string statusMessage)
        {
            // Saves the session, then the in-use tickets, areas and seats, in one transaction,
            // returning the session key.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKAdd, out statusCode, out statusMessage, dbHelper =>
            {
                string Result = Save(new tActivitySessionManager(dbHelper, userInfo), new List<tActivitySessionEntity> { tPlaceAreaEntity });
                Save(new tActivitySessionTicketInUseManager(dbHelper, userInfo), tActivitySessionTicketEntityLst);
                Save(new tActivitySessionAreaManager(dbHelper, userInfo), tActivitySessionAreaEntityLst);
                Save(new tActivitySessionSeatManager(dbHelper, userInfo), tActivitySessionSeatEntityLst);
                return Result;
            });
        }
        #endregion

        #region 保存活动及其场次、区域、座位、票种 - string BatchAdd(userInfo,tActivityEntity, ...Session, ...Area, ...Seat, ...TicketInUse, statusCode, statusMessage)
        /// <summary>
        /// 保存活动及其场次、区域、座位、在用票种（一个事务）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tActivityEntity">活动实体</param>
        /// <param name="tActivitySessionEntityNewLst">场次实体列表</param>
        /// <param name="tActivitySessionAreaEntityLst">区域实体列表</param>
        /// <param name="tActivitySessionSeatEntityLst">座位实体列表</param>
        /// <param name="tActivitySessionTicketEntityLst">在用票种实体列表</param>
        /// <returns>活动主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tActivityEntity tActivityEntity, List<tActivitySessionEntity> tActivitySessionEntityNewLst, List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, List<tActivitySessionTicketInUseEntity> tActivitySessionTicketEntityLst, out string statusCode, out string statusMessage)
        {
            // The activity is saved first, then its sessions, areas, seats and in-use tickets. The
            // activity's key is the result.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKAdd, out statusCode, out statusMessage, dbHelper =>
            {
                string Result = Save(new tActivityManager(dbHelper, userInfo), new List<tActivityEntity> { tActivityEntity });
                Save(new tActivitySessionManager(dbHelper, userInfo), tActivitySessionEntityNewLst);
                Save(new tActivitySessionAreaManager(dbHelper, userInfo), tActivitySessionAreaEntityLst);
                Save(new tActivitySessionSeatManager(dbHelper, userInfo), tActivitySessionSeatEntityLst);
                Save(new tActivitySessionTicketInUseManager(dbHelper, userInfo), tActivitySessionTicketEntityLst);
                return Result;
            });
        }
        #endregion

        #region 复制添加 - string CopyAdd(userInfo,...Session, ...Area, ...Seat, ...TicketInUse, statusCode, statusMessage)
        /// <summary>
        /// 复制添加：场次、区域、座位、在用票种的副本（一个事务）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tActivitySessionEntityNewLst">场次实体列表</param>
        /// <param name="tActivitySessionAreaEntityLst">区域实体列表</param>
        /// <param name="tActivitySessionSeatEntityLst">座位实体列表</param>
        /// <param name="tActivitySessionTicketInUseEntityLst">在用票种实体列表</param>
        /// <returns>场次主键，以;分隔</returns>
        public string CopyAdd(BaseUserInfo userInfo, List<tActivitySessionEntity> tActivitySessionEntityNewLst, List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, List<tActivitySessionTicketInUseEntity> tActivitySessionTicketInUseEntityLst, out string statusCode, out string statusMessage)
        {
            // Each list goes through Save. A copy with an empty Id is added (with Id taken from
            // Code where the entity's Id is a string). A copy that still carries an Id updates
            // that existing row instead. It returns the sessions' keys joined with ';'.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKAdd, out statusCode, out statusMessage, dbHelper =>
            {
                string Result = Save(new tActivitySessionManager(dbHelper, userInfo), tActivitySessionEntityNewLst);
                Save(new tActivitySessionAreaManager(dbHelper, userInfo), tActivitySessionAreaEntityLst);
                Save(new tActivitySessionSeatManager(dbHelper, userInfo), tActivitySessionSeatEntityLst);
                Save(new tActivitySessionTicketInUseManager(dbHelper, userInfo), tActivitySessionTicketInUseEntityLst);
                return Result;
            });
        }
        #endregion

        #region 批量执行SQL - string BatchSqlList(userInfo,sqlList, statusCode, statusMessage)
        /// <summary>
        /// 在一个事务中依次执行所给SQL语句
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tPlaceAreaSeatEntityLst">SQL语句列表</param>
        /// <returns>影响行数</returns>
        public string BatchSqlList(BaseUserInfo userInfo, List<string> tPlaceAreaSeatEntityLst, out string statusCode, out string statusMessage)
        {
            // Passes a null session, so the overload below skips the session save and only runs
            // the SQL.
            return BatchSqlList(userInfo, null, tPlaceAreaSeatEntityLst, out statusCode, out statusMessage);
        }
        #endregion

        #region 保存场次并批量执行SQL - string BatchSqlList(userInfo,tActivitySessionEntity, sqlList, statusCode, statusMessage)
        /// <summary>
        /// 保存场次，再在同一事务中依次执行所给SQL语句
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tActivitySessionEntity">场次实体</param>
        /// <param name="tPlaceAreaSeatEntityLst">SQL语句列表</param>
        /// <returns>影响行数</returns>
        public string BatchSqlList(BaseUserInfo userInfo, tActivitySessionEntity tActivitySessionEntity, List<string> tPlaceAreaSeatEntityLst, out string statusCode, out string statusMessage)
        {
            // Reports the plain OK status rather than OKAdd or OKUpdate.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OK, out statusCode, out statusMessage, dbHelper =>
            {
                // The session save runs before the SQL, inside the same transaction.
                if (tActivitySessionEntity != null)
                {
                    Save(new tActivitySessionManager(dbHelper, userInfo), new List<tActivitySessionEntity> { tActivitySessionEntity });
                }
                int rows = 0;
                // Each string is executed as given on the transaction's connection, with no
                // parameters, in list order. The list must be non-null, or foreach throws and the
                // transaction rolls back.
                foreach (string sql in tPlaceAreaSeatEntityLst)
                {
                    rows += dbHelper.ExecuteNonQuery(sql);
                }
                // The sum is returned as text: two statements affecting 3 and 2 rows give "5".
                return rows.ToString();
            });
        }
        #endregion

        #region 排座票 - string Add(userInfo,tPlaceSeatTypeTicketEntityLst, tActivitySessionTicketInUseEntityLst, statusCode, statusMessage)
        /// <summary>
        /// 排座票：保存座位类型票种及在用票种（一个事务）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tPlaceSeatTypeTicketEntityLst">座位类型票种实体列表</param>
        /// <param name="tActivitySessionTicketInUseEntityLst">在用票种实体列表</param>
        /// <returns>座位类型票种主键，以;分隔</returns>
        public string Add(BaseUserInfo userInfo, List<tPlaceSeatTypeTicketEntity> tPlaceSeatTypeTicketEntityLst, List<tActivitySessionTicketInUseEntity> tActivitySessionTicketInUseEntityLst, out string statusCode, out string statusMessage)
        {
            // Saves the seat-type tickets, then the in-use tickets, in one transaction, returning
            // the seat-type tickets' keys joined with ';'.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKAdd, out statusCode, out statusMessage, dbHelper =>
            {
                string Result = Save(new tPlaceSeatTypeTicketManager(dbHelper, userInfo), tPlaceSeatTypeTicketEntityLst);
                Save(new tActivitySessionTicketInUseManager(dbHelper, userInfo), tActivitySessionTicketInUseEntityLst);
                return Result;
            });
        }
        #endregion

        #region 修改座位锁定状态 - string SetSeatState(userInfo,tActivitySessionEntity, SeatIdList, SeatState, statusCode, statusMessage)
        /// <summary>
        /// 修改场次中所给座位的状态（bUsed）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tActivitySessionEntity">场次实体</param>
        /// <param name="SeatIdList">座位主键列表</param>
        /// <param name="SeatState">座位状态</param>
        /// <returns>影响行数</returns>
        public string SetSeatState(BaseUserInfo userInfo, tActivitySessionEntity tActivitySessionEntity, List<string> SeatIdList, int SeatState, out string statusCode, out string statusMessage)
        {
            // Sets BUsed to SeatState for each listed seat within one session, inside a
            // transaction, and returns the affected-row total as text.
            return InTransaction(userInfo, System.Reflection.MethodBase.GetCurrentMethod(), StatusCode.OKUpdate, out statusCode, out statusMessage, dbHelper =>
            {
                tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
                int rows = 0;
                foreach (string seatId in SeatIdList)
                {
                    // The condition is Id plus ActivitySessionID, so a seat id from another
                    // session matches nothing and adds 0. For ids {s1,s2,s3} where s3 belongs
                    // elsewhere, the result is "2" if each match is one row.
                    // tActivitySessionEntity must be non-null, because its Id is read for every
                    // seat.
                    rows += tActivitySessionSeatManager.SetProperty(
                        new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldId, seatId), new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldActivitySessionID, tActivitySessionEntity.Id) },
                        new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldBUsed, SeatState) });
                }
                return rows.ToString();
            });
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 添加（或修改）区域，删去它原有的座位，再添加所给座位（座位的区域取该区域主键）
        /// </summary>
        private static string SaveAreaSeats(IDbHelper dbHelper, BaseUserInfo userInfo, tActivitySessionAreaEntity tActivitySessionAreaEntity, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst)
        {
            // Saves an area and rebuilds its seat list. An area that already has an Id first loses
            // all its seats, then is updated. An area with an empty Id has nothing to delete and
            // is added.
            if (!string.IsNullOrEmpty(tActivitySessionAreaEntity.Id))
            {
                // The area's old seats are deleted by PlaceAreaID through a bound parameter built
                // by the helper. This happens inside the caller's transaction, so a later failure
                // restores them.
                string sql = "delete  from  tActivitySessionSeat  where  PlaceAreaID=" + dbHelper.GetParameter("PlaceAreaID");
                dbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { dbHelper.MakeParameter("PlaceAreaID", tActivitySessionAreaEntity.Id) });
            }
            // Save on a one-item list returns that item's key alone, with no ';'. For a new area
            // it is the key AddEntity returns after Id was copied from Code.
            string Result = Save(new tActivitySessionAreaManager(dbHelper, userInfo), new List<tActivitySessionAreaEntity> { tActivitySessionAreaEntity });
            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
            foreach (tActivitySessionSeatEntity entity in tActivitySessionSeatEntityLst)
            {
                // Each seat is tied to the saved area's key before insertion, replacing any
                // PlaceAreaID it carried. An area with Code "A01" and an empty Id gives every seat
                // that area's new key.
                entity.PlaceAreaID = Result;
                // Seats are inserted through the manager's Add and are not routed through Save, so
                // no add-or-update choice is made for them here.
                tActivitySessionSeatManager.Add(entity);
            }
            return Result;
        }

        // 保存实体列表：没有主键的新增（主键取编号），其余修改；返回主键，以;分隔
        private static string Save(tActivityManager manager, List<tActivityEntity> entities)
        {
            // The add delegate copies Code into Id before AddEntity, so a new activity's key comes
            // from its Code. The update delegate passes the entity to the manager's Update.
            return Save(entities, e => e.Id, e => { e.Id = e.Code; return manager.AddEntity(e); }, e => manager.Update(e));
        }

        /// <summary>
        /// Sessions follow the same rule: an empty Id is filled from Code before adding.
        /// </summary>
        private static string Save(tActivitySessionManager manager, List<tActivitySessionEntity> entities)
        {
            return Save(entities, e => e.Id, e => { e.Id = e.Code; return manager.AddEntity(e); }, e => manager.Update(e));
        }

        /// <summary>
        /// Areas follow the same rule. SaveAreaSeats relies on this for a new area's key.
        /// </summary>
        private static string Save(tActivitySessionAreaManager manager, List<tActivitySessionAreaEntity> entities)
        {
            return Save(entities, e => e.Id, e => { e.Id = e.Code; return manager.AddEntity(e); }, e => manager.Update(e));
        }

        /// <summary>
        /// Seats follow the same rule: a new seat's Id is its Code.
        /// </summary>
        private static string Save(tActivitySessionSeatManager manager, List<tActivitySessionSeatEntity> entities)
        {
            return Save(entities, e => e.Id, e => { e.Id = e.Code; return manager.AddEntity(e); }, e => manager.Update(e));
        }

        /// <summary>
        /// Ticket entities follow the same Code-to-Id rule.
        /// </summary>
        private static string Save(tActivitySessionTicketManager manager, List<tActivitySessionTicketEntity> entities)
        {
            return Save(entities, e => e.Id, e => { e.Id = e.Code; return manager.AddEntity(e); }, e => manager.Update(e));
        }

        /// <summary>
        /// Seat-type ticket entities follow the same Code-to-Id rule.
        /// </summary>
        private static string Save(tPlaceSeatTypeTicketManager manager, List<tPlaceSeatTypeTicketEntity> entities)
        {
            return Save(entities, e => e.Id, e => { e.Id = e.Code; return manager.AddEntity(e); }, e => manager.Update(e));
        }

        /// <summary>
        /// Here the Id is not a string, so it is converted with ToString() and null counts as new.
        /// The add delegate leaves Id unset before AddEntity.
        /// </summary>
        private static string Save(tActivitySessionTicketGroupManager manager, List<tActivitySessionTicketGroupEntity> entities)
        {
            return Save(entities, e => e.Id == null ? null : e.Id.ToString(), e => manager.AddEntity(e), e => manager.Update(e));
        }

        /// <summary>
        /// Same as the ticket-group overload: a null Id means add, and no Code is copied.
        /// </summary>
        private static string Save(tActivitySessionTicketInUseManager manager, List<tActivitySessionTicketInUseEntity> entities)
        {
            return Save(entities, e => e.Id == null ? null : e.Id.ToString(), e => manager.AddEntity(e), e => manager.Update(e));
        }

        /// <summary>
        /// Shared add-or-update loop. id reads an entity's key, add inserts one entity and returns
        /// its key, and update changes one row.
        /// </summary>
        private static string Save<T>(List<T> entities, Func<T, string> id, Func<T, string> add, Func<T, int> update)
        {
            List<string> ids = new List<string>();
            // A null list is treated as empty, so nothing runs and the result is "".
            foreach (T entity in entities ?? new List<T>())
            {
                // An entity counts as new when its key is null or empty. Its key in the result is
                // whatever add returns.
                if (string.IsNullOrEmpty(id(entity)))
                {
                    ids.Add(add(entity));
                }
                else
                {
                    // The row count from update is discarded. The existing Id is what goes into
                    // the result.
                    update(entity);
                    ids.Add(id(entity));
                }
            }
            // For [{Id:"", Code:"S1"}, {Id:"S2"}], the first entity is added and the second
            // updated, giving "<key from add>;S2".
            return string.Join(";", ids);
        }

        /// <summary>
        /// 在业务库的一个事务中执行，成功后给出状态码、状态信息并记日志
        /// </summary>
        private T InTransaction<T>(BaseUserInfo userInfo, System.Reflection.MethodBase method, StatusCode okCode, out string statusCode, out string statusMessage, Func<IDbHelper, T> work)
        {
            // method is the public caller's MethodBase, passed in so the debug timing, text log
            // and operation entry carry that method's name rather than this helper's.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + method.Name);
            T Result = default(T);
            // Both out values start empty. They get real values only after the commit, and a
            // failure rethrows before the caller can read them.
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before work runs, so every manager that work
                            // builds on dbHelper shares it.
                            dbHelper.BeginTransaction();
                            // work does all the saving. Whatever it returns becomes the method's
                            // result.
                            Result = work(dbHelper);
                            // The commit comes before the status values and the log entry, so
                            // these are produced only for committed work.
                            dbHelper.CommitTransaction();

                            statusCode = okCode.ToString();
                            // The message text always comes from a seat manager, whichever kind of
                            // entities work saved.
                            statusMessage = new tActivitySessionSeatManager(dbHelper, userInfo).GetStateMessage(statusCode);
                            // Result is concatenated into the entry: a ';'-joined key list, a row
                            // count such as "5", or empty when it is null.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, method.Name, method, "Id（" + Result + "）");
                        }
                        catch (Exception ex)
                        {
                            // Undoes everything work wrote in this call, including SaveAreaSeats'
                            // seat deletion, before the exception is logged and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            // Timing ends with the caller's MethodBase, matching the StartDebug call above.
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return Result;
        }
        #endregion
    }
}
