/*
 * Exposes the catering detail records as a WCF service, and every public method here opens two
 * database connections: one to the user-center database for access logs and exception logs, and
 * one to the business database for the data itself. Most methods hand the data work to a
 * CateringDetailManager built on the open business connection; the paging read calls DbLogic
 * instead. Each call runs in the same order: start the debug timer, write a text log line, open
 * the user-center helper, open the business helper, do the work, close the business helper, close
 * the user-center helper, end the timer. Failures are logged through the user-center helper and
 * rethrown, and the ServiceBehavior setting puts exception detail into the faults that callers
 * receive. Batch writes run inside one business-database transaction, while their log rows go
 * through the separate user-center connection.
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
    /// 餐饮消费详细
    /// 通过实现接口类ICateringDetailService、ICateringDetailServiceAuto，定义提供的服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CateringDetailService : MarshalByRefObject, ICateringDetailService, ICateringDetailServiceAuto
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "CateringDetail";
        /// <summary>
        /// 获取用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 获取业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">查询值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName column holds any of the given values, ordered by
            // the sort-code column, because this overload takes no sort argument. The start time
            // taken here is handed to EndDebug at the end. If any later step throws, EndDebug is
            // skipped because the exception leaves the method first.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // A null userInfo throws here, and String.Join throws ArgumentNullException on a null
            // values array. Either failure happens before any connection opens, so no access log
            // row is written. An empty array is logged as an empty list and is still passed on to
            // the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");

            // Starts as an empty table that already has the entity's table name. It is replaced by
            // the manager's table when the query succeeds. On failure the method throws and never
            // returns it.
            var result = new DataTable(CateringDetailEntity.TableName);
            // The user-center helper is opened first and closed last. It outlives the business
            // helper so that exceptions raised while the business helper is in use can still be
            // logged through it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before BaseLogManager.Instance.Add below and before any
                    // exception logging, because both write through this helper.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The access log row is written before the business query runs, so the call is
                    // recorded even when the query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is a separate connection whose database type comes from
                    // BaseSystemInfo.BusinessDbType. Only the data reads and writes go through it.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            // The manager is bound to this open business helper and to the caller.
                            // It must therefore be created after Open and used only inside this
                            // block.
                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // FieldSortCode is passed as the order, so the results come sorted by
                            // sort code whatever the filter is.
                            result = manager.GetDataTable(fieldName, values, CateringDetailEntity.FieldSortCode);
                            // The name is set again after the call, so the returned table carries
                            // the entity's table name whatever name the manager gave it.
                            result.TableName = CateringDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Failures from the business work are recorded in the user-center
                            // database together with the caller, then rethrown so the client still
                            // sees them.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs on success and on failure alike, before the using block
                            // disposes the helper. This releases the business connection even when
                            // the query throws.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in opening the user-center connection, in writing the
                    // access log, or in creating the business helper. It also catches whatever the
                    // inner block rethrows.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs after the inner block has already closed the business helper, so
                    // connections are released in the reverse of the order they were opened.
                    userCenterDbHelper.Close();
                }
            }

            // Reached only when no exception escaped. A failed call leaves the debug timer started
            // but never ended.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">过虑条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns a table built from optional select fields, a raw WHERE fragment and a sort.
            // A null selectField or whereSql is passed to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The text log records the caller's sort as given, before the default below is
            // applied, so an omitted sort appears empty in this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code column. For example, sort = ""
            // becomes CateringDetailEntity.FieldSortCode, while any non-empty sort is kept exactly
            // as the caller gave it.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CateringDetailEntity.FieldSortCode;
            }

            var result = new DataTable(CateringDetailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // The arguments go in the order select fields, condition, sort, which
                            // selects the manager overload that takes a WHERE string.
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            result.TableName = CateringDetailEntity.TableName;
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

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Works like the WHERE-string form, but the condition is a list of field/value pairs
            // that the manager turns into the filter. ConvertUtil.ParametersToString renders the
            // list for the text log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as GetDataTable02: a null or empty sort becomes the sort-code column
            // before the query is built.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CateringDetailEntity.FieldSortCode;
            }

            var result = new DataTable(CateringDetailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // The list type of parameters selects the manager's pair-list
                            // overload, with selectField passed ahead of the condition.
                            result = manager.GetDataTable(selectField, parameters, sort);
                            result.TableName = CateringDetailEntity.TableName;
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

        /// <summary>
        /// 获取分页数据表01
        /// </summary>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序方式</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">记录数</param>
        /// <param name="selectField">查询列，为空则为*</param>
        /// <param name="whereSql">条件SQL</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows and reports the total count through recordCount. Unlike the
            // other reads, no manager is created and the sort is not defaulted. A null sort is
            // therefore passed to DbLogic as it is.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Only pageIndex is written to the text log; pageSize and group are not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            var result = new DataTable(CateringDetailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            // DbLogic receives the table name and the Id column directly and fills
                            // recordCount. This is the only line that assigns the out parameter,
                            // and every other path out of the method throws. That satisfies the
                            // compiler's rule that an out parameter must be assigned before a
                            // normal return.
                            result = DbLogic.GetDataTableByPage(dbHelper, out recordCount, CateringDetailEntity.TableName, CateringDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            result.TableName = CateringDetailEntity.TableName;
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

        /// <summary>
        /// 获取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体01</returns>
        public CateringDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by its Id and returns whatever manager.GetEntity gives for that id.
            // Any failure throws instead of returning the preset null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Preset to null only so the variable is assigned. The manager's return value always
            // replaces it before a normal return.
            CateringDetailEntity result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            result = manager.GetEntity(id);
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

        /// <summary>
        /// 获取实体02
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public CateringDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Loads one entity by its code column instead of its Id. The connection and logging
            // order is the same as in GetEntity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            CateringDetailEntity result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // If several records share a code, the manager decides which one comes
                            // back; nothing here checks for duplicates.
                            result = manager.GetEntityByCode(code);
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

        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Looks up the Id of a record by its code. It asks the manager for the Id column where
            // the code column equals code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Left unassigned here. The compiler accepts this because the only normal route to the
            // return goes through the manager call, and every catch rethrows.
            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // The pair (FieldCode, code) is the condition and FieldId is the
                            // target column. For example, code "A01" asks for the Id of the record
                            // whose code is "A01".
                            result = manager.GetProperty(new KeyValuePair<string, object>(CateringDetailEntity.FieldCode, code), CateringDetailEntity.FieldId);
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

        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode, but with FieldName as the target column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            result = manager.GetProperty(new KeyValuePair<string, object>(CateringDetailEntity.FieldCode, code), CateringDetailEntity.FieldName);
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

        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads the name column of the record whose Id column equals Id. Both the condition
            // and the target are built here from the entity's field names.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            result = manager.GetProperty(new KeyValuePair<string, object>(CateringDetailEntity.FieldId, Id), CateringDetailEntity.FieldName);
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

        /// <summary>
        /// 取单属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性01</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any single column, named by targetField, from the record with the given id.
            // targetField is passed through as given, so which column names work is up to the
            // manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // Wrapping id in a pair with FieldId reuses the condition-based
                            // manager overload, the same one that GetProperty02 calls directly.
                            result = manager.GetProperty(new KeyValuePair<string, object>(CateringDetailEntity.FieldId, id), targetField);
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

        /// <summary>
        /// 取单属性02
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads targetField from the record that matches one field/value pair supplied by the
            // caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() throws NullReferenceException when the pair's value is
            // null. That happens before any connection opens, so such a call fails without an
            // access log row.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            result = manager.GetProperty(parameter, targetField);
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

        /// <summary>
        /// 取单属性03
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Same as GetProperty02, but the conditions come as a list that is passed whole to the
            // manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            result = manager.GetProperty(parameters, targetField);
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

        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters for the record with the given id. It
            // returns the row count the manager reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Starts at zero and holds the manager's count after a successful update. Failures
            // throw, so they never return this value.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, no access log row is written right after opening. The
                    // single log row for this call is written after the update succeeds and
                    // carries the change text.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // Must run before SetProperty, while the record still holds its old
                            // values. After the update, a log built from the record could no
                            // longer show what was there before.
                            var log = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);

                            // Written only after a successful update. A failed update leaves no
                            // row here, only the exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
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

        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates one record found by a single condition. The Id is looked up first and the
            // update is then applied by that Id. Even if several rows match the condition, only
            // the record whose Id the lookup returns is changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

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

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // The lookup runs before the update log and the update, and both of
                            // those are keyed on the Id it returns rather than on whereParameter.
                            string id = manager.GetProperty(whereParameter, CateringDetailEntity.FieldId);
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);

                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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

        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every record matching a list of conditions, one record at a time, and
            // returns the sum of the row counts. No transaction is opened here, unlike
            // SetProperty04 and 05, so the updates are not grouped into one unit.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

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

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // The Ids are fetched before any change, which fixes the set of
                            // records. Updates in the loop cannot add records to it or drop
                            // records from it, even if they change the columns the condition
                            // tests.
                            string[] ids = manager.GetProperties(whereParameters, CateringDetailEntity.FieldId);
                            // Each record gets its own update log and its own log row. With ids
                            // {"1","2"} and one row changed for each, result ends at 2. An empty
                            // ids array leaves result at 0 and writes no log rows.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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

        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段值列表</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets the single column in parameter on every record whose name column holds any of
            // values. All of it runs inside one business-database transaction, and the method
            // returns the summed row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // A null values array makes String.Join throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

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
                            // The transaction starts before the Id lookup, so the lookup and all
                            // the updates share one transaction on the business connection.
                            dbHelper.BeginTransaction();

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // Matches records by the caller's column name and values and collects
                            // their Ids. The loop then updates each record by Id.
                            string[] ids = manager.GetProperties(name, values, CateringDetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);

                                // This log row goes through the user-center helper, outside the
                                // business transaction. It stays even if a later update fails and
                                // the business changes are rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Reached only when every update has succeeded, and the commit makes
                            // all of them visible together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // A failure in the lookup or in any update undoes every update made so
                            // far in this call. Only then is the exception logged and rethrown.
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

        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段值列表</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Works like SetProperty04 but sets several columns at once. It skips the Id lookup
            // when the caller already filters by the Id column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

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
                            dbHelper.BeginTransaction();

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            string[] ids = null;
                            // When name is "id" in any letter case, the values are taken as the
                            // Ids themselves. For example, name "ID" with values {5, 7} gives ids
                            // {"5","7"} without a query, and a null element becomes a null id. Any
                            // other name triggers the lookup. A null name throws on ToLower,
                            // inside the transaction, which is then rolled back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, CateringDetailEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each Id, whether looked up or given, gets its own update log, built
                            // before its own update, and its own log row. result is the sum of the
                            // row counts.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Commits only after the whole loop has finished, so either every
                            // listed record is updated or none is.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the updates already made in this call, whichever way the Ids
                            // were obtained.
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

        /// <summary>
        /// 根据Id批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">键值</param>
        /// <param name="updateField">待更新字段</param>
        /// <param name="updateValues">待更新键值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids with updateValues by position and sets updateField on each record to its
            // own value. For ids {"a","b"} and values {"1","2"}, record a gets "1" and record b
            // gets "2". Returns the summed row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // A null ids or updateValues array makes string.Join throw here, before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // This start entry is written before the length check and before the
                    // transaction, so it appears even for calls that are then rejected.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            var manager = new CateringDetailManager(dbHelper, userInfo);

                            // Arrays of different lengths are rejected before the transaction
                            // starts and before any update. Nothing is written to the business
                            // database in that case.
                            if (ids.Length != updateValues.Length)
                            {
                                var ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }

                            // Starts only after the length check, and every update in the loop
                            // belongs to this one transaction.
                            dbHelper.BeginTransaction();

                            // valueIndex advances in step with the foreach, so ids[i] is always
                            // paired with updateValues[i]. For example, the second id reads
                            // updateValues[1].
                            int valueIndex = 0;
                            foreach (string id in ids)
                            {
                                // The same field/value pair is built twice: once for the log
                                // before the update, and once for the update itself.
                                var log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[valueIndex]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[valueIndex]));

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);

                                valueIndex++;
                            }

                            // Commits all the positional updates together, so either every id
                            // receives its value or none does.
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

        /// <summary>
        /// 根据编号批量更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">待更新字段</param>
        /// <param name="updateValues">待更新字段对应的键值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Pairs codes with updateValues by position and sets updateField on the records
            // matching each code, all inside one transaction. updateValues needs at least as many
            // entries as codes, because each code reads the value at its own index.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined into the log line, so a null codes or updateValues array
            // throws here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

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

                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // The manager is created before the transaction starts. Because it
                            // uses the same helper, its calls in the loop still run inside the
                            // transaction.
                            dbHelper.BeginTransaction();

                            int valueIndex = 0;
                            foreach (string code in codes)
                            {
                                // Updates through the code condition directly, without looking up
                                // Ids or building an update log. The log row below records the
                                // code, the field and the new value instead.
                                result += manager.SetProperty(new KeyValuePair<string, object>(CateringDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[valueIndex]));

                                // Goes through the user-center connection, outside the business
                                // transaction, so the row stays even if a later code's update
                                // fails and the updates are rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[valueIndex]);

                                valueIndex++;
                            }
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

        /// <summary>
        /// 取多属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">值数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of all records whose fieldName column holds any of
            // values. SetProperty04 and 05 use the same manager call to collect Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            // How many entries come back, and in what order, depends on the
                            // matching rows and on the manager, not on the length of values.
                            result = manager.GetProperties(fieldName, values, targetField);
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

        /// <summary>
        /// 取多属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns the targetField values of every record that matches the condition list.
            // SetProperty03 uses the same manager call to gather Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var manager = new CateringDetailManager(dbHelper, userInfo);
                            result = manager.GetProperties(whereParameters, targetField);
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

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">StatusCode</param>
        /// <param name="statusMessage">StatusMessage</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, CateringDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key the manager reports. statusCode is set to the
            // OKAdd code and statusMessage to the manager's text for that code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode is cleared up front, while statusMessage is assigned only after a
            // successful insert. The compiler allows this because every failure path throws.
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

                            CateringDetailManager manager = new CateringDetailManager(dbHelper, userInfo);
                            result = manager.AddEntity(entity);
                            // Set only after AddEntity returns, so a failed insert never reports
                            // OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Carries the new key and is written after the insert. A failed insert
                            // leaves only an exception log row.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">StatusCode</param>
        /// <param name="statusMessage">StatusMessage</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, CateringDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Saves the given entity and returns the row count. statusCode becomes the OKUpdate
            // code and statusMessage its text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // Holds the change description. It is declared outside the blocks but filled and used
            // only inside the business block.
            string log = string.Empty;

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
                            CateringDetailManager manager = new CateringDetailManager(dbHelper, userInfo);
                            // Built before UpdateEntity while the stored record still has its old
                            // values, for the same reason as in SetProperty01.
                            log = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is read for the log text. The row is written only after
                            // the update succeeds.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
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

        /// <summary>
        /// 设置删除状态01
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks the record with the given id as deleted through the manager's SetDeleted and
            // returns the count it reports. The second argument, false, is passed as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Unlike SetDeletedByCode, this log row is written before the business
                    // database is touched, so the attempt is recorded even when the change fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            CateringDetailManager manager = new CateringDetailManager(dbHelper, userInfo);
                            result = manager.SetDeleted(id, false);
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

        /// <summary>
        /// 设置删除状态02
        /// </summary>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks as deleted the records that match one field/value pair, which is passed to the
            // manager as a one-element array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // As in GetProperty02, a null parameter value makes ToString throw here, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            CateringDetailManager manager = new CateringDetailManager(dbHelper, userInfo);
                            // Wrapping the single pair in an array selects the manager overload
                            // that takes several conditions. Unlike SetDeleted01 and 03, no second
                            // argument is passed.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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

        /// <summary>
        /// 设置删除状态03
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks as deleted the records matching a list of conditions. The list is logged
            // before the change and then passed on, with false as the second argument.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // This access row includes the rendered conditions and is written before the
                    // change, so it exists even when the marking fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            CateringDetailManager manager = new CateringDetailManager(dbHelper, userInfo);
                            result = manager.SetDeleted(parameters, false);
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

        /// <summary>
        /// 设置删除状态04
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks as deleted the records whose code column equals code. It uses the same
            // array-of-conditions overload as SetDeleted02.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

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

                            CateringDetailManager manager = new CateringDetailManager(dbHelper, userInfo);
                            // A one-element array holding (FieldCode, code) is the whole
                            // condition, so every record with that code is affected, not just one.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(CateringDetailEntity.FieldCode, code) });

                            // Logged after the change succeeds, so a failure leaves only an
                            // exception log row.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="entities">实体集</param>
        /// <param name="statusCode">StatusCode</param>
        /// <param name="statusMessage">StatusMessage</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, CateringDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one business transaction and returns the key of the last one
            // inserted. If any insert fails, all of them are rolled back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            // Stays empty when entities is empty: the loop does nothing, statusCode still becomes
            // OKAdd, and an empty string is returned. With three entities, only the third key is
            // returned; the other two appear only in the log rows.
            string result = string.Empty;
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
                            // The transaction covers every AddEntity call in the loop below, so a
                            // failure on the third entity also removes the first two.
                            dbHelper.BeginTransaction();

                            CateringDetailManager manager = new CateringDetailManager(dbHelper, userInfo);
                            // Each pass overwrites result. A null entities array throws here
                            // inside the transaction, which is then rolled back.
                            foreach (CateringDetailEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // Written per entity through the user-center helper, outside the
                                // business transaction. These rows remain even if a later insert
                                // fails and the inserts are rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set after the loop but before the commit, while still
                            // inside the transaction.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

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

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">StatusCode</param>
        /// <param name="statusMessage">StatusMessage</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, CateringDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one business transaction and returns the summed row counts,
            // with OKUpdate as the status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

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
                            dbHelper.BeginTransaction();

                            CateringDetailManager manager = new CateringDetailManager(dbHelper, userInfo);

                            foreach (CateringDetailEntity entity in entities)
                            {
                                // Each entity's log is built just before its own update, so it
                                // reflects the stored values as they were before that update.
                                string log = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);

                                // Goes through the user-center connection, so this row outlives a
                                // rollback caused by a later entity.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every entity update made so far in this call, so the table is
                            // left as it was before the batch.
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

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="ids">Id</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all the given ids as deleted with a single manager call inside a transaction.
            // It returns the count the manager reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The ids are logged before the transaction starts, and the row stays even if
                    // the marking is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            CateringDetailManager manager = new CateringDetailManager(dbHelper, userInfo);
                            // The manager shares the helper, so its SetDeleted call runs inside
                            // the transaction that starts here.
                            dbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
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

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="codes">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Turns the codes into Ids and marks those records as deleted, returning the manager's
            // count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));

            int result = 0;
            // Declared outside the blocks. It is filled by the lookup and then used both for the
            // marking and for the log entry.
            string[] ids = null;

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
                            CateringDetailManager manager = new CateringDetailManager(dbHelper, userInfo);
                            // The Id lookup runs before BeginTransaction, so only the marking is
                            // inside the transaction. The lookup result decides which records are
                            // marked.
                            ids = manager.GetProperties(CateringDetailEntity.FieldCode, codes, CateringDetailEntity.FieldId);
                            dbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Logged after the commit with the Ids that were found, not the codes
                            // that were supplied. Codes with no matching record therefore do not
                            // appear in this row.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
    }
}
