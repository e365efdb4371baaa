/*
 * Serves the locker open record table through a service contract. Each public method takes the
 * caller's BaseUserInfo and writes a text log line. It then opens a user-center connection for
 * audit and exception records and a business connection for the records themselves. The real query
 * or write is delegated to a tLockerOpenRecordManager (or, for paging, DbLogic) built on that
 * business connection. Reads write their audit row before touching data, while most writes log
 * afterwards, usually with a change description from GetUpdateLog. Batch methods and the
 * object[]-based SetProperty overloads run their writes in a transaction on the business
 * connection only, and both connections are closed in finally blocks, so the class keeps nothing
 * between calls beyond three fields set at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tLockerOpenRecordService
    /// 开箱记录,记录用户每个开箱记录。
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tLockerOpenRecordService : MarshalByRefObject, ItLockerOpenRecordService, ItLockerOpenRecordServiceAuto
    {
        #region 属性
        /// <summary>
        /// 用于日志，获取所属服务
        /// </summary>
        private string serviceName = "tLockerOpenRecord";

        /// <summary>
        /// "Framework_UserCenter"数据库链接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// "Framework_Business"数据库链接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region 操作相关
        /// <summary>
        /// 获取数据表 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字符串数据，被解析</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The start value returned here is handed to EndDebug at the end of the method. An
            // exception leaves the method before EndDebug, so only calls that complete normally
            // close their timing entry.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on a null values array throws ArgumentNullException here, before any
            // connection is opened. An empty array is logged as "in ()" and still reaches the
            // manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            var dt = new DataTable(tLockerOpenRecordEntity.TableName);
            // The outer helper targets the user-center database, which receives the audit row and
            // any exception record but none of the locker data. The using block disposes it after
            // the finally below has already called Close.
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first so that a failure while opening
                    // or querying the business connection can still be recorded through it by the
                    // inner catch.
                    dbHelper.Open(UserCenterDbConnection);
                    // For this read the audit row is written up front, before the query runs, so
                    // the attempt is recorded whether or not the query succeeds.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business database holds the locker open records. Its type and connection
                    // string come from BaseSystemInfo separately from the user-center ones, so the
                    // two helpers are obtained and opened independently.
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // A fresh manager is built per call, bound to this open business
                            // connection and the caller's user info. It does not outlive the
                            // method, so no manager state carries over between requests.
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Rows whose fieldName column holds any of values are returned,
                            // ordered by the entity's sort-code column. This overload offers the
                            // caller no choice of sort or columns.
                            dt = tLockerOpenRecordManager.GetDataTable(fieldName, values, tLockerOpenRecordEntity.FieldSortCode);
                            // The table name is set again on whatever the manager returned, so
                            // callers see the entity's table name regardless of how the manager
                            // named its result.
                            dt.TableName = tLockerOpenRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Failures on the business side are recorded through the user-center
                            // connection and rethrown. The outer catch then receives the same
                            // exception and records it a second time.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on success and on failure alike, and
                            // always before the user-center connection is closed by the outer
                            // finally.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures of opening the user-center connection and of the audit
                    // write, as well as the rethrow coming from the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表 0.2版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">选择返回字段，缺省则为 * 全字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null selectField, whereSql or sort concatenate as empty text here, so a call that
            // relies on the defaults logs empty slots after each label.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort is replaced by the entity's sort-code column, so the manager
            // never receives an empty sort from this overload. A non-empty sort is passed through
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tLockerOpenRecordEntity.FieldSortCode;
            }
            var dt = new DataTable(tLockerOpenRecordEntity.TableName);
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit row written before the query, labelled as the second table read, so
                    // the three GetDataTable overloads can be told apart in the audit log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // selectField and whereSql go to the manager exactly as given, nulls
                            // included. Per the parameter docs a null selectField means all
                            // columns, and whereSql is condition text handed straight through.
                            dt = tLockerOpenRecordManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tLockerOpenRecordEntity.TableName;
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
            return dt;
        }

        /// <summary>
        /// 获取数据表 0.3版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">查询条件和列相关</param>
        /// <param name="selectField">选择返回字段</param>
        /// <param name="sort">排序</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key/value list for this log line only.
            // The list itself reaches the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same defaulting as the whereSql overload: a null or empty sort becomes the sort-code
            // column before the query is built.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tLockerOpenRecordEntity.FieldSortCode;
            }
            var dt = new DataTable(tLockerOpenRecordEntity.TableName);
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // The manager takes selectField first, then the parameter list, then
                            // sort, which is a different order from this method's own signature.
                            // Per the parameter docs the pairs supply the query conditions.
                            dt = tLockerOpenRecordManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tLockerOpenRecordEntity.TableName;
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
            return dt;
        }

        /// <summary>
        /// 获取数据表，带分页 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">也大小</param>
        /// <param name="selectField">选择返回字段，缺省则为 * 全字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组统计</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageIndex is logged but pageSize is not, so the log alone does not show how many
            // rows a page held.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            var dt = new DataTable(tLockerOpenRecordEntity.TableName);
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The outer connection is needed here only for the audit and exception
                    // records; the paged query itself runs on the business connection.
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // Paging goes through the shared DbLogic helper rather than the
                            // manager, passing the table name and Id column explicitly.
                            // recordCount is filled by DbLogic through the out argument; the
                            // compiler accepts the out parameter because every path that returns
                            // normally passes through this call. Unlike the non-paged overloads, a
                            // null or empty sort is not defaulted here and reaches DbLogic as
                            // given, along with the optional group text.
                            dt = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tLockerOpenRecordEntity.TableName, tLockerOpenRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = tLockerOpenRecordEntity.TableName;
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
            return dt;
        }

        /// <summary>
        /// 获取实体对象 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">record ID</param>
        /// <returns>一个数据实体对象</returns>
        public tLockerOpenRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The local shares its name with the entity type. It stays null until the manager's
            // result is assigned, and that result is returned as is.
            tLockerOpenRecordEntity tLockerOpenRecordEntity = null;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit row for the single-entity read is written before the lookup, so it is
                    // recorded even if the Id matches nothing or the query fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Lookup by primary key. Whatever the manager returns for this id,
                            // null included, is passed back to the caller without further checks.
                            tLockerOpenRecordEntity = tLockerOpenRecordManager.GetEntity(id);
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
            return tLockerOpenRecordEntity;
        }

        /// <summary>
        /// 按编号，获取实体对象 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">code</param>
        /// <returns>一个数据实体对象</returns>
        public tLockerOpenRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged verbatim; a null code concatenates as empty text, so the log line
            // itself does not fail.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tLockerOpenRecordEntity tLockerOpenRecordEntity = null;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Looks up by the code column instead of Id. If several rows share a
                            // code, which one comes back is decided by the manager, not by this
                            // method.
                            tLockerOpenRecordEntity = tLockerOpenRecordManager.GetEntityByCode(code);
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
            return tLockerOpenRecordEntity;
        }

        /// <summary>
        /// 通过编号，获取 Id 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">code</param>
        /// <returns>一个字符串</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts the final return because every
            // normally completing path assigns it in the inner try.
            string Id;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Queries with the single condition code equals the given code and
                            // asks only for the Id column. For example code "A01" becomes the pair
                            // (FieldCode, "A01") with target FieldId, and the manager's string for
                            // that column is returned.
                            Id = tLockerOpenRecordManager.GetProperty(new KeyValuePair<string, object>(tLockerOpenRecordEntity.FieldCode, code), tLockerOpenRecordEntity.FieldId);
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
            return Id;
        }

        /// <summary>
        /// 通过编号，获取名称 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">code</param>
        /// <returns>一个字符串</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the code and the requested column name so lookups by code can be matched to
            // their audit rows.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Same shape as GetIdByCode with FieldName as the target column, so
                            // one round trip returns only the name instead of a whole entity.
                            name = tLockerOpenRecordManager.GetProperty(new KeyValuePair<string, object>(tLockerOpenRecordEntity.FieldCode, code), tLockerOpenRecordEntity.FieldName);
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
            return name;
        }

        /// <summary>
        /// 通过 Id，获取名称 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>一个字符串</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Id is logged as given; the lookup below matches it against the primary key column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // The condition column is FieldId here, so the argument is matched
                            // against the primary key and only the name column is read back.
                            name = tLockerOpenRecordManager.GetProperty(new KeyValuePair<string, object>(tLockerOpenRecordEntity.FieldId, Id), tLockerOpenRecordEntity.FieldName);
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
            return name;
        }

        /// <summary>
        /// 取一条数据 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键Id</param>
        /// <param name="targetField">目标字段名称</param>
        /// <returns>得到列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the Id and the requested column are logged, since targetField is chosen freely
            // by the caller.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // targetField is not checked against the entity's columns here.
                            // Whatever name is given goes to the manager with the condition Id
                            // equals id.
                            result = tLockerOpenRecordManager.GetProperty(new KeyValuePair<string, object>(tLockerOpenRecordEntity.FieldId, id), targetField);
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
        /// 取一条数据 0.2版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">查询条件（键值对列表，Key = Value and ...）</param>
        /// <param name="targetField">目标字段名称</param>
        /// <returns>得到列</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter is a struct and cannot be null, but parameter.Value.ToString() throws
            // NullReferenceException when the value is null, so a null condition value fails in
            // this log line before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // The single key/value pair forms the whole condition, key equals
                            // value, and only targetField is read from the matched row.
                            result = tLockerOpenRecordManager.GetProperty(parameter, targetField);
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
        /// 取一条数据 0.3版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">查询条件（键值对列表，Key = Value and ...）</param>
        /// <param name="targetField">目标字段名称</param>
        /// <returns>得到列</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the log before the query runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Per the parameter docs the pairs are combined as Key = Value and
                            // ..., so each pair must hold for a row to match.
                            result = tLockerOpenRecordManager.GetProperty(parameters, targetField);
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
        /// 更新属性 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The update is logged with its target Id and every pair that will be written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit row is written up front here. For updates it is written after
                    // SetProperty succeeds, so it can carry the change description.
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Built before the write, so anything it reads from the stored row
                            // reflects the values prior to this update.
                            var updateLog = tLockerOpenRecordManager.GetUpdateLog(id, parameters);
                            // Updates the row whose Id equals id with every pair in parameters.
                            // The count the manager returns becomes the method's result.
                            result = tLockerOpenRecordManager.SetProperty(id, parameters);
                            // Written only after a successful update. If SetProperty throws, no
                            // audit row for the change exists, only the exception record from the
                            // catch blocks.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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
        /// 更新属性 0.2版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">Where条件（键值对列表Key=Value and ...）</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called with a single pair here and with a list
            // elsewhere, so the where condition and the update list are rendered separately.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // The condition is resolved to one Id via GetProperty, which returns a
                            // single string. At most one row is therefore updated even when
                            // several rows match whereParameter; for example (FieldCode, "A01")
                            // matching two rows updates only the one whose Id comes back.
                            var id = tLockerOpenRecordManager.GetProperty(whereParameter, tLockerOpenRecordEntity.FieldId);
                            // Change description taken for that Id before the write, in the same
                            // order as the Id-based overload.
                            var updateLog = tLockerOpenRecordManager.GetUpdateLog(id, parameters);
                            result = tLockerOpenRecordManager.SetProperty(id, parameters);
                            // The audit text names the resolved Id rather than the caller's
                            // condition, so it can be traced to the exact row that changed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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
        /// 更新属性 0.3版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">Where条件（键值对列表Key=Value and ...）</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition list and the update list are logged before any lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Unlike the single-pair overload, every matching Id is collected, so
                            // all rows meeting the conditions are updated.
                            var ids = tLockerOpenRecordManager.GetProperties(whereParameters, tLockerOpenRecordEntity.FieldId);
                            // Each Id is handled on its own: change description, update, then
                            // audit row. No transaction is begun in this overload, so rows already
                            // updated stay updated if a later iteration throws.
                            foreach (var id in ids)
                            {
                                var updateLog = tLockerOpenRecordManager.GetUpdateLog(id, parameters);
                                // Counts are summed across Ids. For example three matching Ids
                                // each updating one row give a result of 3, and no matching Id
                                // leaves the result at 0.
                                result += tLockerOpenRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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
        /// 按条件设置一个值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and every
                            // update run inside the same business-connection transaction.
                            dbHelperBusiness.BeginTransaction();
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Finds the Ids of rows whose name column holds any of values. For
                            // example name "Code" with values {"A01","A02"} yields the Ids of both
                            // rows, each then updated with the single pair.
                            string[] ids = tLockerOpenRecordManager.GetProperties(name, values, tLockerOpenRecordEntity.FieldId);
                            foreach (var id in ids)
                            {
                                // GetUpdateLog and SetProperty take a single pair here, matching
                                // this overload's parameter type.
                                var updateLog = tLockerOpenRecordManager.GetUpdateLog(id, parameter);
                                result += tLockerOpenRecordManager.SetProperty(id, parameter);
                                // Audit rows go through the user-center connection, which is
                                // outside the business transaction, so rows already logged in this
                                // loop remain after a rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit happens only after every Id has been updated; any exception
                            // skips it and reaches the rollback below.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes this call's updates on the business connection, then records
                            // the exception and rethrows it.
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
        /// 按条件设置一个值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            string[] ids = null;
                            // A condition column named id, in any letter case, is taken as the key
                            // itself: values become the Ids directly with no lookup, null elements
                            // staying null. For example name "ID" with values {7, "a9", null}
                            // gives ids {"7", "a9", null}. Any other name is resolved to Ids
                            // through the manager first. A null name throws NullReferenceException
                            // at ToLower, inside the transaction, which is then rolled back.
                            if (name.ToLower() != "id") ids = tLockerOpenRecordManager.GetProperties(name, values, tLockerOpenRecordEntity.FieldId); else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (var id in ids)
                            {
                                var updateLog = tLockerOpenRecordManager.GetUpdateLog(id, parameters);
                                // Each Id receives the full parameters list, and the per-Id counts
                                // are added into the result.
                                result += tLockerOpenRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only when every Id has been updated; an exception in the
                            // loop skips this and rolls back all updates made by this call.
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
        /// 更新批量数据
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">源键值</param>
        /// <param name="updateField">更新的数据列</param>
        /// <param name="updateValues">更新数据</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on a null ids or updateValues array throws ArgumentNullException here,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // This method writes a start audit row before the work and then one row per
                    // updated Id.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. A mismatch is recorded here and thrown, then recorded again
                            // by both catch blocks; for example 3 ids with 2 values throws before
                            // any update is attempted.
                            if (!(ids.Length == updateValues.Length))
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // Begun only after the length check has passed, so a length mismatch
                            // never starts a transaction.
                            dbHelperBusiness.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. For example
                            // ids {"1","2"} with values {"x","y"} set row 1 to x and row 2 to y.
                            var i = 0;
                            foreach (var id in ids)
                            {
                                // The pair (updateField, updateValues[i]) is built twice, once for
                                // the change description and once for the write, and both carry
                                // the same value.
                                var updateLog = tLockerOpenRecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += tLockerOpenRecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Audit rows are per Id and written outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            // Commit follows the whole loop, so either every position is applied
                            // or the catch rolls all of them back.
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
        /// 更新批量数据
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">源键值</param>
        /// <param name="updateField">更新的数据列</param>
        /// <param name="updateValues">更新数据</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // codes and updateValues are paired by position without a length
                            // check. If updateValues is shorter, updateValues[i] throws
                            // IndexOutOfRangeException and the catch rolls back every update made
                            // so far; surplus values are ignored.
                            dbHelperBusiness.BeginTransaction();
                            var i = 0;
                            foreach (var code in codes)
                            {
                                // Each code is applied through the manager's pair-based
                                // SetProperty, with the condition code equals codes[i] and the
                                // update updateField equals updateValues[i]. Whether several rows
                                // sharing a code all change is decided by the manager.
                                result += tLockerOpenRecordManager.SetProperty(new KeyValuePair<string, object>(tLockerOpenRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // No change description is built here, so the audit row records
                                // only the code, the field and the new value.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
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
        /// 取数据 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字符串数据</param>
        /// <param name="targetField">目标字段名称</param>
        /// <returns>得到列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // fieldName, the list of values and the target column are all logged before the
            // lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Returns targetField of each row whose fieldName is one of values, as
                            // strings. BatchSetDeleteByCodes and the object[] SetProperty
                            // overloads use the same manager call to turn codes into Ids.
                            result = tLockerOpenRecordManager.GetProperties(fieldName, values, targetField);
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
        /// 取数据 0.2版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">键值对列表</param>
        /// <param name="targetField">目标字段名称</param>
        /// <returns>得到列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the rendered condition list and the target column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // The pairs are the condition, per the parameter docs combined with
                            // and. SetProperty03 uses this same manager call to collect Ids.
                            result = tLockerOpenRecordManager.GetProperties(whereParameters, targetField);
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
        /// 新增实体 0.1版
        /// </summary>
        /// <param name="userInfo">账户信息</param>
        /// <param name="entity">数据实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>返回主键</returns>
        public string Add(BaseUserInfo userInfo, tLockerOpenRecordEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Stays empty only until AddEntity returns; any failure throws, so a normal return
            // carries the manager's key.
            var result = string.Empty;
            // statusCode is set before any work, while statusMessage is assigned only after a
            // successful insert; the compiler accepts this because every failure path ends in
            // throw.
            statusCode = string.Empty;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // AddEntity returns the new record's key as a string, which becomes
                            // both the method's result and part of the audit text.
                            result = tLockerOpenRecordManager.AddEntity(entity);
                            // The status is fixed to OKAdd once AddEntity returns, and the message
                            // text is looked up from that code by the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tLockerOpenRecordManager.GetStateMessage(statusCode);
                            // The audit row is written only after the insert succeeded and names
                            // the new Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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
        /// 更新实体 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">数据实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tLockerOpenRecordEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            var updateLog = string.Empty;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Taken before UpdateEntity, so anything it reads from the stored row
                            // reflects the values before this update.
                            updateLog = tLockerOpenRecordManager.GetUpdateLog(entity);
                            // The entity's Id selects the row, and the count from UpdateEntity
                            // becomes the result. The status is set to OKUpdate whatever that
                            // count is, including 0.
                            result = tLockerOpenRecordManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tLockerOpenRecordManager.GetStateMessage(statusCode);
                            // The audit row combines the entity's Id with the change description
                            // taken before the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id + "），" + updateLog);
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
        /// 置删除状态 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the delete runs, so it exists even when the
                    // delete then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Marks the row with this Id through the manager's SetDeleted, passing
                            // false as the second argument.
                            result = tLockerOpenRecordManager.SetDeleted(id, false);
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
        /// 置删除状态 0.2版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">键值对列表</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Value.ToString() throws NullReferenceException for a null value, here in the log
            // line before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit text repeats the condition, and it is written before the delete
                    // runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Uses the single-pair overload with no second argument, unlike the Id
                            // and list forms, which pass false.
                            result = tLockerOpenRecordManager.SetDeleted(parameter);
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
        /// 置删除状态 0.3版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">键值对列表</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // One audit row lists all condition pairs and is written before the delete
                    // runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // The pairs together form the condition, and false is passed as in the
                            // Id overload.
                            result = tLockerOpenRecordManager.SetDeleted(parameters, false);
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
        /// 置删除状态 0.4版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Deletes with the condition code equals the given code, through the
                            // same single-pair call as SetDeleted02.
                            result = tLockerOpenRecordManager.SetDeleted(new KeyValuePair<string, object>(tLockerOpenRecordEntity.FieldCode, code));
                            // Unlike the other SetDeleted overloads, the audit row is written only
                            // after the call succeeds.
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

        /// <summary>
        /// 批量新增实体 0.1版
        /// </summary>
        /// <param name="userInfo">账户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>返回主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tLockerOpenRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Holds the key of the last inserted entity only, since each iteration overwrites it.
            // For example three entities return the third one's key, and an empty array returns
            // string.Empty with status OKAdd.
            string result = string.Empty;
            statusCode = string.Empty;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // All inserts share one transaction, so a failure on any entity rolls
                            // back the inserts before it as well.
                            dbHelperBusiness.BeginTransaction();
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // A null entities array throws NullReferenceException here, inside the
                            // transaction, which the catch then rolls back.
                            foreach (var entity in entities)
                            {
                                result = tLockerOpenRecordManager.AddEntity(entity);
                                // One audit row per inserted entity, written through the
                                // user-center connection and therefore not undone by a rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status and its message are set only after every entity has been
                            // inserted, before the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tLockerOpenRecordManager.GetStateMessage(statusCode);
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
        /// 批量更新实体 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tLockerOpenRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            foreach (var entity in entities)
                            {
                                // Taken per entity before its update, inside the transaction.
                                var updateLog = tLockerOpenRecordManager.GetUpdateLog(entity);
                                // Row counts add up across entities. For example two entities each
                                // matching one row give 2.
                                result += tLockerOpenRecordManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // OKUpdate is set after the loop regardless of the summed count.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tLockerOpenRecordManager.GetStateMessage(statusCode);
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
        /// 置一批删除状态 0.1版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">Id数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on a null ids array throws ArgumentNullException here, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // One audit row lists every Id and is written before the deletes run.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // The transaction wraps the single SetDeleted call, so the manager's
                            // work for all Ids commits or rolls back together.
                            dbHelperBusiness.BeginTransaction();
                            // The whole array goes to the manager in one call, unlike the per-row
                            // loops of the batch update methods.
                            result = tLockerOpenRecordManager.SetDeleted(ids, false);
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
        /// 置一批删除状态 0.2版
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the using blocks and assigned only inside them; it feeds both the
            // delete and the audit text.
            string[] ids = null;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            var tLockerOpenRecordManager = new tLockerOpenRecordManager(dbHelperBusiness, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so this
                            // lookup is not part of it.
                            ids = tLockerOpenRecordManager.GetProperties(tLockerOpenRecordEntity.FieldCode, codes, tLockerOpenRecordEntity.FieldId);
                            dbHelperBusiness.BeginTransaction();
                            // The resolved Ids are deleted in one manager call inside the
                            // transaction, as in BatchSetDelete.
                            result = tLockerOpenRecordManager.SetDeleted(ids, false);
                            dbHelperBusiness.CommitTransaction();
                            // The audit row is written after the commit and lists the resolved
                            // Ids, not the codes the caller passed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
    }
}
