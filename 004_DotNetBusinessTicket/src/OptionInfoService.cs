/*
 * Exposes create, read, update and soft-delete operations on OptionInfo records as a WCF service,
 * and every public method follows the same shape. Each call brackets its work with StartDebug and
 * EndDebug, opens a helper on the user-center database for audit entries and exception records,
 * then opens a second helper on the business database, where an OptionInfoManager (or DbLogic, for
 * paging) does the actual work. The user-center helper is opened first and closed last, because
 * every catch block logs through it. Several multi-row writes also wrap the business helper in a
 * transaction that is rolled back before any exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
using System.ServiceModel;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 选项
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class OptionInfoService : MarshalByRefObject, IOptionInfoService, IOptionInfoServiceAuto
    {
        #region 属性 serviceName 当前服务名
        /// <summary>
        /// Category name passed as the service argument to every BaseLogManager.Instance.Add call
        /// in this class, so all audit entries written by these methods are grouped under one name.
        /// </summary>
        private string serviceName = "OptionInfo";
        #endregion

        #region OptionInfoService() 构造函数
        /// <summary>
        /// Copied from BaseSystemInfo when the instance is constructed; because the field is
        /// readonly, a later change to BaseSystemInfo does not reach an existing service instance.
        /// This string is used only to open the logging helper, never for data access.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Opens every business helper in this class; the matching provider type is read separately
        /// from BaseSystemInfo.BusinessDbType on each call, so these two settings must describe the
        /// same database.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        /// <summary>
        /// 构造函数
        /// </summary>
        public OptionInfoService()
        {
        }
        #endregion

        #region public DataTable GetDataTable 获取 DataTable
        /// <summary>
        /// 获取 DataTable
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="fieldName">Field Name</param>
        /// <param name="values">字段值</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is handed back to EndDebug at the end; an exception leaves
            // the method before EndDebug, so only successful calls reach it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Pre-named placeholder; on every successful path it is replaced by the manager's
            // result, so callers never receive this empty instance.
            DataTable objectDataTable = new DataTable(OptionInfoEntity.TableName);
            // Created by the using statement, so the helper is disposed even when Open or the log
            // write throws; its provider comes from UserCenterDbType, while the business helper
            // below uses BusinessDbType.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Logged before the query runs, so the request is recorded even when the
                    // business query later fails. string.Join needs a non-null values array, and a
                    // null array throws ArgumentNullException here before any query. Example:
                    // fieldName "Code" with values {"A","B"} logs the condition text Code in
                    // (A,B).
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetDataTable01，返回DT：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")", MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened only after the user-center side is
                            // open and the request is logged, so a user-center failure prevents
                            // any business work.
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // The manager filters fieldName against the values list and always
                            // orders by the entity's sort-code column; this overload offers no way
                            // to choose another order.
                            objectDataTable = manager.GetDataTable(fieldName, values, OptionInfoEntity.FieldSortCode);
                            // Renamed after the manager returns so the table sent back always
                            // carries the entity table name, which a DataTable needs in order to
                            // be serialized as a service return value.
                            objectDataTable.TableName = OptionInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A failure in the business block is logged through the user-center
                            // helper, rethrown, then caught and logged a second time by the outer
                            // catch before it leaves the method.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally so the business connection is released on success
                            // and failure alike, and always before the outer finally closes the
                            // user-center connection.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center helper or writing the log
                    // entry, as well as exceptions rethrown from the business block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, because every catch above writes
                    // through this helper.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when no exception escaped, so the returned table is always the
            // manager's renamed result.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return objectDataTable;
        }
        /// <summary>
        /// 获取 DataTable
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="selectField">选择列(含排序)(为空时取表的所有列)，如列名段以逗号分隔：[UserId] Desc,[UserName] Asc</param>
        /// <param name="whereSql">Where条件可更改表名：select * from tableName where 1=1 " + sqlWhere + sort</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same timing bracket as the other methods; the sort fallback below happens inside it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null or empty sort falls back to the sort-code column, so the manager always
            // receives an ordering. Example: sort "" becomes OptionInfoEntity.FieldSortCode, while
            // "SortCode Desc" passes through unchanged.
            if (String.IsNullOrEmpty(sort))
            {
                sort = OptionInfoEntity.FieldSortCode;
            }
            DataTable objectDataTable = new DataTable(OptionInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The log line records selectField, whereSql and the already-resolved sort; a
                    // null selectField or whereSql simply concatenates as empty text.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetDataTable02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort, MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // whereSql is handed to the manager exactly as received; this layer
                            // neither inspects nor rewrites it, so its shape must match what the
                            // manager expects.
                            objectDataTable = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same serialization reason as the first overload,
                            // whatever name the manager gave it.
                            objectDataTable.TableName = OptionInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return objectDataTable;
        }
        /// <summary>
        /// 获取 DataTable
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">选择列(含排序)(为空时取表的所有列)，如列名段以逗号分隔：[UserId] Desc,[UserName] Asc</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same fallback as the whereSql overload: a null or empty sort becomes the sort-code
            // column.
            if (String.IsNullOrEmpty(sort))
            {
                sort = OptionInfoEntity.FieldSortCode;
            }
            DataTable objectDataTable = new DataTable(OptionInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // ParametersToString renders the condition list as text only for the log; the
                    // manager receives the list itself, not this text.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetDataTable03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort, MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // The manager takes selectField first, then the parameter list, then
                            // sort, which differs from this method's own parameter order.
                            objectDataTable = manager.GetDataTable(selectField, parameters, sort);
                            objectDataTable.TableName = OptionInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return objectDataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage 分页取得DataTable
        /// <summary>
        /// 分页取得DataTable
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="recordCount">总纪录数</param>
        /// <param name="sort">排序(必填)，不可用 SortCode Desc 代替 SortCode</param>
        /// <param name="pageIndex">页号(0开始)</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="selectField">要选择的字段，不可带前导逗号 OptionInfoId, UserId</param>
        /// <param name="whereSql">条件语句(不允许以and开头)：where中可更改表名</param>
        /// <param name="group">分组，不可带group by开头</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // recordCount is an out parameter assigned only by DbLogic.GetDataTableByPage; if that
            // call throws, the exception leaves the method and no count reaches the caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DataTable objectDataTable = new DataTable(OptionInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The log records the page index but not the page size, along with the
                    // selected fields, condition and sort.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetDataTableByPage01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex, MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // Paging bypasses OptionInfoManager and calls DbLogic directly with
                            // the table name and Id column. Unlike GetDataTable, no fallback
                            // replaces an empty sort, so the caller's sort and group text are
                            // passed on exactly as given.
                            objectDataTable = DbLogic.GetDataTableByPage(helper, out recordCount, OptionInfoEntity.TableName, OptionInfoEntity.FieldId, sort, pageIndex, pageSize,
                               selectField, whereSql, group);
                            // The table is renamed here too, so paged and unpaged results carry
                            // the same table name.
                            objectDataTable.TableName = OptionInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return objectDataTable;
        }
        #endregion

        #region public OptionInfoEntity GetEntity 获取OptionInfo实体根据 Id
        /// <summary>
        /// 获取OptionInfo实体根据 Id
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="id">主键 Id</param>
        /// <returns>OptionInfo</returns>
        public OptionInfoEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Initialized to null; the method returns whatever manager.GetEntity yields for this
            // id.
            OptionInfoEntity objectInfo = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {

                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Logged before the lookup, so requests that fail in the business database
                    // still leave an audit entry.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetEntity01，获取实体 Id：" + id, MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Looks up by primary key through a manager bound to the already-open
                            // business helper.
                            objectInfo = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return objectInfo;
        }
        #endregion

        #region public OptionInfoEntity GetEntityByCode 获取OptionInfo实体根据 Code
        /// <summary>
        /// 获取OptionInfo实体根据 Code
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="code">编码</param>
        /// <returns>OptionInfo</returns>
        public OptionInfoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Holds the manager's result; it stays null only if an exception leaves before the
            // assignment, in which case nothing is returned.
            OptionInfoEntity objectInfo = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The requested code is written to the log before the business database is
                    // touched.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetEntityByCode，获取实体 Code：" + code, MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Same flow as GetEntity, but the manager matches on the code column
                            // instead of the primary key.
                            objectInfo = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return objectInfo;
        }
        #endregion

        #region public string GetIdByCode 根据编码取得 OptionInfoId
        /// <summary>
        /// 根据编码取得 OptionInfoId
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="code">Code</param>
        /// <returns>OptionInfoId</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unassigned until the manager call; definite assignment holds because every failing
            // path rethrows instead of falling through to the return.
            string propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Logged first, so a code that cannot be resolved is still recorded as a
                    // request.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetIdByCode，根据 Code：" + code + "，获取 Id", MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Resolves an id by reading the Id column of the record whose Code
                            // column equals code, through the single-pair GetProperty; the result
                            // is whatever string the manager returns for that column.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(OptionInfoEntity.FieldCode, code), OptionInfoEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return propertyValue;
        }
        #endregion

        #region public string GetProperty 取属性
        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 根据Id取实体相关列
        /// <summary>
        /// 根据Id取实体相关列
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="id">主键Id</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Assigned only by the manager call below; failures rethrow, so the return always
            // carries the manager's value.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Records both the lookup id and the requested column before any query runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField, MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Builds a single equality condition on the Id column and reads
                            // targetField. Example: id "42" with targetField "Code" asks the
                            // manager for the Code value of the record whose Id is 42.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(OptionInfoEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return returnValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 取属性
        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // parameter.Value.ToString() is evaluated while building the log text, before
                    // any query, so a null Value raises NullReferenceException here and the lookup
                    // never runs. Example: Key Code with Value "X1" logs Code=X1.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetProperty02，根据条件："
                                                                                                + parameter.Key + "=" + parameter.Value.ToString()
                                                                                                + "，获取数据列：" + targetField, MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // The pair is passed unchanged as the only condition; choosing which
                            // column to read is left entirely to targetField.
                            returnValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return returnValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 取属性
        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The whole condition list is flattened to text for the log only; the manager
                    // receives the list itself and decides how its pairs are combined.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "GetProperty03，根据条件："
                                                                                             + ConvertUtil.ParametersToString(parameters)
                                                                                             + "，获取数据列：" + targetField, MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Returns the manager's string for targetField; this layer adds no
                            // conversion or default.
                            returnValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return returnValue;
        }
        #endregion
        #endregion

        #region public int SetProperty 设置属性
        /// <summary>
        /// 设置属性 Id
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Starts at zero and is overwritten by the manager's count, so zero is returned only
            // if the manager reports it.
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no log entry is written up front; the audit entry
                    // is added only after the update succeeds, so a failed update leaves only the
                    // exception record.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // The update description is taken before SetProperty changes the
                            // record, and it is written to the log only after that change
                            // succeeds.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // No transaction is begun here, so this single update commits on its
                            // own, as the business helper does by default.
                            rowsAffected = manager.SetProperty(id, parameters);
                            // Combines the id and the description captured above in one entry,
                            // written through the user-center helper.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetProperty01，更新数据 (Id:"
                                + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Holds the count for the one id resolved below; zero is returned only if the manager
            // reports zero.
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // The single where pair is translated into one Id by reading the Id
                            // column, and only that id is then updated; the update itself never
                            // uses whereParameter directly.
                            string OptionInfoId = manager.GetProperty(whereParameter, OptionInfoEntity.FieldId);
                            // Taken before the update for the same reason as in the id overload:
                            // the description must precede the change it describes.
                            string updateLog = manager.GetUpdateLog(OptionInfoId, parameters);
                            rowsAffected = manager.SetProperty(OptionInfoId, parameters);
                            // Logs the resolved id rather than the original where condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetProperty02，更新(Id:" + OptionInfoId + ")：" + updateLog, MethodBase.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">待设置参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Accumulates across ids, so the result is the total over every matched record rather
            // than the count of the last one.
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Collects every Id that matches whereParameters, then updates them
                            // one at a time. Example: three matched ids that each update one row
                            // give 3; no match gives an empty array and a result of 0.
                            string[] OptionInfoIds = manager.GetProperties(whereParameters, OptionInfoEntity.FieldId);
                            // No transaction wraps this loop, so if an update throws partway,
                            // earlier ids stay updated and their log entries remain.
                            foreach (string Id in OptionInfoIds)
                            {
                                string updateLog = manager.GetUpdateLog(Id, parameters);
                                rowsAffected += manager.SetProperty(Id, parameters);
                                // One log entry is written per id, each carrying that id's own
                                // update description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetProperty03，更新(id:" + Id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">条件字段名,可用于 where 名 in ( 值, 值, 值……)</param>
        /// <param name="values">条件字段值</param>
        /// <param name="parameter">待设置参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Summed across every id updated inside the transaction; returned only after the
            // commit succeeds.
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and every
                            // update run inside it; commit happens only after all ids are
                            // processed.
                            helper.BeginTransaction();
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // The Id column is read for every record whose name column matches one
                            // of values, and each resulting id is then updated separately.
                            string[] OptionInfoIds = manager.GetProperties(name, values, OptionInfoEntity.FieldId);
                            foreach (string Id in OptionInfoIds)
                            {
                                // Only one field pair is applied per id in this overload; both the
                                // description and the update use the manager's single-pair forms.
                                string updateLog = manager.GetUpdateLog(Id, parameter);
                                rowsAffected += manager.SetProperty(Id, parameter);
                                // No transaction is begun on userCenterDbHelper, so log entries
                                // written in this loop are not undone by a rollback of the
                                // business helper.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetProperty04，更新(id:" + Id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                            // Commit follows the last update, so either every id in the list is
                            // changed or, on failure, none are.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update made in the loop when any id fails, then
                            // records the exception and rethrows.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 设置属性
        /// <summary>
        /// 设置属性
        /// 字段名为 id 时遵从 set Property(BaseUserInfo userInfo, 属性, 新属性值, WHEREe 属性, 值) 进行更新
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">条件字段名,可用于 where 名 in ( 值, 值, 值……)</param>
        /// <param name="values">条件字段值</param>
        /// <param name="parameters">待设置参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Sums the per-id counts; ids that match no record add zero.
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // One transaction covers the optional lookup and all updates.
                            helper.BeginTransaction();
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            string[] OptionInfoIds = null;
                            // A condition field named id, in any letter case, skips the lookup and
                            // treats values as the ids themselves; any other name resolves ids
                            // through GetProperties. A null name throws here, inside the
                            // transaction, and is rolled back.
                            if (name.ToLower() != "id")
                                OptionInfoIds = manager.GetProperties(name, values, OptionInfoEntity.FieldId);
                            else
                                OptionInfoIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Every resolved id receives the full parameter list, and each one is
                            // logged separately with its own description.
                            foreach (string Id in OptionInfoIds)
                            {
                                string updateLog = manager.GetUpdateLog(Id, parameters);
                                rowsAffected += manager.SetProperty(Id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetProperty05，更新(id:" + Id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                            // Committed only after every id is updated and logged.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all updates from this call before the exception is logged and
                            // rethrown.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 设置属性(属性数组)
        /// <summary>
        /// 设置属性(属性数组)
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">对应(id 属性 in  (”this is a ” ,”value ” ,”…” )</param>
        /// <param name="updateField">待更新字段属性</param>
        /// <param name="updateValues">待更新字段属性值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Accumulates the per-id counts from the paired updates and is returned only after the
            // commit.
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // The two arrays pair up by position, so their lengths must match.
                            // Example: ids {a,b,c} with updateValues {1,2} fails here, before any
                            // update and before the transaction begins.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                                throw exception;
                            }
                            // The transaction starts only after the length check has passed.
                            helper.BeginTransaction();
                            int index = 0;
                            // index walks updateValues in step with ids, so ids[i] receives
                            // updateValues[i] in updateField; each pair is a separate update whose
                            // count is added to rowsAffected.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                rowsAffected += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                index++;
                            }
                            // A single summary entry is written after the loop, listing all ids
                            // and all values in their paired order, rather than one entry per id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetBatchProperties，批量更新数据： 条件（ ids  in ("
                                                                                              + string.Join(",", ids)
                                                                                              + "），对应更新（列" + updateField + "的值 "
                                                                                              + string.Join(",", updateValues) + "）", MethodBase.GetCurrentMethod());
                            // Commit comes after the summary log, so if writing that log throws,
                            // the catch rolls back every update made by this call.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 设置属性(属性数组)
        /// <summary>
        /// 设置属性(属性数组)
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">对应(编号 属性 in  (”this is a ” ,”value ” ,”…” )</param>
        /// <param name="updateField">待更新字段属性</param>
        /// <param name="updateValues">待更新字段属性值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Summed across the per-code updates inside the transaction.
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // The transaction is begun after the manager is built and before the
                            // first update, so every per-code update falls inside it.
                            helper.BeginTransaction();
                            int index = 0;
                            // Codes pair with updateValues by position and the lengths are never
                            // compared. updateValues needs at least as many entries as codes: a
                            // shorter array throws IndexOutOfRangeException mid-loop, which rolls
                            // back the updates already made. Extra values are skipped by the
                            // update but still appear in the log.
                            foreach (string Code in codes)
                            {
                                // Updates by a code condition directly through the manager's
                                // pair-based SetProperty, with no id lookup and no per-record
                                // update description.
                                rowsAffected += manager.SetProperty(new KeyValuePair<string, object>(OptionInfoEntity.FieldCode, Code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                index++;
                            }
                            // A single summary entry lists the codes and values as given, not the
                            // ids of the records changed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                                                                                              + string.Join(",", codes)
                                                                                              + "），对应更新（列" + updateField + "的值 "
                                                                                              + string.Join(",", updateValues) + "）", MethodBase.GetCurrentMethod());
                            // As in SetBatchProperties, the commit follows the log write, so a log
                            // failure rolls back the updates.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion
        #endregion

        #region public string[] GetProperties 获取属性数组
        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 根据条件取列值
        /// <summary>
        /// 根据条件取列值
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件字段值</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>字段值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Assigned only from the manager's result; failures rethrow, so the return always
            // carries that array.
            string[] returnArray;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // string.Join requires a non-null values array; a null array throws before any
                    // logging or querying happens.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetProperties01，根据条件："
                                                                            + fieldName + " in ("
                                                                            + string.Join(",", values)
                                                                            + ")，获取列数组：" + targetField, MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Returns the manager's array of targetField values for records whose
                            // fieldName is among values; this layer adds no filtering or ordering.
                            returnArray = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return returnArray;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 根据条件取列值 GetProperties
        /// <summary>
        /// 根据条件取列值
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="whereParameters">列名及属性</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>字段值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Filled only by the manager call; every failure path rethrows before the return.
            string[] returnArray;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The condition list is rendered as text for the log, while the list itself is
                    // what reaches the manager.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetProperties02，条件："
                                                                            + ConvertUtil.ParametersToString(whereParameters)
                                                                            + "，获取列值数组："
                                                                            + targetField, MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Returns the manager's array unchanged; the caller gets targetField
                            // values for whatever the conditions matched.
                            returnArray = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return returnArray;
        }
        #endregion
        #endregion

        #region public string Add 增加一条 OptionInfo 记录
        /// <summary>
        /// 增加一条 OptionInfo 记录
        /// 返回的是影响的主键。
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, OptionInfoEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Returned as an empty string only if the insert never assigns it, which cannot happen
            // on a normal return.
            string objectId = string.Empty;
            // statusCode is given a value up front; statusMessage is assigned only on success,
            // which still satisfies definite assignment because every failure rethrows.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // AddEntity returns the new record's key, which becomes the method's
                            // return value and is written to the log.
                            objectId = manager.AddEntity(entity);
                            // The status is set only after the insert succeeds; the code's string
                            // form is sent back and also passed to GetStateMessage to obtain the
                            // matching message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The insert is logged after it succeeds, so failed inserts leave only
                            // an exception record.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "Add，新增实体(Id:" + objectId + ")", MethodBase.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return objectId;
        }
        #endregion

        #region public int Update Update 一条记录
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, OptionInfoEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Holds the manager's update count and is returned only if the update and the log
            // write both succeed.
            int rowsAffected = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Declared outside the business using block so the log call placed after the
                    // inner try can still read it.
                    string updateLog = string.Empty;
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Taken before UpdateEntity, so it is computed while the stored record
                            // still holds its prior values.
                            updateLog = manager.GetUpdateLog(entity);
                            rowsAffected = manager.UpdateEntity(entity);
                            // The status is set only after the update returns, whatever row count
                            // the update reports.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                        // Runs after the inner try/finally has finished and the business
                        // connection is closed, so it executes only when the update did not throw;
                        // the entry joins the entity's id with the description captured before the
                        // write.
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "Update，更新日志(Id:" + entity.Id.ToString() + ")：" + updateLog, MethodBase.GetCurrentMethod());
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
            return rowsAffected;
        }
        #endregion

        #region public int SetDeleted 设置删除标志

        #region public int SetDeleted(BaseUserInfo userInfo, string id) 设置删除标志
        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="id">Id</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Logged before the flag is set, so the entry exists even if SetDeleted then
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetDeleted01，设置删除标志(Id:" + id + ")", MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Returns the manager's affected-row count for this id unchanged.
                            rowsAffected = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 设置删除标志
        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // As in the single-pair GetProperty, a null parameter.Value throws
                    // NullReferenceException while the log text is built, before any record is
                    // flagged.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetDeleted02，设置删除标志，条件："
                                                                                         + parameter.Key + "=" + parameter.Value.ToString(), MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // The pair is passed straight to the manager as the only condition for
                            // flagging.
                            rowsAffected = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 设置删除标志
        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The conditions are logged as text before any record is flagged; the manager
                    // receives the original list.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetDeleted03，设置删除标志："
                                                                                          + ConvertUtil.ParametersToString(parameters), MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Returns the manager's count for all records the condition list
                            // matched.
                            rowsAffected = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 设置删除标志
        /// <summary>
        /// 根据 编码 设置删除标志
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="code">Code</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // The code is resolved to an id first, then the id-based SetDeleted is
                            // applied; the log records the resolved id, not the code.
                            string id = manager.GetIdByCode(code);
                            rowsAffected = manager.SetDeleted(id);
                            // Logged only after the flag is set, unlike the id-based overloads,
                            // which log before acting.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetDeletedByCode，设置删除标志(Id:" + id + ")", MethodBase.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion
        #endregion

        #region public string BatchAdd BatchAdd 一批 OptionInfoEntity
        /// <summary>
        /// 批量增加一批 OptionInfoEntity
        /// 返回的是影响的最后一个主键。
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="entities">数组实体</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>最后一个Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, OptionInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Overwritten by each insert and returned as-is, so it ends up holding the last key
            // added.
            string objectId = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // One transaction spans every insert, so a failure on any entity
                            // undoes all earlier inserts from this call.
                            helper.BeginTransaction();
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // objectId is overwritten on each pass, so the return value is the key
                            // of the last entity added; an empty array returns string.Empty and
                            // still reports OKAdd.
                            foreach (OptionInfoEntity entity in entities)
                            {
                                objectId = manager.AddEntity(entity);
                                // Each insert is logged individually as soon as it succeeds; these
                                // entries go through the user-center helper and are not covered by
                                // the business rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "BatchAdd，批量新增实体(Id:" + objectId + ")", MethodBase.GetCurrentMethod());
                            }
                            // The status is set once, after all inserts and just before the
                            // commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return objectId;
        }
        #endregion

        #region public int BatchUpdate 批量更新一个OptionInfo 记录
        /// <summary>
        /// 批量更新一个 entities 记录
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="entities">更新实体集</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, OptionInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Sums the per-entity counts and is returned only after the commit.
            int rowsAffected = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // The transaction starts before the manager is created, so every
                            // update in the loop runs inside it.
                            helper.BeginTransaction();
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Each entity's description is taken before its own update, and
                            // rowsAffected sums the per-entity counts; an empty array commits with
                            // 0 and still reports OKUpdate.
                            foreach (OptionInfoEntity entity in entities)
                            {
                                String updateLog = manager.GetUpdateLog(entity);
                                rowsAffected += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "BatchUpdate，批量更新实体(Id:" + entity.Id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // A failure on any entity skips this commit, and the catch rolls back
                            // every update from this call.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion

        #region public int BatchSetDelete BatchSetDelete
        /// <summary>
        /// 批量更新 删除标志
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="ids">id数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // The whole id list is logged up front, before the transaction; string.Join
                    // throws ArgumentNullException on a null array before any database change.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "BatchSetDelete，批量设置删除标志 ids："
                                                                                              + string.Join(",", ids), MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            helper.BeginTransaction();
                            // A single manager call flags all ids, and the surrounding transaction
                            // makes that call all-or-nothing for the business database.
                            rowsAffected = manager.SetDeleted(ids);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion

        #region public int BatchSetDeleteByCodes BatchSetDelete
        /// <summary>
        /// 根据 编码数组 删除
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <param name="codes">Code数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Codes are translated to ids before the transaction begins, so this
                            // lookup runs outside it.
                            String[] ids = manager.GetProperties(OptionInfoEntity.FieldCode, codes, OptionInfoEntity.FieldId);
                            helper.BeginTransaction();
                            // The resolved ids are flagged in one call inside the transaction.
                            rowsAffected = manager.SetDeleted(ids);
                            helper.CommitTransaction();
                            // Logged only after the commit succeeds, listing the resolved ids
                            // rather than the input codes.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "BatchDeleteByCodes，批量设置删除标志 Ids："
                                                                                              + string.Join(",", ids), MethodBase.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return rowsAffected;
        }
        #endregion


        #region public string GetMaxSortCode 取最大顺序号
        /// <summary>
        /// 取最大顺序号
        /// </summary>
        /// <param name="userInfo">当前操作员</param>
        /// <returns>string</returns>
        public string GetMaxSortCode(BaseUserInfo userInfo, string ParentId)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Stays null unless the scalar query succeeds; on success it holds the text form of
            // the next sort number.
            string sort = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The log entry is written before the query and does not include ParentId.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取OptionInfo最大顺序号", MethodBase.GetCurrentMethod());
                    // 连接业务数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(helper, userInfo);
                            // Computes the next sort code as the largest SortCode plus one, with
                            // the SQL Server IsNull function turning an empty set into 0+1.
                            // Example: stored SortCodes 3 and 7 give 8; no matching rows give 1.
                            String sql = "select IsNull(max(SortCode),0)+1 Sort from " + manager.CurrentTableName + " where 1=1";
                            // Only rows under the same ParentId that are not flagged deleted and
                            // are enabled are counted. A null ParentId is treated as empty text,
                            // so it matches rows whose ParentId is '' rather than rows with no
                            // value. Single quotes are doubled before embedding, so a'b is sent as
                            // 'a''b'.
                            sql += " and ParentId='" + (ParentId ?? string.Empty).Replace("'", "''") + "' and DeletionStateCode=0 and Enabled=1";
                            // ExecuteScalar returns the computed number and ToString gives its
                            // text, so callers receive a string such as "8" and must parse it if
                            // they need a number.
                            sort = manager.ExecuteScalar(sql).ToString();
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            return sort;
        }
        #endregion
    }
}
