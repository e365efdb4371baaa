/*
 * Serves the m3main table as a WCF service: reads, paged reads, lookups by Id or code, column
 * updates, inserts, entity updates and deletions. Every public method follows one pattern. It
 * starts a debug timer and writes a text log line. It opens a user-center helper, used for
 * operation and exception logs, and inside it a business helper, where m3mainManager does the work
 * (DbLogic does it for paging). Both helpers are closed in finally blocks. SetProperty04/05, the
 * SetBatch methods and the Batch methods run their business work in a transaction; the others do
 * not. The connection-string fields are read from BaseSystemInfo when the instance is constructed.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// m3main
    /// 子系统服务 实现文件
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class m3mainService : MarshalByRefObject, Im3mainService, Im3mainServiceAuto
    {
        /// <summary>
        /// 服务名
        /// 如果修改，将影响整个服务尤其是日志记录；
        /// </summary>
        private string serviceName = "m3main";

        /// <summary>
        /// UserCenter数据库名
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Business实施模式数据库名
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 构造函数
        /// </summary>
        public m3mainService()
        {
        }

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 依据条件，返回用于绑定界面显示的数据表
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="fieldName">列</param>
        /// <param name="values">值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName column matches any entry of values. The sort is
            // fixed to m3mainEntity.FieldSortCode, and the caller cannot change it in this
            // overload. The value StartDebug returns is kept only so EndDebug can pair with it at
            // the end.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log is written before any connection is opened. values must not be null,
            // because string.Join throws ArgumentNullException on a null array. userInfo is
            // dereferenced for RealName, so a null userInfo fails no later than this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // This empty table is only an initial value. It is replaced by the manager's result on
            // success, and it is never returned on failure because every failure path rethrows.
            DataTable dataTable = new DataTable(m3mainEntity.TableName);
            // The user-center helper is created with its own database type. It stays open around
            // the whole business block, so both the operation log and any exception log raised by
            // the business work have a live connection to write through.
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    // For reads, the operation log entry is written before the query runs. An
                    // entry therefore exists even for calls whose query later fails.
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business database is opened with its own connection string and
                            // type, which are configured separately from the user-center ones. The
                            // manager is built only on this helper, so every query it issues goes
                            // to the business connection.
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            dataTable = m3mainManager.GetDataTable(fieldName, values, m3mainEntity.FieldSortCode);
                            // TableName is set again after the call, so the returned table carries
                            // m3mainEntity.TableName whatever name the manager gave it.
                            dataTable.TableName = m3mainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception from the business block is logged through the
                            // user-center helper and rethrown. It then also passes through the
                            // outer catch below, which calls LogException for it again before
                            // rethrowing once more.
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs in finally whether the query succeeded or threw, before
                            // the enclosing using disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center helper is closed last, after the business helper, in reverse
                    // of the order in which they were opened.
                    userCenterDataBaseHelper.Close();
                }
            }
            // EndDebug is reached only on success. When an exception escapes, the timing started
            // by StartDebug is not ended here.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 依据条件，返回用于绑定界面显示的数据表
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="selectField">要取出的列</param>
        /// <param name="whereSql">Where语句</param>
        /// <param name="sort">排序列</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Lets the caller choose the column list, a raw where clause and the sort. Null
            // selectField or whereSql are passed to the manager unchanged, and the manager decides
            // what they mean.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // whereSql is concatenated into the text log verbatim, so the full condition the
            // caller supplied appears in the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode. For example, sort = null and sort
            // = "" both become FieldSortCode, while a non-empty value such as "x DESC" is passed
            // through as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = m3mainEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(m3mainEntity.TableName);
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    // The label "获取数据表02" separates this overload from the fixed-sort 01 and the
                    // parameter-list 03 in the operation log.
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            dataTable = m3mainManager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = m3mainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters = null, string selectField = null, string sort = null)
        /// <summary>
        /// 依据条件，返回用于绑定界面显示的数据表
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="parameters">多参数</param>
        /// <param name="selectField">要取出的列</param>
        /// <param name="sort">排序列</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Filters by column/value pairs instead of a SQL string, so the condition values
            // travel to the manager as parameter objects. selectField and sort default to null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pairs only for the text log. The list
            // itself is what reaches the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the whereSql overload: an empty or null sort becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = m3mainEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(m3mainEntity.TableName);
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The manager's argument order is selectField, parameters, sort, which
                            // differs from this method's own order of parameters, selectField,
                            // sort.
                            dataTable = m3mainManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = m3mainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 依据条件，返回用于绑定界面显示的分页模式数据表
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">要取出的列</param>
        /// <param name="whereSql">where语句</param>
        /// <param name="group">分组</param>
        /// <returns>分页数据表数据</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows and reports the total match count through recordCount.
            // Unlike the other reads, it calls DbLogic.GetDataTableByPage directly instead of
            // going through m3mainManager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log. pageSize and group do not appear in this
            // line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(m3mainEntity.TableName);
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // recordCount is assigned only by this call. Every normal return
                            // passes through it, and on an exception no value reaches the caller.
                            // The table name and FieldId are passed along with the caller's sort,
                            // page index, page size, column list, where clause and group clause.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, m3mainEntity.TableName, m3mainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // As in the other reads, the name is set again so the page carries
                            // m3mainEntity.TableName.
                            dataTable.TableName = m3mainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public m3mainEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取得实体对象
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="id">记录Id</param>
        /// <returns>实体</returns>
        public m3mainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by its primary key. entity starts as null and is replaced by
            // whatever the manager returns, so a null from the manager reaches the caller
            // unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            m3mainEntity entity = null;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    // The label "取实体01" is what identifies this read in the operation log.
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The id string is passed as given. No trimming or format check
                            // happens in this method.
                            entity = m3mainManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public m3mainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取得实体对象
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="code">记录Code</param>
        /// <returns>实体</returns>
        public m3mainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the lookup key is the code column, and the lookup itself
            // is done inside m3mainManager.GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            m3mainEntity entity = null;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The result is returned to the caller unchanged, including a null
                            // result.
                            entity = m3mainManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region GetId 按条件取得Id
        /// <summary>
        /// 按编号获取 Id
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves an Id from a code. It asks the manager for the FieldId column of the row
            // whose FieldCode equals code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Stays null only until the lookup assigns it. A failed lookup ends in a throw, so
            // this initial value is not returned on errors.
            string idField = null;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // GetProperty returns a single string, so when several rows share the
                            // code, only one Id comes back, and the manager decides which one.
                            idField = m3mainManager.GetProperty(new KeyValuePair<string, object>(m3mainEntity.FieldCode, code), m3mainEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return idField;
        }
        #endregion

        #region GetName 按条件取得Name

        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 按编号获取 Name
        /// <summary>
        /// 按编号获取 Name
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode, but the target column is FieldName instead of FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string nameField = null;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The condition pair is FieldCode = code and the returned column is
                            // FieldName. Swapping the two field arguments would search by name and
                            // return the code.
                            nameField = m3mainManager.GetProperty(new KeyValuePair<string, object>(m3mainEntity.FieldCode, code), m3mainEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return nameField;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id) 按Id获取 Name
        /// <summary>
        /// 按Id获取 Name
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="Id">Id，非空可以提高效率</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Filters on FieldId rather than FieldCode and returns the FieldName value of that
            // row. Id is used verbatim as the condition value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string nameField = null;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // Reuses the condition-based GetProperty of the manager with a FieldId
                            // pair, the same path GetProperty01 takes with a caller-chosen target
                            // column.
                            nameField = m3mainManager.GetProperty(new KeyValuePair<string, object>(m3mainEntity.FieldId, Id), m3mainEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return nameField;
        }
        #endregion

        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 根据 Id 获取列属性
        /// <summary>
        /// 根据 Id 获取列属性
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="id">主键Id</param>
        /// <param name="targetField">空则返回Id</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generic single-column read keyed by the primary Id. targetField names the column
            // whose value is returned as a string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Null until the manager answers. Errors rethrow, so this initial value is not
            // returned on failure.
            string targetFieldValue = null;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The id is wrapped into a FieldId/value pair, so this overload shares
                            // the manager's condition-based GetProperty path with GetProperty02.
                            targetFieldValue = m3mainManager.GetProperty(new KeyValuePair<string, object>(m3mainEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return targetFieldValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 根据条件获取只返回单个属性 KeyValuePair
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="parameter">数据条件内容</param>
        /// <param name="targetField">返回值</param>
        /// <returns>获取列属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column for an arbitrary single-column condition, for example Key =
            // FieldCode with Value = "A01" and targetField = FieldName.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called for the log, so a pair with a null Value throws
            // NullReferenceException here, before any connection is opened. KeyValuePair is a
            // struct, so parameter itself is never null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string targetFieldValue = null;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The pair is handed to the manager unchanged. Key is used as the
                            // column name, so the caller chooses which column the condition
                            // applies to.
                            targetFieldValue = m3mainManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return targetFieldValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 获取多条件的单个属性
        /// <summary>
        /// 获取多条件的单个属性
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="parameters">多参数</param>
        /// <param name="targetField">数据列名</param>
        /// <returns>单个属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Multi-condition variant: the whole list of pairs goes to the manager in one call,
            // which returns a single string for targetField.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString is applied to the list before any connection opens, so the text
            // log shows every condition pair that was requested.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string targetFieldValue = null;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            targetFieldValue = m3mainManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return targetFieldValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据Id设置多个属性列的值
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">属性列</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates several columns of one row identified by id and returns the manager's
            // affected-row count. Nothing goes to the operation log before the work. The only
            // entry is written after the update succeeds, and it includes the change description.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The change description is built before SetProperty runs, so it is
                            // taken from the row before the update. Reversing these two lines
                            // would describe the already-updated row.
                            string updateLog = m3mainManager.GetUpdateLog(id, parameters);
                            // No transaction is begun here, so this single SetProperty call is the
                            // only business write of the method.
                            returnValue = m3mainManager.SetProperty(id, parameters);
                            // Logged only after SetProperty returns. A failed update leaves no
                            // "设置属性01" entry, only the exception log.
                            BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件设置多个属性列的值
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">属性列</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Turns a single condition into one Id first, then updates by that Id. It changes at
            // most the one row whose Id GetProperty returns, even when the condition matches more
            // rows.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is used on both the single condition pair and the
            // list of new values, so both sides of the update appear in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // If no row matches, id is whatever the manager returns for a miss,
                            // and that value goes on to GetUpdateLog and SetProperty unchanged.
                            string id = m3mainManager.GetProperty(whereParameter, m3mainEntity.FieldId);
                            string updateLog = m3mainManager.GetUpdateLog(id, parameters);
                            returnValue = m3mainManager.SetProperty(id, parameters);
                            // The log entry names the resolved Id rather than the original
                            // condition, so the operation log shows which row was actually
                            // changed.
                            BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件设置多个属性列的值
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">属性列</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matched by whereParameters one Id at a time and returns the sum of
            // the per-row counts. For example, three matching Ids each reporting 1 give 3.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // GetProperties returns all matching Ids as an array. An empty array
                            // leaves the loop unentered, and the method returns 0.
                            string[] id = m3mainManager.GetProperties(whereParameters, m3mainEntity.FieldId);
                            // This overload issues no BeginTransaction, unlike SetProperty04 and
                            // SetProperty05. Each per-row SetProperty call is therefore made
                            // outside any transaction opened by this method.
                            foreach (string ids in id)
                            {
                                // The change description is taken per row before its update, so
                                // each entry reflects only that row.
                                string updateLog = m3mainManager.GetUpdateLog(ids, parameters);
                                returnValue += m3mainManager.SetProperty(ids, parameters);
                                // One operation log entry is written per row, each with its own Id
                                // and change description.
                                BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + ids + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 按条件更新单列
        /// <summary>
        /// 按条件更新单列
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameter">更新列</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column on every row whose column name matches any entry of values, inside
            // one business transaction, and returns the summed affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must not be null, because string.Join in this log line throws
            // ArgumentNullException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and all
                            // the updates run within the same transaction on businessDbHelper.
                            businessDbHelper.BeginTransaction();
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // Each matching row's Id is collected first. The column is then set
                            // row by row through the Id-based SetProperty, which lets a change
                            // description be built per row.
                            string[] id = m3mainManager.GetProperties(name, values, m3mainEntity.FieldId);
                            foreach (string ids in id)
                            {
                                string updateLog = m3mainManager.GetUpdateLog(ids, parameter);
                                // The running total adds each call's count. For example, Ids
                                // {"1","2"}, each updating one row, return 2.
                                returnValue += m3mainManager.SetProperty(ids, parameter);
                                BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + ids + ")：" + updateLog);
                            }
                            // Commit happens only after every row has been updated and logged. Any
                            // exception in the loop goes to the catch below, which rolls back all
                            // business changes made so far in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // RollbackTransaction is called on businessDbHelper only. The log
                            // entries already added through userCenterDataBaseHelper in the loop
                            // were written through the other helper and are not part of this call.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 按条件更新多列
        /// <summary>
        /// 按条件更新多列
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameters">更新列</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Multi-column version of SetProperty04 with one shortcut: when the condition column
            // is Id, the values are used as Ids directly instead of being looked up.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // Filled by exactly one of the two branches below before the loop
                            // reads it.
                            string[] id = null;
                            // name is lower-cased before the comparison, so "Id", "ID" and "id"
                            // all take the direct branch, and any other column goes through
                            // GetProperties. A null name throws NullReferenceException here,
                            // inside the transaction, and the catch rolls it back.
                            if (name.ToLower() != "id")
                            {
                                id = m3mainManager.GetProperties(name, values, m3mainEntity.FieldId);
                            }
                            else
                            {
                                // Each value is converted to its string form, and null stays null.
                                // For example, values {5, "a7", null} become {"5", "a7", null}.
                                // These strings go straight to GetUpdateLog and SetProperty
                                // without a lookup.
                                id = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string ids in id)
                            {
                                string updateLog = m3mainManager.GetUpdateLog(ids, parameters);
                                // Counts are summed over all Ids, and the total is returned only
                                // if the commit below succeeds.
                                returnValue += m3mainManager.SetProperty(ids, parameters);
                                BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + ids + ")：" + updateLog);
                            }
                            // Committed after all updates and their log entries. An exception
                            // before this point is rolled back in the catch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量更新数据
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="ids">权限人Id</param>
        /// <param name="updateField">批量更新的列名</param>
        /// <param name="updateValues">批量更新的列属性值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids[i] with updateValues[i] and writes that value into updateField of row
            // ids[i], all in one transaction. It returns the summed affected-row count. For
            // example, ids {"a","b"} with updateValues {"x","y"} set a's column to "x" and b's to
            // "y".
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log before any check, so a null ids or updateValues
            // throws ArgumentNullException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    // This method writes a start entry before any work and then one more entry per
                    // updated row.
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The length check comes before BeginTransaction, so a mismatch throws
                            // before any row is touched. For example, 3 ids with 2 values never
                            // reach the loop.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception1 = new Exception("源键值数组与更新键值数组数量不符");
                                // The exception is logged here explicitly, then passes through the
                                // inner and outer catch blocks, each of which also calls
                                // LogException before rethrowing.
                                BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, exception1);
                                throw exception1;
                            }
                            businessDbHelper.BeginTransaction();
                            // currentLoop is the shared index into updateValues. It is advanced at
                            // the end of each pass, so it stays equal to the position of id within
                            // ids.
                            int currentLoop = 0;
                            foreach (string id in ids)
                            {
                                // 如果需要当前的变更值，应该取当前数据，按照变更前的数据去记录变更日志。
                                string updateLog = m3mainManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[currentLoop]));
                                returnValue += m3mainManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[currentLoop]));
                                // One entry per Id, each carrying its own description of the
                                // change from the prior value to updateValues[currentLoop].
                                BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                currentLoop++;
                            }
                            // The commit makes all the paired updates visible together. A failure
                            // on any pair rolls back the earlier ones through the catch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 按编号批量更新权限页面数据
        /// <summary>
        /// 按编号批量更新权限页面数据
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="codes">权限人Code组数</param>
        /// <param name="updateField">更新的字段</param>
        /// <param name="updateValues">更新数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Code-keyed variant of SetBatchProperties: codes[i] selects rows by FieldCode, and
            // updateValues[i] is written into updateField, all in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As with the Id version, null codes or updateValues fail in string.Join here, before
            // any helper is created.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // updateValues must hold at least codes.Length entries. A shorter
                            // array throws IndexOutOfRangeException inside the loop, and the catch
                            // rolls back the updates already made. Extra entries are ignored.
                            businessDbHelper.BeginTransaction();
                            int currentLoop = 0;
                            foreach (string code in codes)
                            {
                                // The update is issued directly by condition, without resolving
                                // Ids first. The count added per code is whatever the manager
                                // reports for that condition. No GetUpdateLog call is made here.
                                returnValue += m3mainManager.SetProperty(new KeyValuePair<string, object>(m3mainEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[currentLoop]));
                                // Because no change description is built, the log records only the
                                // code, the column and the new value.
                                BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[currentLoop]);
                                currentLoop++;
                            }
                            // Committed after every code has been processed. The returned total
                            // covers all the codes in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 根据条件获取指定的列的列值，调用GetStringValues返回数组
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标列属性</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of all rows whose fieldName equals any entry of
            // values, as the array the manager builds. The null initial value is not returned on
            // failure, since failures rethrow.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must not be null, because it is joined for this log line before any work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValue = null;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // For example, fieldName = FieldCode, values {"A","B"} and targetField
                            // = FieldId return the Ids of the rows coded A or B, the same call
                            // BatchSetDeleteByCodes makes internally.
                            returnValue = m3mainManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 根据条件返回数据库指定列的数组
        /// <summary>
        /// 根据条件返回数据库指定列的数组
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">数据列</param>
        /// <returns>指定列的数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as GetProperties01, but the rows are filtered by a list of column/value pairs
            // instead of one column against many values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValue = null;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // SetProperty03 uses this same manager call with FieldId as the target
                            // to find the rows it updates.
                            returnValue = m3mainManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, m3mainEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键标识</returns>
        public string Add(BaseUserInfo userInfo, m3mainEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key the manager produced. statusCode and
            // statusMessage are out parameters. statusCode is preset to empty, and statusMessage
            // is assigned only on success, which the compiler allows because every failure path
            // ends in a throw.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts as string.Empty and is replaced by AddEntity's result. A caller sees this
            // value only after a successful insert.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // No transaction is begun for a single insert. AddEntity is the only
                            // business write of this method.
                            returnValue = m3mainManager.AddEntity(entity);
                            // The status code is the name of the OKAdd enum member as a string.
                            // The message is then looked up from that code, so callers receive
                            // both.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            statusMessage = m3mainManager.GetStateMessage(statusCode);
                            // Logged after the insert so the entry can include the new Id.
                            BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, m3mainEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 修改实体
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, m3mainEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity by its Id and returns the affected-row count. It also sets
            // statusCode to OKUpdate and statusMessage to the matching text on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            // Declared outside the helpers and preset to empty. It is filled just before the
            // update.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The change description is taken before UpdateEntity writes, so it
                            // reflects the row before this update.
                            updateLog = m3mainManager.GetUpdateLog(entity);
                            returnValue = m3mainManager.UpdateEntity(entity);
                            // Set only after UpdateEntity returns. On failure the caller receives
                            // no status, only the rethrown exception.
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = m3mainManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 删除
        #region public int SetDeleted(BaseUserInfo userInfo, string id) 按id删除
        /// <summary>
        /// 按id删除
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="id">主键Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Deletes a row by Id through m3mainManager.SetDeleted and returns its count. The
            // second argument, false, is passed to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    // Unlike the update methods, the deletion entry is logged before the business
                    // work, so it is recorded even if the deletion then fails.
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // No transaction is begun here, so the manager's single call is the
                            // only business write.
                            returnValue = m3mainManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 按条件删除
        /// <summary>
        /// 按条件删除
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Deletes the rows matching one column/value condition and returns the manager's
            // count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in GetProperty02, parameter.Value must not be null, because both this line and
            // the operation log line below call ToString on it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The single pair is wrapped in a one-element array to use the
                            // manager's array overload. This call passes no false argument, unlike
                            // SetDeleted01 and SetDeleted03.
                            returnValue = m3mainManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 按条件删除
        /// <summary>
        /// 按条件删除
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="parameters">删除条件组数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Deletes by a list of condition pairs. The same list is rendered into both the text
            // log and the operation log before it reaches the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The list is passed with false, the same second argument the Id-based
                            // SetDeleted01 uses.
                            returnValue = m3mainManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 按Code删除
        /// <summary>
        /// 按Code删除
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="code">Code</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Builds a one-pair condition on FieldCode and deletes through the same manager
            // overload as SetDeleted02.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            returnValue = m3mainManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(m3mainEntity.FieldCode, code) });
                            // Unlike SetDeleted01 to 03, the entry is written only after the
                            // deletion succeeds, so a failed delete by code leaves no "按编号置删除状态"
                            // entry.
                            BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion

        #region 批量操作
        #region public string BatchAdd(BaseUserInfo userInfo, m3mainEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键标识</returns>
        public string BatchAdd(BaseUserInfo userInfo, m3mainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts all entities in one business transaction. returnValue is overwritten on each
            // pass, so the caller gets only the key of the last entity added. For three entities
            // that is the third entity's key. For an empty array it stays string.Empty while the
            // status is still OKAdd.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the loop, so a failure on any entity
                            // rolls back every earlier insert from this call.
                            businessDbHelper.BeginTransaction();
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            foreach (m3mainEntity entity in entities)
                            {
                                returnValue = m3mainManager.AddEntity(entity);
                                // One log entry per inserted entity, each with that entity's new
                                // key.
                                BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set once after the loop, not per entity, and only
                            // after every insert succeeded.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            statusMessage = m3mainManager.GetStateMessage(statusCode);
                            // The out values are assigned before the commit. If the commit throws,
                            // the exception still propagates, and the caller receives no return
                            // value.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, m3mainEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, m3mainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the sum of the UpdateEntity
            // results. For example, four entities each reporting 1 give 4.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            foreach (m3mainEntity entity in entities)
                            {
                                // For each entity, the change description is taken before its
                                // update, as in Update.
                                string updateLog = m3mainManager.GetUpdateLog(entity);
                                returnValue += m3mainManager.UpdateEntity(entity);
                                // Each entry combines the entity's Id with its own change
                                // description, so a batch produces one entry per entity.
                                BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = m3mainManager.GetStateMessage(statusCode);
                            // Commit follows the status assignment. An exception in any iteration
                            // rolls back all updates of this batch in the catch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 批量删除
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="ids">多个Id</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Deletes by an array of Ids in one transaction. The whole array goes to the manager
            // in a single SetDeleted call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids must not be null, because it is joined here and again for the operation log
            // below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    // The Ids are logged before the deletion runs, so they appear in the operation
                    // log even if the transaction is later rolled back.
                    BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // The returned count is whatever the manager reports for the whole
                            // array, not a per-Id sum built here.
                            returnValue = m3mainManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 按编号批量删除
        /// <summary>
        /// 按编号批量删除
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="codes">多个编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Converts codes to Ids with GetProperties on FieldCode, then deletes those Ids in one
            // transaction and logs them.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            // Declared outside the helpers so the log line after the commit can use it. Its null
            // start value is replaced by the lookup before any use.
            string[] ids = null;
            using (IDbHelper userCenterDataBaseHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDataBaseHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3mainManager m3mainManager = new m3mainManager(businessDbHelper, userInfo);
                            // The Id lookup runs before BeginTransaction, so it is not part of the
                            // transaction. Only the deletion below is.
                            ids = m3mainManager.GetProperties(m3mainEntity.FieldCode, codes, m3mainEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The resolved Ids go to the same array overload BatchSetDelete uses,
                            // with the same false argument.
                            returnValue = m3mainManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // The entry is written after the commit and lists the resolved Ids,
                            // not the codes passed in. A rolled-back call therefore leaves no
                            // entry here.
                            BaseLogManager.Instance.Add(userCenterDataBaseHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDataBaseHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDataBaseHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion
    }
}
