/*
 * Exposes create, read, update and soft-delete operations on people records as a WCF service, with
 * each public method wrapping one or more peopleManager calls (or DbLogic for paging) in the same
 * two-connection envelope. Each call opens a helper on the user-center database, which is used for
 * operation logs and exception logs, and inside it a second helper on the business database, where
 * the record work happens. A method starts a debug timer and writes a text log line, opens the
 * user-center connection, opens the business connection, calls the manager, and then closes the
 * business connection before the user-center one. Exceptions go to
 * BaseExceptionManager.LogException with the user-center helper and are rethrown, so EndDebug and
 * the return run only on success. Methods that batch their writes wrap them in a business-database
 * transaction that is rolled back on failure.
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
    /// peopleService
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class peopleService : MarshalByRefObject, IpeopleService, IpeopleServiceAuto
    {
        #region 属性
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "people";
        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region 公共方法

    /// <summary>
    /// Returns the rows whose fieldName column matches the given values, sorted by
    /// peopleEntity.FieldSortCode; unlike the other two GetDataTable overloads, the caller cannot
    /// choose the sort order or the returned columns.
    /// </summary>
    public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
    {
       // StartDebug returns a start value that is handed back to EndDebug at the end. Because
       // EndDebug sits after the using block, a call that throws never reaches it.
       int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
     // string.Join builds the logged condition, so fieldName Code with values {"3","7"} logs as
     // Code in (3,7). A null values array makes string.Join throw ArgumentNullException here,
     // before any connection is opened.
     LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" +fieldName+" in (" + string.Join(",", values) + ")");
      // The initial table only carries the entity's table name. The assignment inside the try
      // replaces it, and on any exception the method rethrows, so this initial table is never
      // returned.
      DataTable dataTable = new DataTable(peopleEntity.TableName);
      // The user-center helper carries the logging connection for the whole call. Its type comes
      // from BaseSystemInfo.UserCenterDbType, while the business helper below uses BusinessDbType,
      // so the two databases may be of different kinds.
      using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
      {
            try
            {
                // This connection is opened first because both the operation log and the exception
                // logging in both catch blocks go through this helper.
                userCenterDbHelper.Open(UserCenterDbConnection);
                // The operation log entry is issued before the business connection opens, so it is
                // made even when the query below fails.
                BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                       // The business helper is created inside the outer try. A failure to create
                       // it falls straight to the outer catch, which logs it through the
                       // user-center helper.
                       using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
        {
              try
              {
                  // A failure to open the business database lands in the inner catch. After it is
                  // rethrown, it lands in the outer catch as well.
                  businessDbHelper.Open(BusinessDbConnection);
                  // A new manager is built on each call, bound to the business helper that was
                  // just opened and to the caller's user info. Nothing is kept between calls.
                  peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                      // The fixed peopleEntity.FieldSortCode is passed as the sort argument, next
                      // to the caller's column name and value list.
                      dataTable = peopleManager.GetDataTable(fieldName,values,  peopleEntity.FieldSortCode);
                      // The table name is set again after the manager returns, so callers always
                      // see peopleEntity.TableName, whatever name the manager's table carried.
                      dataTable.TableName = peopleEntity.TableName;
              }
              catch (Exception ex1)
              {
              // Exceptions from the business step are logged through the user-center connection.
              // That connection is still open here because its finally block has not run yet.
              BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex1);
                    // Rethrowing sends the exception on to the outer catch, which passes it to
                    // LogException a second time before it leaves the method.
                    throw ex1;
              }
         finally
          {
          // This closes the business connection on both success and failure. The enclosing using
          // then disposes the helper.
          businessDbHelper.Close();
          }
         }
            }
            catch (Exception ex2)
            {
             // Catches failures from opening the user-center connection and adding the log entry,
             // as well as everything rethrown by the inner block.
             BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex2);
                throw ex2;
            }
            finally
            {
            // Runs last, after the business finally block, so the business connection is always
            // closed before the logging connection.
            userCenterDbHelper.Close();
            }
        }

        BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
        return dataTable;
    }

    /// <summary>
    /// 获取数据表02
    /// </summary>
    /// <param name="userInfo">用户信息</param> 
    /// <param name="selectField">返回 dataTable的 列名</param>
    /// <param name="whereSql">筛选条件</param>
    /// <param name="sort">排序条件</param>
    /// <returns></returns>
    public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
    {
       int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
     // selectField, whereSql and sort are concatenated as given, so null values log as empty text.
     // The log records the caller's sort before the default below is applied.
     LogUtil.WriteLog(" User: " + userInfo.RealName +  "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
      // A null or empty sort falls back to peopleEntity.FieldSortCode. For example,
      // GetDataTable(userInfo) with no other arguments passes null selectField and null whereSql
      // to the manager and orders by the sort code.
      if (string.IsNullOrEmpty(sort))
      {
    sort = peopleEntity.FieldSortCode;
    }
      DataTable dataTable = new DataTable(peopleEntity.TableName);
      using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
      {
            try
            {
                userCenterDbHelper.Open(UserCenterDbConnection);
                // Each overload uses its own log label, so the operation log shows which of the
                // three GetDataTable variants ran.
                BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                       using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
        {
              try
              {
                  businessDbHelper.Open(BusinessDbConnection);
                  peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                      // selectField and whereSql reach the manager unchanged. Only sort has been
                      // defaulted by this method.
                      dataTable = peopleManager.GetDataTable(selectField,whereSql,  sort);
                      // As in the first overload, the table name is forced back to the entity's
                      // name after the manager returns.
                      dataTable.TableName = peopleEntity.TableName;
              }
              catch (Exception ex1)
              {
              BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex1);
                    throw ex1;
              }
         finally
          {
          businessDbHelper.Close();
          }
         }
            }
            catch (Exception ex2)
            {
             BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex2);
                throw ex2;
            }
            finally
            {
            userCenterDbHelper.Close();
            }
        }

        BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
        return dataTable;
    }

    /// <summary>
    /// 获取数据表03
    /// </summary>
    /// <param name="userInfo">用户信息</param> 
    /// <param name="parameters">查询参数内容</param>
    /// <param name="selectField">返回 dataTable的 列名</param>
    /// <param name="sort">排序条件</param>
    /// <returns></returns>
    public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
    {
       int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
     // The ParametersToString extension renders the key/value list into the log text. Like the
     // other fields in the log line, the sort is shown as the caller passed it, before defaulting.
     LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName+ "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + parameters.ParametersToString() + "，排序：" + sort);
      // This is the same empty-sort default as the whereSql overload. Only sort is defaulted; a
      // null selectField passes on unchanged.
      if (string.IsNullOrEmpty(sort))
      {
    sort = peopleEntity.FieldSortCode;
    }
      DataTable dataTable = new DataTable(peopleEntity.TableName);
      using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
      {
            try
            {
                userCenterDbHelper.Open(UserCenterDbConnection);
                // The label differs from the other overloads' labels, but the log call and its
                // position before the business work are the same.
                BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                       using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
        {
              try
              {
                  businessDbHelper.Open(BusinessDbConnection);
                  peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                      // The argument order differs from this method's signature: the manager takes
                      // selectField first, then the parameter list, then sort.
                      dataTable = peopleManager.GetDataTable(selectField, parameters, sort);
                      dataTable.TableName = peopleEntity.TableName;
              }
              catch (Exception ex1)
              {
              // Logged through the user-center helper like every other failure in this class. The
              // business helper is not used for logging.
              BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex1);
                    throw ex1;
              }
         finally
          {
          businessDbHelper.Close();
          }
         }
            }
            catch (Exception ex2)
            {
             BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex2);
                throw ex2;
            }
            finally
            {
            userCenterDbHelper.Close();
            }
        }

        BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
        return dataTable;
    }

        /// <summary>
        /// 取得分页数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">筛选条件</param>
        /// <param name="group">分组方式</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
         int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
             // The page index appears in the log line, but pageSize and group do not.
             LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(peopleEntity.TableName);
            // This helper is named dbHelper rather than userCenterDbHelper, but it is the same
            // user-center logging connection that the other methods open.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation log is issued before the paged query, so it is made even when
                    // paging fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging goes straight to DbLogic with the business helper instead of
                            // through peopleManager. It passes the table name and
                            // peopleEntity.FieldId along with the caller's sort, page and filters.
                            // recordCount is filled only by this call, and unlike in GetDataTable,
                            // an empty sort is not replaced here.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, peopleEntity.TableName, peopleEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table name is re-set after DbLogic returns, matching the
                            // GetDataTable overloads.
                            dataTable.TableName = peopleEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Any exception here also skips the recordCount assignment; the method
                            // exits by rethrowing, so the caller gets no count.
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
    /// 获取实体01
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="id">主键</param>
    /// <returns>实体peopleEntity</returns>
        public peopleEntity GetEntity(BaseUserInfo userInfo, string id)
    {
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
      // The entity stays null until the manager call returns. Whatever the manager returns for an
      // unknown id is passed back unchanged.
      peopleEntity entity = null;
      using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
      {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // As in the other read methods, the log entry precedes the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                  using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                  {
                      try
                      {
                          businessDbHelper.Open(BusinessDbConnection);
                          peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                          // This is a lookup by primary key only. No other filter is added at this
                          // layer.
                          entity = peopleManager.GetEntity( id);
                      }
                      catch (Exception ex1)
                      {
                          BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                          throw ex1;
                      }
                      finally
                      {
                      businessDbHelper.Close();
                      }
                  }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                userCenterDbHelper.Close();
                }
            }

    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

    return entity;
    }

    /// <summary>
    /// 按编号取实体
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="code">编号</param>
    /// <returns>peopleEntity</returns>
    public peopleEntity GetEntityByCode(BaseUserInfo userInfo, string code)
    {
        int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
        LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
        // Starts as null. It is replaced only by the result of the manager's code lookup.
        peopleEntity entity = null;
        using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
        {
            try
            {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The operation log is issued before the business lookup, so failed lookups
                    // are still recorded.
                    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                {
                    try
                    {
                        businessDbHelper.Open(BusinessDbConnection);
                        peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                        // Looks up by the code column rather than by id, using the manager's
                        // dedicated GetEntityByCode method.
                        entity = peopleManager.GetEntityByCode(code);
                    }
                    catch (Exception ex1)
                    {
                        BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                        throw ex1;
                    }
                    finally
                    {
                        businessDbHelper.Close();
                    }
                }
            }
            catch (Exception ex2)
            {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
            }
            finally
            {
                userCenterDbHelper.Close();
            }
        }

        BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

        return entity;
    }

     /// <summary>
    /// 按编号取Id
    /// </summary>
    /// <param name="userInfo">用户信息</param>
     /// <param name="code">编号</param>
    /// <returns>id</returns>
    public string GetIdByCode(BaseUserInfo userInfo, string code)
    {
        int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
        LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
        // The variable is declared without a value. The compiler accepts the return below because
        // every normal path assigns it in the inner try and every failure path rethrows.
        string id;
        using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
        {
            try
            {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                {
                    try
                    {
                        businessDbHelper.Open(BusinessDbConnection);
                        peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                        // Reuses the condition-based GetProperty with Code = code as the filter
                        // and FieldId as the column to read. For example, code "P001" returns the
                        // id value the manager reads for that code.
                        id = peopleManager.GetProperty(new KeyValuePair<string, object>(peopleEntity.FieldCode, code), peopleEntity.FieldId);
                    }
                    catch (Exception ex1)
                    {
                        BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                        throw ex1;
                    }
                    finally
                    {
                        // The business connection is closed before control returns to the outer
                        // try and its finally.
                        businessDbHelper.Close();
                    }
                }
            }
            catch (Exception ex2)
            {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
            }
            finally
            {
                userCenterDbHelper.Close();
            }
        }

        BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

        return id;
    }

		/// <summary>
    /// 获取属性01
    /// </summary>
    /// <param name="userInfo">用户信息</param>
     /// <param name="id">主键</param>
     /// <param name="targetField">目标数据列</param>
    /// <returns>目标数据列</returns>
    public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            // The id and the target column name are logged as plain text before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName +  "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // The id is wrapped as a FieldId key/value condition, so this overload
                            // shares the manager's condition-based GetProperty with overload 02.
                            // targetField names the column whose value comes back as a string.
                            property = peopleManager.GetProperty(new KeyValuePair<string, object>(peopleEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
    }

    /// <summary>
    /// 获取属性02
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="parameter">条件</param>
    /// <param name="targetField">目标数据列</param>
    /// <returns>目标数据列</returns>
    public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens. A condition with a null
            // Value therefore throws NullReferenceException here, and no exception log is made
            // through the user-center database.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key+"="+parameter.Value.ToString() + "，获取数据列：" + targetField);
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // The caller's single condition is forwarded as is. This is the same
                            // manager call that GetIdByCode and GetProperty01 build their
                            // conditions for.
                            property = peopleManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
    }

    /// <summary>
    /// 获取属性03
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="parameters">条件</param>
    /// <param name="targetField">目标数据列</param>
    /// <returns>目标数据列</returns>
    public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the log through ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + parameters.ParametersToString() + "，获取数据列：" + targetField);
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "获取属性03",  MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // All pairs in the list are handed to the manager together as the
                            // condition, along with the column to read.
                            property = peopleManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
    }

    /// <summary>
    /// 根据id设置列值
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="id">id</param>
    /// <param name="parameters">更新列值参数</param>
    /// <returns>大于0成功，其他失败</returns>
    public  int SetProperty(BaseUserInfo userInfo,string id,  List<KeyValuePair<string, object>> parameters)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            // Logs the id and the full list of column/value pairs to be set.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + parameters.ParametersToString());
            // Starts at zero so the value is defined. On success it is overwritten by the
            // manager's result.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    // Unlike the read methods, no operation log is added right after opening. The
                    // entry is added only after the update succeeds, and it carries the change
                    // details.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // 获取实体JSON作为操作日志内容
                            string updateLog = peopleManager.GetUpdateLog(id, parameters);
                            // Runs after GetUpdateLog, so the log text was computed from the row
                            // as it stood before this update.
                            returnValue = peopleManager.SetProperty(id, parameters);
                            // The log call comes only after SetProperty returns, so a failed
                            // update leaves only an exception log entry and no operation log
                            // entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
    }

    /// <summary>
    /// 根据条件值设置列值01
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="whereParameter">条件参数</param>
    /// <param name="parameters">更新值参数</param>
    /// <returns>大于0成功，其他失败</returns>
    public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
         // The single where pair goes through the same ParametersToString rendering as the update
         // list.
         LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + whereParameter.ParametersToString() + "），更新：（" + parameters.ParametersToString() + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // The caller's condition is first resolved to a single id through
                            // GetProperty on FieldId. From then on, the change log and the update
                            // are keyed by that id.
                            string id = peopleManager.GetProperty(whereParameter,peopleEntity.FieldId);
                            // 获取实体JSON作为操作日志内容
                            string updateLog = peopleManager.GetUpdateLog(id, parameters);
                            // Uses the id-based manager SetProperty, the same as overload 01, so
                            // both overloads write and log in the same way once the id is known.
                            returnValue = peopleManager.SetProperty(id, parameters);
                            // The log text records the resolved id, not the caller's original
                            // condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
    }
    
    /// <summary>
    /// 根据条件值设置列值02（一个批次多条件设置）
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="whereParameters">条件参数</param>
    /// <param name="parameters">更新值参数</param>
    /// <returns>大于0成功，其他失败</returns>
    public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
         // Both the condition list and the update list are rendered into the log line.
         LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + whereParameters.ParametersToString() + "），更新：（" + parameters.ParametersToString() + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            // This overload begins no transaction and its catch makes no rollback
                            // call, unlike overloads 04 and 05. Updates already made for earlier
                            // ids are not undone here if a later id fails.
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // GetProperties returns the ids matching the condition list. An empty
                            // array means the loop does nothing and the method returns 0.
                            string[] ids = peopleManager.GetProperties(whereParameters,peopleEntity.FieldId);
                            // 获取实体JSON作为操作日志内容
                            foreach (string id in ids)
                            {
                                // The change description for each id is computed just before that
                                // id's update.
                                string updateLog = peopleManager.GetUpdateLog(id, parameters);
                                // Counts accumulate across the loop: two ids whose updates each
                                // return 1 give a return value of 2.
                                returnValue += peopleManager.SetProperty(id, parameters);
                                // One operation log entry is made per id, each after its own
                                // update.
                                BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
    }

    /// <summary>
    /// 根据条件值设置列值03（事务性一次关联操作）
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="name">条件列名</param>
    /// <param name="values">条件值列表</param>
    /// <param name="parameter">更新值参数</param>
    /// <returns>大于0成功，其他失败</returns>
    public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, KeyValuePair<string, object> parameter)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
         // string.Join over the object values calls ToString on each one, so values {1, 2} log as
         // name:1,2.
         LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + parameter.ParametersToString() + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction starts right after opening. The id lookup and all
                            // the updates run inside it, on the same helper that the manager uses.
                            businessDbHelper.BeginTransaction();
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // This GetProperties overload takes a column name and a value array,
                            // and resolves that condition to the ids to update.
                            string[] ids = peopleManager.GetProperties(name, values,peopleEntity.FieldId);
                            // 获取实体JSON作为操作日志内容
                            foreach (string id in ids)
                            {
                                // A single key/value pair is passed to both GetUpdateLog and
                                // SetProperty here, where overloads 01 to 03 pass a list.
                                string updateLog = peopleManager.GetUpdateLog(id, parameter);
                                // Each id's count is added to the total, so the result is the sum
                                // over all the ids that were found.
                                returnValue += peopleManager.SetProperty(id, parameter);
                                // These log entries go through the user-center helper, which is a
                                // separate connection from the transaction. A later rollback does
                                // not remove entries already added for earlier ids.
                                BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit comes only after every id has been updated. One failing
                            // update sends control to the catch, which rolls back all of them.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex1)
                        {
                            // The rollback comes before logging the exception, so the business
                            // transaction is ended before the user-center write.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
    }

    /// <summary>
    /// 根据条件值设置列值04（事务性一次关联操作）
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="name">条件列名</param>
    /// <param name="values">条件值列表</param>
    /// <param name="parameters">更新值参数</param>
    /// <returns>大于0成功，其他失败</returns>
    public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, List<KeyValuePair<string, object>> parameters)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
         // Logged the same way as overload 04, except that the update side is a list of pairs.
         LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + parameters.ParametersToString() + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction covers the optional id lookup as well as every
                            // update in the loop.
                            businessDbHelper.BeginTransaction();
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // The array stays null until one of the two branches below fills it.
                            string[] ids = null;
                            // ToLower makes the check case-insensitive against the literal "id",
                            // so "Id" and "ID" also skip the lookup, while a null name throws here
                            // and is rolled back by the catch. For any other column, the ids are
                            // looked up as in overload 04. Otherwise the values are taken as ids
                            // directly: {42, "7a"} becomes {"42", "7a"}, and a null element stays
                            // null.
                            if (name.ToLower() != "id")
                                ids = peopleManager.GetProperties(name, values,peopleEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // 获取实体JSON作为操作日志内容
                            foreach (string id in ids)
                            {
                                // Each id, whether looked up or taken directly, gets its change
                                // description before its update.
                                string updateLog = peopleManager.GetUpdateLog(id, parameters);
                                // The counts from all ids are summed into the return value.
                                returnValue += peopleManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Reached only when every id in the array was updated without an
                            // exception.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex1)
                        {
                            // Undoes every update made in this call before the failure is logged
                            // and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
    }

    /// <summary>
    /// 批量更新数据（事务性批量操作）
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="ids">需要更新的数组</param>
    /// <param name="updateField">更新的列名</param>
    /// <param name="updateValues">更新的列值</param>
    /// <returns>大于0成功，其他失败</returns>
    public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField,  string[] updateValues)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log before their lengths are compared, so a null ids
            // or updateValues fails here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" +string.Join(",",ids)+ "），对应更新（列" + updateField + "的值 " +string.Join(",",updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This method adds a start entry up front and then one entry per id inside the
                    // loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // Pairs are matched by position, so the two arrays must have the same
                            // length. A mismatch throws before the transaction begins and before
                            // any row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exp = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exp);
                                throw exp;
                            }
                            // The transaction starts after validation and covers every
                            // GetUpdateLog and SetProperty pair in the loop.
                            businessDbHelper.BeginTransaction();
                            // index moves through updateValues in step with the foreach over ids.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // For ids {"a","b"} and updateValues {"x","y"}, row a gets
                                // updateField = "x" and row b gets "y". The change text for each
                                // row is computed before that row's update.
                                string updateLog = peopleManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Each id's count is added to the total, so two successful
                                // single-row updates return 2.
                                returnValue += peopleManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Each entry names the id and its change description. The start
                                // entry above carries no details.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" +id+ ")："+ updateLog);
                                index++;
                            }
                            // Commits all positional updates together, once the last id has been
                            // written.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception businessEx)
                        {
                            // Any exception in the loop rolls back every update from this call
                            // before it is logged and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, businessEx);
                            throw businessEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception userEx)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, userEx);
                    throw userEx;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime); ;
            return returnValue;
    }

    /// <summary>
    /// 批量更新数据（批量操作通过编号）
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="codes">需要更新的编号</param>
    /// <param name="updateField">更新的列名</param>
    /// <param name="updateValues">更新的列值</param>
    /// <returns>大于0成功，其他失败</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log line, so null arrays throw here, before the
            // connections open.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // No length check comes before the loop. Extra entries in updateValues
                            // are ignored, and more codes than values makes updateValues[index]
                            // throw IndexOutOfRangeException, which the catch turns into a
                            // rollback.
                            businessDbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Updates by the condition Code = code through the manager's
                                // condition-based SetProperty, without resolving ids first and
                                // without calling GetUpdateLog.
                                returnValue += peopleManager.SetProperty(new KeyValuePair<string, object>(peopleEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Because no change description is built, the log records only the
                                // code, the field name and the new value.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField+ "）：" +updateValues[index]);
                                index++;
                            }
                            // All the code-based updates commit together after the loop finishes.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception businessEx)
                        {
                            // A failure for any code undoes the updates made for the codes before
                            // it.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, businessEx);
                            throw businessEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception userEx)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, userEx);
                    throw userEx;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime); ;
            return returnValue;
        }

    /// <summary>
    /// 根据条件值取列值数组01
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="fieldName">条件列名</param>
    /// <param name="values">条件值</param>
    /// <param name="targetField">取值的列名</param>
    /// <returns>目标列数组</returns>
    public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            // Logged in the form fieldName in (v1,v2), followed by the column to read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName+" in ("+ string.Join(",",values)  + ")，获取列数组：" + targetField);
            string[] properties;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                     // The operation log entry precedes the lookup, as in the other read methods.
                     BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // Returns the manager's array of targetField values for the
                            // fieldName/values condition, unchanged.
                            properties =  peopleManager.GetProperties (fieldName,values, targetField);   
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return properties;
    }

    /// <summary>
    /// 根据条件取列值数组
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="whereParameters">条件参数列表</param>
    /// <param name="targetField">返回列</param>
    /// <returns>列值数组</returns>
    public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            // The condition list is rendered through ParametersToString for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + whereParameters.ParametersToString() + "，获取列值数组：" + targetField);
            string[] properties;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                     BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // Same as GetProperties01, but the condition is a key/value list
                            // instead of one column with several values.
                            properties =  peopleManager.GetProperties(whereParameters, targetField);   
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return properties;
    }

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
            /// <param name="entity">实体对象</param>
            /// <param name="statusCode">错误</param>
    /// <param name="statusMessage">返回状态标志</param>
    /// <returns>新的实体主键</returns>
        public string Add(BaseUserInfo userInfo, peopleEntity entity,  out string statusCode, out string statusMessage)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // The id stays empty until AddEntity returns. An exception leaves the method before it
            // is returned.
            string id = string.Empty;
            // statusCode is preset, but statusMessage is assigned only after a successful insert.
            // The compiler allows this because every path that skips the assignment ends in a
            // throw.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                     using (IDbHelper businessDbHelper=DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // AddEntity returns the new record's key as a string, which is what
                            // this method returns.
                            id = peopleManager.AddEntity(entity);
                            // The OKAdd member of DotNet.Utilities.StatusCode is turned into its
                            // name string, and the manager maps that string to a message.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            statusMessage = peopleManager.GetStateMessage(statusCode);
                            // The operation log carries the new id and is added only after the
                            // insert succeeded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
            }
            catch (Exception ex2)
            {
            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex2);
                    throw ex2;
            }
            finally
          {
                userCenterDbHelper.Close();
         }
        }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
    }

    /// <summary>
    /// 更新实体
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="entity">peopleEntity对象实体</param>
    /// <param name="statusCode">错误</param>
    /// <param name="statusMessage">返回状态标志</param>
    /// <returns>大于0成功</returns>
        public int Update(BaseUserInfo userInfo, peopleEntity entity,  out string statusCode, out string statusMessage)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			int returnValue = 0;
			statusCode = string.Empty;
			// Holds the change description so it can be put into the log after the update.
			string updateInfo = string.Empty;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using( IDbHelper businessDbHelper=DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
							// Called before UpdateEntity, so the change description is built from
							// the stored values as they were before the write.
							updateInfo = peopleManager.GetUpdateLog(entity);
							// The manager's result count is returned as is. The status code below
							// is set whenever no exception occurs, whatever that count is.
							returnValue = peopleManager.UpdateEntity(entity);
							statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
							statusMessage = peopleManager.GetStateMessage(statusCode);
							// The log string joins entity.Id and the change description from
							// GetUpdateLog, and it is added only after a successful update.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateInfo);
						}
						catch (Exception ex1)
						{
							BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
							throw ex1;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
			}
            catch (Exception ex2)
            {
            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex2);
                    throw ex2;
            }
            finally
          {
                userCenterDbHelper.Close();
         }
        }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
    }

    /// <summary>
    /// 置删除状态01
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="id">某条记录的id</param>
    /// <returns>大于0成功，其他失败</returns>
    public int SetDeleted(BaseUserInfo userInfo, string id)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The operation log entry comes before the delete, so it is issued even when
                    // SetDeleted later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // Calls the manager with false as the second argument, as SetDeleted03
                            // and the batch methods also do. The returned count is passed back
                            // unchanged.
                            returnValue = peopleManager.SetDeleted(id, false);
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
    }

    /// <summary>
    /// 置删除状态02
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="parameter">参数</param>
    /// <returns>大于0成功，其他失败</returns>
    public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            // As in GetProperty02, a null parameter.Value throws on ToString here, before the
            // connections open.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The condition is logged before the delete runs, and it is built with the
                    // same ToString call as the text log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // This manager overload takes only the condition, with no second
                            // argument.
                            returnValue = peopleManager.SetDeleted(parameter);
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
    }

    /// <summary>
    /// 置删除状态03
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="parameters">参数</param>
    /// <returns>大于0成功，其他失败</returns>
    public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + parameters.ParametersToString());
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The parameter list is logged up front, before the business connection is
                    // opened.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + parameters.ParametersToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // The whole condition list goes to the manager in one call, with the
                            // same false argument as SetDeleted01.
                            returnValue = peopleManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex1)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
    }

    /// <summary>
    /// 按编号置删除状态
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="code">参数</param>
    /// <returns>大于0成功，其他失败</returns>
    public int SetDeletedByCode(BaseUserInfo userInfo, string code)
    {
        int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
        LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
        int returnValue = 0;
        using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
        {
            try
            {
                userCenterDbHelper.Open(UserCenterDbConnection);
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                {
                    try
                    {
                        businessDbHelper.Open(BusinessDbConnection);
                        peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                        // Builds the condition Code = code and reuses the single-condition
                        // SetDeleted.
                        returnValue = peopleManager.SetDeleted(new KeyValuePair<string, object>(peopleEntity.FieldCode, code));
                        // Unlike SetDeleted01 to 03, this method adds its log entry after the
                        // delete, so a failed delete leaves only the exception log.
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code );
                    }
                    catch (Exception ex1)
                    {
                        BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                        throw ex1;
                    }
                    finally
                    {
                        businessDbHelper.Close();
                    }
                }
            }
            catch (Exception ex2)
            {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                throw ex2;
            }
            finally
            {
                userCenterDbHelper.Close();
            }
        }
        BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
        return returnValue;
    }

    /// <summary>
    /// 批量新增数据（事务）
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="entities">peopleEntity对象实体</param>
    /// <param name="statusCode">错误</param>
    /// <param name="statusMessage">返回状态标志</param>
    /// <returns>大于0成功</returns>
        public string BatchAdd(BaseUserInfo userInfo,  peopleEntity[] entities, out string statusCode, out string statusMessage)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // The id is overwritten on each iteration, so only the last inserted id is returned.
            // Three entities return the third one's id, and an empty array returns string.Empty
            // with status OKAdd.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                     using (IDbHelper businessDbHelper=DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is created, so every
                            // AddEntity in the loop runs inside it.
                            businessDbHelper.BeginTransaction();
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);

                            foreach (peopleEntity entity in entities)
                            {
                                id = peopleManager.AddEntity(entity);
                                // One log entry is made per inserted entity, on the user-center
                                // connection, which is outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            // The status values are set before the commit. If CommitTransaction
                            // throws, the caller never sees them because the exception propagates.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            statusMessage = peopleManager.GetStateMessage(statusCode);
                            // All the inserts become permanent together here. A failure on any
                            // entity rolls back the ones before it.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex1)
                        {
                            // Rolls back every insert from this call before logging and
                            // rethrowing.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
            }
            catch (Exception ex2)
            {
            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex2);
                    throw ex2;
            }
            finally
          {
                userCenterDbHelper.Close();
         }
        }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
             return id;
    }

    /// <summary>
    /// 批量更新数据（事务）
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="entities">peopleEntity对象实体数组</param>
    /// <param name="statusCode">错误</param>
    /// <param name="statusMessage">返回状态标志</param>
    /// <returns>大于0成功</returns>
        public int BatchUpdate(BaseUserInfo userInfo, peopleEntity[] entities,  out string statusCode, out string statusMessage)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using( IDbHelper businessDbHelper=DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            foreach (peopleEntity entity in entities)
                            {
                                // The change description is computed before each entity's update,
                                // as in the single Update method.
                                string updateInfo = peopleManager.GetUpdateLog(entity);
                                // The counts are summed: three entities whose updates each return
                                // 1 give 3.
                                returnValue += peopleManager.UpdateEntity(entity);
                                // entity.Id is joined into the log text with string concatenation,
                                // next to that entity's change description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id："  +entity.Id + "，" + updateInfo);
                            }
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = peopleManager.GetStateMessage(statusCode);
                            // All the entity updates commit together after the loop, and the
                            // status values were set just before.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex1)
                        {
                         // One failing entity rolls back the updates of all entities in this call.
                         businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
            }
            catch (Exception ex2)
            {
            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex2);
                    throw ex2;
            }
            finally
          {
                userCenterDbHelper.Close();
         }
        }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
    }

    /// <summary>
    /// 批量置删除状态（事务）
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="ids">需要批量操作的主键数组</param>
    /// <returns>大于0成功</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
    {
            int debugStartTime=BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："+ string.Join(",",ids));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The id list is logged before the transaction, so the entry is issued even if
                    // the delete is later rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDbHelper=DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                            // The transaction wraps a single manager call that receives the whole
                            // id array at once.
                            businessDbHelper.BeginTransaction();
                             // The manager's result is returned directly; it is not summed here as
                             // in the per-item loops.
                             returnValue = peopleManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex1)
                        {
                         // Undoes the batch delete before the exception is logged and rethrown.
                         businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                            throw ex1;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
            }
            catch (Exception ex2)
            {
            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex2);
                    throw ex2;
            }
            finally
          {
                userCenterDbHelper.Close();
         }
        }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
    }

    /// <summary>
    /// 批量置删除状态（事务）
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="codes">需要批量操作的编号数组</param>
    /// <returns>大于0成功</returns>
    public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
    {
        int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
        LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
        int returnValue = 0;
        // Declared outside the using blocks so the log line after the commit can join the resolved
        // ids.
        string[] ids = null;
        using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType,null))
        {
            try
            {
                userCenterDbHelper.Open(UserCenterDbConnection);
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,null))
                {
                    try
                    {
                        businessDbHelper.Open(BusinessDbConnection);
                        peopleManager peopleManager = new peopleManager(businessDbHelper, userInfo);
                        // Codes are resolved to ids before BeginTransaction, so this lookup runs
                        // outside the transaction. The result is passed on to SetDeleted
                        // unchanged.
                        ids = peopleManager.GetProperties(peopleEntity.FieldCode, codes, peopleEntity.FieldId);
                        // The transaction covers only the delete step that follows.
                        businessDbHelper.BeginTransaction();
                        returnValue = peopleManager.SetDeleted(ids, false);
                        businessDbHelper.CommitTransaction();
                        // The log entry is added after the commit and lists the resolved ids, not
                        // the codes the caller sent.
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    }
                    catch (Exception ex1)
                    {
                        // If the lookup itself failed, this runs before any transaction was begun
                        // in this call. If the delete failed, it undoes that delete.
                        businessDbHelper.RollbackTransaction();
                        BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                        throw ex1;
                    }
                    finally
                    {
                        businessDbHelper.Close();
                    }
                }
            }
            catch (Exception ex2)
            {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                throw ex2;
            }
            finally
            {
                userCenterDbHelper.Close();
            }
        }
        BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
        // Returns the count from the single SetDeleted call over all the resolved ids.
        return returnValue;
    }
        #endregion
    }
}
