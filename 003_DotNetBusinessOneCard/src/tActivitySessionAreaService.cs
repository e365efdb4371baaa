/*
 * Serves the tActivitySessionArea table as a remotable service: whole or paged DataTables, single
 * entities, single or multiple column values, column updates, inserts, updates and delete-flag
 * changes. Each public method follows the same sequence. It starts a debug timer and writes a text
 * log line, then opens a user-center helper for audit entries and exception records. Next it opens
 * a business helper, builds a tActivitySessionAreaManager on it and delegates (the paged query
 * calls DbLogic instead), then closes both helpers in finally blocks and stops the timer. Helpers
 * and managers are created per call, so calls share only the service name and the two connection
 * strings read when the instance is built. Some multi-row writes wrap their work in a transaction
 * on the business helper.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    ///tActivitySessionArea服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tActivitySessionAreaService : MarshalByRefObject, ItActivitySessionAreaService, ItActivitySessionAreaServiceAuto
    {
        //服务
        private string serviceName = "tActivitySessionArea";

        //数据连接
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        //数据连接
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

//获取数据表

        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">按字段名称取</param>
        /// <param name="values">指定值</param>
        /// <returns>tActivitySessionArea数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that is handed back to EndDebug just before the
            // return. EndDebug sits after the using block rather than in a finally, so a call that
            // throws never reaches it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // string.Join throws ArgumentNullException when values is null, so a null array fails
            // here, before any connection is opened. The line also reads userInfo.RealName, so
            // userInfo must be non-null by this point.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Preset to an empty table carrying the entity table name. On success it is replaced
            // by the manager's result. Every failure path throws, so a caller never receives this
            // placeholder.
            DataTable dtReturn = new DataTable(tActivitySessionAreaEntity.TableName);
            // The user-center helper is opened first and closed last. It carries the audit entry
            // and every exception record, while the table data flows only through the business
            // helper nested inside it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection string is the readonly field taken from
                    // BaseSystemInfo when this service instance was created, so a later change
                    // there does not reach an existing instance.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For reads, the audit entry is written before the business query runs, so a
                    // call is recorded even when the query then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // As the log line above records, the condition is fieldName in
                            // (values), with rows ordered by FieldSortCode. For example, fieldName
                            // Code with values {A,B} asks for the rows whose Code is A or B.
                            dtReturn = tActivitySessionAreaManager.GetDataTable(fieldName, values, tActivitySessionAreaEntity.FieldSortCode);

                            // The name is set again after the call so the returned DataTable
                            // carries tActivitySessionAreaEntity.TableName whatever name the
                            // manager gave it.
                            dtReturn.TableName = tActivitySessionAreaEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Errors from the business work are recorded through the user-center
                            // helper and rethrown. The outer catch then receives the same
                            // exception and passes it through LogException again before it leaves
                            // the method.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs in finally, so the business connection is released on
                            // success and on failure before the enclosing using disposes the
                            // helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in opening the user-center helper or writing the audit
                    // entry, as well as anything rethrown from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed only after the business block has finished, because that block's
                    // catch still writes exception records through this helper.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }

        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="selectField">返回数据列</param>
        /// <param name="whereSql">查询条件[不含Where]</param>
        /// <param name="sort">排序方式(如：FieldSortCode Asc)</param>
        /// <returns>tActivitySessionArea数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Every parameter after userInfo is optional. Null selectField and null whereSql are
            // passed to the manager as they are; only sort receives a default here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Null arguments are concatenated as empty text, so this log line does not fail on
            // them.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // An empty or null sort falls back to FieldSortCode. For example, sort "" becomes
            // FieldSortCode, while "CreateOn Desc" passes through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionAreaEntity.FieldSortCode;
            }

            DataTable dtReturn = new DataTable(tActivitySessionAreaEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label differs per overload, which is how entries from the three
                    // GetDataTable overloads can be told apart.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // whereSql reaches the manager exactly as received: condition text
                            // without the Where keyword.
                            dtReturn = tActivitySessionAreaManager.GetDataTable(selectField, whereSql, sort);

                            dtReturn.TableName = tActivitySessionAreaEntity.TableName;
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Released last, for the same reason as in the other methods: the inner catch
                    // writes through this helper.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="selectField">返回数据列</param>
        /// <param name="sort">排序方式(如：FieldSortCode Asc)</param>
        /// <returns>tActivitySessionArea数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Takes the filter as a list of column/value pairs instead of raw condition text.
            // ConvertUtil.ParametersToString renders the list only for this log line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same defaulting as the whereSql overload: an empty or null sort becomes
            // FieldSortCode before the manager sees it.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionAreaEntity.FieldSortCode;
            }
            DataTable dtReturn = new DataTable(tActivitySessionAreaEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // Argument order differs from this method's own signature: the manager
                            // receives selectField first, then parameters, then sort.
                            dtReturn = tActivitySessionAreaManager.GetDataTable(selectField, parameters, sort);

                            // Renamed after the call, as in the other GetDataTable overloads, so
                            // every overload returns a table under the entity table name.
                            dtReturn.TableName = tActivitySessionAreaEntity.TableName;
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }


//分页

        /// <summary>
        /// 分页取数据表01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序方式(二选一必输)：1.FieldSortCode Asc（分页加速） 2.升序：CreateOn Asc; 降序：CreateOn Desc（备注：如果 Desc 就要 CreateOn Asc(不能省略 Asc)）</param>
        /// <param name="pageIndex">当前页索引</param>
        /// <param name="pageSize">页尺寸(一页记录数)</param>
        /// <param name="selectField">返回数据列</param>
        /// <param name="whereSql">查询条件[不含Where]</param>
        /// <param name="group">分组汇总方式[如：Department,Job]</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
             // sort gets no default in the paged query. It reaches DbLogic exactly as given, so
             // the caller must supply one of the forms the summary describes.
             int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Only pageIndex goes into the log line; pageSize and group are not recorded.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            
            DataTable dtReturn = new DataTable(tActivitySessionAreaEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The business rows here are read through DbLogic, but the audit entry still
                    // goes through the user-center helper and precedes the query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // Paging bypasses the manager and passes the table name and FieldId
                            // straight to DbLogic, which fills recordCount. Every other path out
                            // of the method throws, so the out parameter is assigned whenever the
                            // method returns normally.
                            dtReturn = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tActivitySessionAreaEntity.TableName, tActivitySessionAreaEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);

                            // DbLogic builds the table from the name it was given; it is renamed
                            // here in the same way as the manager-based reads.
                            dtReturn.TableName = tActivitySessionAreaEntity.TableName;
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }

//取实体

        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">实体Id</param>
        /// <returns>实体</returns>
        public tActivitySessionAreaEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // The timer and log wrap a single-row lookup; the result is whatever the manager's
            // GetEntity yields for id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Starts as null and is assigned only inside the inner try. Any exception there leaves
            // the method by throwing, so null is never returned by way of a failure.
            tActivitySessionAreaEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
                            
                            // The lookup is by the Id column only; GetEntityByCode does the same
                            // by the Code column.
                            entity = tActivitySessionAreaManager.GetEntity(id);  
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">实体编号</param>
        /// <returns>实体</returns>
        public tActivitySessionAreaEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // Same null start as GetEntity; only a successful manager call replaces it.
            tActivitySessionAreaEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // Matches on the Code column through the manager. The result when no
                            // row, or several rows, carry the code is decided by the manager, not
                            // here.
                            entity = tActivitySessionAreaManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }


//获取值

        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">实体编号</param>
        /// <returns>实体Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Left unassigned on purpose. The compiler accepts it because the return can be
            // reached only through the successful assignment inside the inner try.
            string strReturn;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // Reads the Id column of the row whose Code equals code, through the
                            // single-pair GetProperty. For example, a row with Code 'A01' and Id
                            // '17' gives '17' for code 'A01'.
                            strReturn = tActivitySessionAreaManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionAreaEntity.FieldCode, code), tActivitySessionAreaEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }


        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">实体编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string strReturn;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit text for this lookup goes through the user-center helper before
                    // the business connection is opened.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // Same Code lookup as GetIdByCode, but the target column is FieldName,
                            // so the result is that row's name rather than its Id.
                            strReturn = tActivitySessionAreaManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionAreaEntity.FieldCode, code), tActivitySessionAreaEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }
        
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="Id">实体Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The parameter is spelled Id with a capital letter, unlike the id parameters of the
            // other methods; the log line and the filter both use it as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string strReturn;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // Filters on FieldId and reads FieldName, so for Id '17' it returns
                            // the name stored on that row.
                            strReturn = tActivitySessionAreaManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionAreaEntity.FieldId, Id), tActivitySessionAreaEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }
        
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">实体Id</param>
        /// <param name="targetField">需获取的列名</param>
        /// <returns>获取列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // targetField is logged together with the Id so the requested column can be traced
            // afterwards.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string strReturn;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // The row is selected by FieldId = id, and targetField is any column
                            // name the caller chooses. For example, id '17' with targetField
                            // FieldName returns the same value as GetNameById.
                            strReturn = tActivitySessionAreaManager.GetProperty(new KeyValuePair<string, object>(tActivitySessionAreaEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }
        
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">查询参数</param>
        /// <param name="targetField">需获取的列</param>
        /// <returns>获取列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() throws NullReferenceException when Value is null, so a
            // null condition value fails here before any connection opens. A default pair has a
            // null Value and fails the same way.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string strReturn;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // The condition column and the target column both come from the
                            // caller; unlike GetProperty01, the key column is not fixed to
                            // FieldId.
                            strReturn = tActivitySessionAreaManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }
        
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="targetField">需获取的列</param>
        /// <returns>列</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The whole list is rendered for the log only; the manager receives the same list
            // object unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string strReturn;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
 
                            // All pairs are passed together to the manager, which builds the
                            // condition from them; how several pairs are combined is decided
                            // there.
                            strReturn = tActivitySessionAreaManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }


//设置属性

        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">实体Id</param>
        /// <param name="parameters">NameValuePair[name,value]队列</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            // The Id and the rendered column/value list are logged before any connection is
            // opened, so even calls that later fail leave this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Starts at 0 and takes the manager's affected-row count. An exception leaves the
            // method without returning it.
            int intReturn = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // No audit entry is written at this point. Write methods record their audit
                    // only after the change succeeds, so a failed update leaves only the exception
                    // record.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // Built before the update on purpose: swapping these two lines would
                            // build the log after the row has already been changed.
                            string strUpdateLog = tActivitySessionAreaManager.GetUpdateLog(id, parameters);

                            intReturn = tActivitySessionAreaManager.SetProperty(id, parameters);
                            // The audit text combines the Id with the update log built above, and
                            // is written after the business update has completed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + strUpdateLog);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }
        
        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">列值列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            // ConvertUtil.ParametersToString is used here in two forms, one for the single where
            // pair and one for the list of new values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int intReturn = 0;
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
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
                            // The where pair is first reduced to a single Id through GetProperty,
                            // and only rows with that Id are updated, not every row that matches
                            // the pair. SetProperty03 updates every match.
                            string id = tActivitySessionAreaManager.GetProperty(whereParameter, tActivitySessionAreaEntity.FieldId);

                            // The update log and the update both use the resolved Id, never
                            // whereParameter directly.
                            string strUpdateLog = tActivitySessionAreaManager.GetUpdateLog(id, parameters);

                            intReturn = tActivitySessionAreaManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + strUpdateLog);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }
        
        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="parameters">列值列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int intReturn = 0;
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
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
                            // Collects the Id of every row matching whereParameters, then updates
                            // them one by one so each row gets its own update log and audit entry.
                            string[] ids = tActivitySessionAreaManager.GetProperties(whereParameters, tActivitySessionAreaEntity.FieldId);
                            // An empty ids array skips the loop and returns 0. No transaction is
                            // begun in this method, so updates that completed before a failing one
                            // are not rolled back here.
                            foreach (string id in ids)
                            {
                                string strUpdateLog = tActivitySessionAreaManager.GetUpdateLog(id, parameters);
                                // Counts accumulate: three matching rows that each report 1
                                // affected row give intReturn 3.
                                intReturn += tActivitySessionAreaManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);
                            }
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }


        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">名称</param>
        /// <param name="values">名称值</param>
        /// <param name="parameter">要设置的属性</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            // string.Join over object[] calls ToString on each element. A null values array throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int intReturn = 0;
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
                            // The transaction opens before the Id lookup, so the lookup and all
                            // updates run on the same business transaction. Any exception in the
                            // try reaches the catch, which rolls it back.
                            businessDbHelper.BeginTransaction();
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
    
                            // name is the column to match and values the accepted values. For
                            // example, name Code with values {A,B} resolves the Ids of rows whose
                            // Code is A or B.
                            string[] ids = tActivitySessionAreaManager.GetProperties(name, values, tActivitySessionAreaEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This overload sets a single column/value pair per row;
                                // SetProperty05 takes a list.
                                string strUpdateLog = tActivitySessionAreaManager.GetUpdateLog(id, parameter);
                                intReturn += tActivitySessionAreaManager.SetProperty(id, parameter);
                                // Audit entries are written row by row through the user-center
                                // helper as the loop advances. That helper is not part of the
                                // transaction begun on the business helper.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);
                            }

                            // The commit is reached only after every resolved row has been
                            // updated; the summed count is returned afterwards.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback comes before the exception is recorded, so the business
                            // transaction is undone before the user-center helper is used again.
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }
        
        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">名称</param>
        /// <param name="values">名称值</param>
        /// <param name="parameters">要设置的属性序列</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int intReturn = 0;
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
                            // As in SetProperty04, the transaction covers both the Id resolution
                            // and every update in the loop.
                            businessDbHelper.BeginTransaction();
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            string[] ids = null;
                            // A name equal to "id" in any letter case, such as "Id" or "ID", skips
                            // the lookup and uses values as the Ids themselves; any other name
                            // resolves Ids through GetProperties. A null name throws on ToLower,
                            // inside the try, so the transaction is rolled back.
                            if (name.ToLower() != "id")
                                ids = tActivitySessionAreaManager.GetProperties(name, values, tActivitySessionAreaEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // With name "ID" and values {17, "a9", null}, ids becomes {"17", "a9",
                            // null}, and each entry, the null one included, goes through
                            // GetUpdateLog and SetProperty.
                            foreach (string id in ids)
                            {
                                string strUpdateLog = tActivitySessionAreaManager.GetUpdateLog(id, parameters);
                                // Every pair in parameters is applied to each resolved Id, and the
                                // returned total adds up the per-Id counts.
                                intReturn += tActivitySessionAreaManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);
                            }

                            // One commit covers all rows; a failure on any Id leaves none of this
                            // call's updates committed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }


        /// <summary>
        /// Pairs ids and updateValues by position and writes updateValues[i] into column
        /// updateField of the row with Id ids[i], with all updates in one business transaction;
        /// returns the summed affected-row count. For example, ids {a,b} with values {1,2} sets a's
        /// column to 1 and b's to 2.
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Both arrays are joined for the log, so a null ids or updateValues throws here,
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int intReturn = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    // Unlike the other writes, an entry marking the start is written before any
                    // business work, in addition to one entry per updated row.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // The lengths must match. A mismatch such as 2 Ids against 3 values
                            // raises an exception before the transaction begins and before any row
                            // is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }

                            // Started only after the check has passed; every update in the loop
                            // below belongs to it.
                            businessDbHelper.BeginTransaction();

                            // index walks updateValues in step with the foreach over ids, so
                            // position i in one array pairs with position i in the other.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The same pair is built twice, once for the update log and once
                                // for the update. Both must use the same field and value, or the
                                // logged change would differ from the written one.
                                string strUpdateLog = tActivitySessionAreaManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                intReturn += tActivitySessionAreaManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);
                                index += 1;
                            }

                            // A single commit for the whole batch, so either every pair's update
                            // is committed or, on an exception, the catch rolls them all back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// Like SetBatchProperties, but rows are chosen by Code: updateValues[i] is written into
        /// updateField of the rows matching Code = codes[i], with all updates inside one business
        /// transaction.
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // codes and updateValues are both joined for the log, so a null array throws before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int intReturn = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No entry marks the start here; audit entries are written per code inside the
                    // loop.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // This method does no length check, so updateValues needs at least as
                            // many entries as codes. A shorter array makes updateValues[index]
                            // throw and the catch rolls back the updates made so far; extra
                            // trailing values are never read.
                            businessDbHelper.BeginTransaction();

                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Updates through the Code pair directly instead of first
                                // resolving Ids, so no update log is built; the audit text below
                                // records only the code, the field and the new value.
                                intReturn += tActivitySessionAreaManager.SetProperty(new KeyValuePair<string, object>(tActivitySessionAreaEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index += 1;
                            }

                            // Commit happens once, after every code has been processed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

//获取属性数组

        /// <summary>
        /// 获取多属性01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">按字段名称</param>
        /// <param name="values">指定值</param>
        /// <param name="targetField">获取属性</param>
        /// <returns>数组属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // values is joined for the log, so a null array throws before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] strReturn;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
    
                            // Returns the targetField values of the rows whose fieldName column is
                            // among values, as one string array. The order and the result for no
                            // matches come from the manager.
                            strReturn = tActivitySessionAreaManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        /// <summary>
        /// 获取多属性02
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">查询参数</param>
        /// <param name="targetField">获取相关属性</param>
        /// <returns>数组属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The condition list is rendered only for the log; it is passed on unchanged below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            
            string[] strReturn;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
     
                            // The condition comes as column/value pairs rather than one column
                            // with a list of values.
                            strReturn = tActivitySessionAreaManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

//新增

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">输出状态编码</param>
        /// <param name="statusMessage">输出状态描述</param>
        /// <returns>实体Id</returns>
        public string Add(BaseUserInfo userInfo, tActivitySessionAreaEntity entity, out string statusCode,  out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // strReturn and statusCode start as empty text. statusMessage stays unassigned until
            // success, which compiles because every failing path throws instead of returning.
            string strReturn = string.Empty;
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
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // AddEntity's return value, documented above as the entity Id, becomes
                            // this method's result and goes into the audit text.
                            strReturn = tActivitySessionAreaManager.AddEntity(entity);
                            // Set only after AddEntity has returned without an exception, so OKAdd
                            // means the insert call completed; GetStateMessage supplies the text
                            // for that code.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tActivitySessionAreaManager.GetStateMessage(statusCode);
                            // The audit follows the insert so it can include the new Id. This
                            // single insert runs without a transaction.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + strReturn + ")");
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">输出状态编码</param>
        /// <param name="statusMessage">输出状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tActivitySessionAreaEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int intReturn = 0;
            statusCode = string.Empty;
            // Declared at method scope, but filled and read only inside the inner try.
            string strUpdateLog = string.Empty;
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
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // Taken before UpdateEntity for the same reason as in SetProperty:
                            // afterwards the stored row already holds the new values.
                            strUpdateLog = tActivitySessionAreaManager.GetUpdateLog(entity);

                            // intReturn is the affected-row count from UpdateEntity. statusCode
                            // becomes OKUpdate once this call returns, whatever the count, 0
                            // included.
                            intReturn = tActivitySessionAreaManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tActivitySessionAreaManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strUpdateLog);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 置删除标志01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int intReturn = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For delete-flag changes by Id or by condition, the audit entry is written
                    // before the change, so a failed attempt is still recorded. SetDeletedByCode
                    // records after the change instead.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
                            
                            // Hands the Id to the manager's SetDeleted and returns its
                            // affected-row count unchanged.
                            intReturn = tActivitySessionAreaManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 置删除标志02
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">删除条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            // parameter.Value.ToString() runs here and again in the audit text, so a null Value
            // throws before the business connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int intReturn = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
                            
                            // The single pair is wrapped in a one-element array so the manager's
                            // array-based SetDeleted overload can be used.
                            intReturn = tActivitySessionAreaManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 置删除标志03
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">删除条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int intReturn = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The whole parameter list is rendered into the audit text before anything is
                    // changed.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
                        
                            // Passes the list without wrapping, unlike the single-pair overload;
                            // combining several pairs into one condition is left to the manager.
                            intReturn = tActivitySessionAreaManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int intReturn = 0;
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
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // Builds the Code = code condition in the same one-element array form
                            // that SetDeleted02 uses, so the flag goes to whatever rows the
                            // manager matches by Code.
                            intReturn = tActivitySessionAreaManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tActivitySessionAreaEntity.FieldCode, code) });
                            // Written after the change, so only calls that succeed leave an audit
                            // entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

//批量增删改

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体队列</param>
        /// <param name="statusCode">输出状态编码</param>
        /// <param name="statusMessage">输出状态描述</param>
        /// <returns>最后新增的实体Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tActivitySessionAreaEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // If entities is empty, the loop does nothing, strReturn stays empty text, statusCode
            // still becomes OKAdd, and the empty transaction is committed. A null array throws
            // inside the try and is rolled back.
            string strReturn = string.Empty;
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
                            // Begun before the manager is built. All inserts share it, so one
                            // failing entity rolls back the entities inserted before it in this
                            // call.
                            businessDbHelper.BeginTransaction();
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            foreach (tActivitySessionAreaEntity entity in entities)
                            {
                                // Overwritten on every pass, so only the Id of the last entity
                                // survives. For three entities given Ids x, y and z, the method
                                // returns z.
                                strReturn = tActivitySessionAreaManager.AddEntity(entity);
                                // One audit entry per entity, written through the user-center
                                // helper as soon as that insert returns and not covered by the
                                // business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + strReturn + "）");
                            }
                            // Set after the loop. statusMessage stays unassigned on the throwing
                            // paths, which the compiler allows because they never return.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tActivitySessionAreaManager.GetStateMessage(statusCode);

                            // The commit comes after the status values are set; if it throws, the
                            // catch still rolls back and the method throws instead of returning
                            // them.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体队列</param>
        /// <param name="statusCode">输出状态编码</param>
        /// <param name="statusMessage">输出状态描述</param>
        /// <returns>大于0的数值表示影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tActivitySessionAreaEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // Counts from every entity are summed into intReturn, starting from 0.
            int intReturn = 0;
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
                            // One transaction for the whole batch, begun before any entity is
                            // touched.
                            businessDbHelper.BeginTransaction();
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            foreach (tActivitySessionAreaEntity entity in entities)
                            {
                                // Each entity's update log is built before its own UpdateEntity,
                                // keeping the before-change order for every row inside the loop.
                                string strUpdateLog = tActivitySessionAreaManager.GetUpdateLog(entity);
                                // Affected counts add up across entities: updating three entities
                                // that each touch one row returns 3. An entity that matches
                                // nothing adds 0 without stopping the loop.
                                intReturn += tActivitySessionAreaManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + strUpdateLog);
                            }
                            // OKUpdate is reported once all entities have been processed, even
                            // when the summed count is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tActivitySessionAreaManager.GetStateMessage(statusCode);

                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">Id队列</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            // ids is joined here and again in the audit text, so a null array throws before the
            // business connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int intReturn = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit lists every Id before the delete runs, so failed batches are
                    // recorded too.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // The whole array goes to the manager in one SetDeleted call inside a
                            // transaction, so that call's changes are committed or rolled back
                            // together.
                            businessDbHelper.BeginTransaction();
                            // A string array selects the manager's Id-based SetDeleted overload,
                            // not the pair-array one used by SetDeleted02 and SetDeletedByCode.
                            intReturn = tActivitySessionAreaManager.SetDeleted(ids);

                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编号队列</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int intReturn = 0;
            // Declared outside the using blocks, although only the code inside the inner try reads
            // it.
            string[] ids = null;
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
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);

                            // Codes are turned into Ids by the Code-to-Id GetProperties lookup
                            // before the transaction begins, so the lookup is not part of it. For
                            // example, codes {A,B} yield the Ids of the rows coded A or B.
                            ids = tActivitySessionAreaManager.GetProperties(tActivitySessionAreaEntity.FieldCode, codes, tActivitySessionAreaEntity.FieldId);
                            businessDbHelper.BeginTransaction();

                            // The same Id-based delete as BatchSetDelete, fed with the resolved
                            // Ids instead of the caller's codes.
                            intReturn = tActivitySessionAreaManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();

                            // Written after the commit, and it lists the resolved Ids rather than
                            // the codes the caller passed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }
    }
}
