/*
 * Serves the card resource count records through a service class, and each service method follows
 * the same path. It gets a helper for the user-center database and a helper for the business
 * database, passes the work to a tCardResCountManager (or to DbLogic for paging) built on the open
 * business helper, and returns that result. The user-center helper carries the business log and
 * exception log entries, so it is opened first and closed last, wrapping the whole business block.
 * Every method starts a debug timer at entry and calls EndDebug only when it finishes without an
 * exception. The SetProperty overloads keyed by a column name and a value array, the two SetBatch
 * methods and all Batch methods open a business transaction, commit it after their work and roll
 * it back in their catch; the other writes run without one.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.ServiceModel;
using System.Collections.Generic;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardResCountService
    /// 卡资源统计
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tCardResCountService : MarshalByRefObject, ItCardResCountService, ItCardResCountServiceAuto
    {
        //服务名称
        private string serviceName = "tCardResCount";
        //用户中心数据库连接串
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        //业务数据库连接串
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// The constructor does no work. The two connection strings are field initializers, so each
        /// instance copies BaseSystemInfo's strings when it is built. The database types, in
        /// contrast, are read from BaseSystemInfo on every call when a helper is requested from
        /// DbHelperFactory. A change to a connection string therefore reaches only instances
        /// created afterwards, while a change to a database type applies to the next call on any
        /// instance.
        /// </summary>
        public tCardResCountService()
        {
        }

        #region 获取数据表/查询符合条件的数据表

        /// <summary>
        /// 查询符合条件的数据表
        /// </summary>
        /// <param name="userInfo">用户基本信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">集</param>
        /// <returns>符合条件的数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            //定义输出
            DataTable dtReturn = new DataTable(tCardResCountEntity.TableName);
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try covers the whole user-center side: opening that connection,
                // writing the business log entry and the nested business block. The log entry is
                // added before the business connection is opened, so a read is recorded even when
                // the query that follows fails. The debug line above calls String.Join on values,
                // so a null array throws ArgumentNullException before any connection is opened.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        // The manager receives the open business helper and the calling user. It
                        // is asked for the rows filtered on fieldName against values, which the
                        // debug text renders as "fieldName in (values)", ordered by the entity's
                        // sort-code column. This overload takes no sort argument from the caller,
                        // so the ordering is fixed.
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            //获取数据表
                            dtReturn = objManager.GetDataTable(fieldName, values, tCardResCountEntity.FieldSortCode);
                            //调整返回表名，不然客户端收到的表名是：Table
                            dtReturn.TableName = tCardResCountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A failure here is written to the exception log through
                            // userCenterDbHelper. That helper is still open at this point because
                            // its finally has not run yet. The exception then propagates to the
                            // caller.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed in finally, whether the query
                            // returned or threw. The enclosing using block then disposes the
                            // helper, so a connection does not outlive the call.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Besides failures from opening the user-center connection or adding the
                    // business log entry, exceptions rethrown by the inner catch also arrive here
                    // before they leave the method.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center helper closes only after the whole business block has
                    // finished. Both the business log and the exception log above depend on it
                    // remaining open until then.
                    userCenterDbHelper.Close();
                }
            }
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // This line is reached only when no exception escaped, so EndDebug records timing only
            // for calls that return. On this path dtReturn is always the manager's table, already
            // given the entity's table name.
            return dtReturn;
        }

        /// <summary>
        /// 查询符合条件的数据表
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="sort">排序字段，默认排序控制就用为tCardResCount表的字段FieldSortCode</param>
        /// <returns>符合条件的数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column, so callers may
            // leave the ordering out. For example, sort "" becomes
            // tCardResCountEntity.FieldSortCode, while any non-empty string is passed on
            // unchanged. The debug line above is written before this default is applied, so it
            // shows an empty sort whenever the default ends up being used.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tCardResCountEntity.FieldSortCode;
            }

            //定义输出
            DataTable dtReturn = new DataTable(tCardResCountEntity.TableName);
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // selectField and whereSql are passed to the manager exactly as received, as raw
                // text. Any filtering therefore comes entirely from the caller's string, and sort
                // is the only argument this method normalizes.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    //取数据
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        // The manager takes its arguments in the order column list, filter text,
                        // then the already defaulted sort. This matches this overload's own
                        // parameter order apart from userInfo.
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            //获取数据表
                            dtReturn = objManager.GetDataTable(selectField, whereSql, sort);
                            //调整返回表名，不然客户端收到的表名是：Table
                            dtReturn.TableName = tCardResCountEntity.TableName;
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }

        /// <summary>
        /// 查询符合条件的数据表
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameters">传入参数</param>
        /// <param name="selectField">查询列</param>
        /// <param name="sort">排序字段，默认排序控制就用为tCardResCount表的字段FieldSortCode</param>
        /// <returns>符合条件的数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // This overload applies the same sort fallback as the whereSql overload. Here the
            // filter arrives as key/value pairs instead of SQL text. The debug line formats the
            // pairs through ConvertUtil.ParametersToString and shows sort as it was before this
            // default.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tCardResCountEntity.FieldSortCode;
            }

            //定义输出
            DataTable dtReturn = new DataTable(tCardResCountEntity.TableName);
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        // The manager call takes selectField first and parameters second, which is
                        // the reverse of this method's own order. Anyone adding arguments should
                        // keep that mapping in mind.
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            //获取数据表
                            dtReturn = objManager.GetDataTable(selectField, parameters, sort);
                            //调整返回表名，不然客户端收到的表名是：Table
                            dtReturn.TableName = tCardResCountEntity.TableName;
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }

        #endregion

        #region 获取分页数据表/查询符合条件的分页数据表

        /// <summary>
        /// 取得tCardResCount的用户权限范围的分页数据表
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="recordCount">返回记录总数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">特殊的分组语句</param>
        /// <returns>tCardResCount的DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex,
                     int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            //定义输出
            DataTable dtReturn = new DataTable(tCardResCountEntity.TableName);
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // Paging bypasses the manager and calls DbLogic directly with the entity's table
                // name and its Id column. Unlike the GetDataTable overloads, sort is not defaulted
                // here: a null or empty sort reaches DbLogic exactly as the caller sent it.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        // recordCount is an out parameter, and only the DbLogic.GetDataTableByPage
                        // call assigns it. Every other path out of this method ends in a throw, so
                        // the language's definite-assignment rule is met on each path that
                        // returns. The group string is passed on verbatim together with
                        // selectField and whereSql.
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //取记录及总数
                            dtReturn = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tCardResCountEntity.TableName,
                                                       tCardResCountEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            //调整返回表名，不然客户端收到的表名是：Table
                            dtReturn.TableName = tCardResCountEntity.TableName;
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The method returns one page of rows, and recordCount carries the total that DbLogic
            // reports for the whole filter. Callers can derive the page count from it: for
            // example, 45 records with pageSize 20 give 3 pages, the last holding 5 rows.
            return dtReturn;
        }

        #endregion

        #region 获取实体

        /// <summary>
        /// 按Id获取tCardResCount的实体
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>tCardResCount实体</returns>
        public tCardResCountEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            //定义输出
            tCardResCountEntity entityReturn = null;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // entityReturn starts as null so it is definitely assigned. On success it holds
                // whatever the manager's GetEntity returns for the id, including the manager's
                // result when no row has that id.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            //取得实体
                            entityReturn = objManager.GetEntity(id);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The entity is returned as the manager built it. Unlike the table-returning methods,
            // there is no table name to adjust before sending it back.
            return entityReturn;
        }

        /// <summary>
        /// 按编号获取tCardResCount的实体
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>tCardResCount实体</returns>
        public tCardResCountEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            //定义输出
            tCardResCountEntity entityReturn = null;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // This follows the same flow as GetEntity but is keyed on the code column through
                // the manager's GetEntityByCode. If several rows share one code, which entity
                // comes back is decided inside the manager.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            //取得实体
                            entityReturn = objManager.GetEntityByCode(code);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entityReturn;
        }

        #endregion

        #region 获取Id/名称

        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            //输出
            string returnValue;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // returnValue has no initializer. The compiler accepts this because every path
                // that reaches the return assigns it at the GetProperty call, and every other path
                // throws.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The lookup reads one column from the row matched by a single
                            // equality pair. The pair's key is the code column and its value is
                            // code, and the Id column is the one returned. For code "A01", the
                            // pair becomes (FieldCode, "A01") and the result is that row's Id as a
                            // string.
                            returnValue = objManager.GetProperty(new KeyValuePair<string, object>(tCardResCountEntity.FieldCode, code), tCardResCountEntity.FieldId);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            //输出
            string returnValue;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // This is the same single-pair lookup as GetIdByCode, keyed on the
                            // code column, except that the name column is returned instead of the
                            // Id.
                            returnValue = objManager.GetProperty(new KeyValuePair<string, object>(tCardResCountEntity.FieldCode, code), tCardResCountEntity.FieldName);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据Id获取名称
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            //输出
            string returnValue;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // Here the match column is Id and the returned column is name. The
                            // parameter is capitalized as Id, but it is an ordinary string
                            // identifier wrapped in an equality pair.
                            returnValue = objManager.GetProperty(new KeyValuePair<string, object>(tCardResCountEntity.FieldId, Id), tCardResCountEntity.FieldName);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        #endregion

        #region 获取/设置属性值

        #region 获取属性值

        /// <summary>
        /// 获取一个属性值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">属性名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            //输出
            string returnValue;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The id is wrapped in an Id-equality pair, so this Id-keyed form
                            // reuses the manager's single-pair overload. targetField can be any
                            // column name the caller supplies, and it is passed on unchanged.
                            returnValue = objManager.GetProperty(new KeyValuePair<string, object>(tCardResCountEntity.FieldId, id), targetField);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取一个属性值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">属性名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> parameter, string targetField)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            //输出
            string returnValue;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // The debug line above calls parameter.Value.ToString(). A pair whose Value is
                // null therefore throws NullReferenceException before any connection is opened.
                // The KeyValuePair itself is a struct and cannot be null.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The caller's pair is passed through untouched, so this overload lets
                            // the match column be chosen freely, whereas the Id-keyed overload
                            // always matches on Id.
                            returnValue = objManager.GetProperty(parameter, targetField);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取一个属性值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">属性名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            //输出
            string returnValue;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The whole list is passed on, so the manager can match on several
                            // columns at once. ConvertUtil is used only to format the list for the
                            // debug line.
                            returnValue = objManager.GetProperty(parameters, targetField);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        #endregion

        #region 设置属性值

        /// <summary>
        /// 设置一个属性值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">传入参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            //输出
            int intReturnValue = 0;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // Unlike the read methods, this method writes no business log entry before the
                // work. The entry is added only after the update succeeds, and it carries the
                // change description, so failed updates leave no business log entry.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The change description is built before the write. Anything
                            // GetUpdateLog reads from the stored row is therefore read before
                            // SetProperty changes it. Swapping these two lines would make the
                            // description come from the already updated row.
                            string updateLog = objManager.GetUpdateLog(id, parameters);
                            // The return value is the count reported by the manager, which the doc
                            // comment describes as affected rows. This overload opens no
                            // transaction, so this single update is committed or not on its own
                            // terms.
                            intReturnValue = objManager.SetProperty(id, parameters);
                            //业务日志;
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The result is the manager's count from the single update. It stays at its initial 0
            // only if the manager reported 0, because any failure throws instead of returning.
            return intReturnValue;
        }

        /// <summary>
        /// 设置一个属性值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">传入参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter,
                               List<KeyValuePair<string, object>> parameters)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            //输出
            int intReturnValue = 0;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The where pair is first resolved to an Id, and only that one Id
                            // string is then used for both GetUpdateLog and SetProperty. The
                            // list-based overload below uses GetProperties and loops over every Id
                            // it finds.
                            string id = objManager.GetProperty(whereParameter, tCardResCountEntity.FieldId);
                            string updateLog = objManager.GetUpdateLog(id, parameters);
                            intReturnValue = objManager.SetProperty(id, parameters);
                            //业务日志;
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置一个属性值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="whereParameters">条件集合</param>
        /// <param name="parameters">传入参数集合</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters,
                               List<KeyValuePair<string, object>> parameters)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            //输出
            int intReturnValue = 0;//创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // SetProperty03 to 05 share one shape: find the target ids, then, for each id,
                // build its change description, apply the update, add the count to intReturnValue
                // and write a log entry. intReturnValue starts at 0 and is only added to, so when
                // no ids are found, the result is 0.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The Ids matching whereParameters are resolved first, and then the
                            // rows are updated one at a time with their counts summed. For
                            // example, three matching ids each reporting 1 return 3, and no
                            // matches return 0.
                            string[] ids = objManager.GetProperties(whereParameters, tCardResCountEntity.FieldId);
                            // Each pass writes its own business log entry naming the id. This
                            // overload opens no transaction, so each update in the loop is a
                            // separate call on the open business helper.
                            foreach (string id in ids)
                            {
                                string updateLog = objManager.GetUpdateLog(id, parameters);
                                intReturnValue += objManager.SetProperty(id, parameters);
                                //业务日志;
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置一个属性值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">值集合</param>
        /// <param name="parameter">传入参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, KeyValuePair<string, Object> parameter)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            //输出
            int intReturnValue = 0;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        // Everything from the Id lookup to the last update runs inside one
                        // business transaction that is committed after the loop. An exception
                        // anywhere in the loop reaches the catch below before the commit.
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //开启事务
                            businessDbHelper.BeginTransaction();
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The Ids are looked up from a column name and a value array instead
                            // of key/value pairs. The manager finds the Id of each row it matches
                            // for name against values, and every one of those rows then receives
                            // the same single-pair update.
                            string[] ids = objManager.GetProperties(name, values, tCardResCountEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Here one pair is applied per row, so the single-pair overloads
                                // of GetUpdateLog and SetProperty are used. The list-of-pairs form
                                // is SetProperty05.
                                string updateLog = objManager.GetUpdateLog(id, parameter);
                                intReturnValue += objManager.SetProperty(id, parameter);
                                //业务日志;
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            //提交事务
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every update this call made inside the
                            // transaction. The business log entries already added in the loop went
                            // through userCenterDbHelper, which is not part of the transaction
                            // begun on businessDbHelper.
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置一个属性值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">值集合</param>
        /// <param name="parameters">传入参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, List<KeyValuePair<string, object>> parameters)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            //输出
            int intReturnValue = 0;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //开启事务
                            businessDbHelper.BeginTransaction();
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // name must be non-null, because ToLower is called on it before either
                            // branch is chosen. ids starts as null and is always replaced by one
                            // of the two branches.
                            string[] ids = null;
                            // When name is "id" in any letter case, the values are already Ids, so
                            // the lookup query is skipped. Each value becomes its ToString() text,
                            // and a null value stays null. For name "ID" and values {7, "A9"}, ids
                            // becomes {"7", "A9"}. Any other name makes GetProperties find the
                            // Ids.
                            if (name.ToLower() != "id")
                                ids = objManager.GetProperties(name, values, tCardResCountEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // The loop body is the same as in SetProperty04, but it uses the
                            // list-of-pairs overloads, so several columns can change on each row.
                            // Each id in ids, including ids passed through directly, is updated
                            // and logged in turn.
                            foreach (string id in ids)
                            {
                                string updateLog = objManager.GetUpdateLog(id, parameters);
                                intReturnValue += objManager.SetProperty(id, parameters);
                                //业务日志;
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            //提交事务
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // As in SetProperty04, the rollback undoes all updates in this call's
                            // transaction before the exception is logged and rethrown. The debug
                            // timer is then left without an EndDebug call.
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 按Id批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">需要修改的记录Id</param>
        /// <param name="updateField">需要批量修改的列名</param>
        /// <param name="updateValues">要修改列的值</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            //定义输出
            int intReturnValue = 0;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // Unlike the other write methods, this one logs a start entry before any update,
                // and one entry per updated id follows inside the loop. The debug line above joins
                // both ids and updateValues, so a null array throws there first.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // ids and updateValues are parallel arrays, so the value at position i
                            // belongs to the id at position i. With ids {"a","b"} and updateValues
                            // {"1","2"}, row a gets updateField = "1" and row b gets "2". With 2
                            // ids and 3 values, the exception is raised before the transaction
                            // begins, and no update runs.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exc = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exc);
                                throw exc;
                            }
                            //开启事务
                            businessDbHelper.BeginTransaction();
                            // i moves in step with the foreach, so updateValues[i] is always the
                            // value paired with the current id. The counter is advanced only after
                            // the update and the log entry for that id.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                string updateLog = objManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each value is wrapped as a single pair (updateField, value), so
                                // exactly one column changes per row. The returned counts are
                                // summed: for example, three ids each updating one row give 3.
                                intReturnValue += objManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                //业务日志;
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            //提交事务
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 按编号批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">需要修改的记录编号</param>
        /// <param name="updateField">需要批量修改的列名</param>
        /// <param name="updateValues">要修改列的值</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            //定义输出
            int intReturnValue = 0;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        // This method makes no length check, so updateValues must hold at least as
                        // many entries as codes. A shorter array throws IndexOutOfRangeException
                        // inside the loop, and the catch then rolls the transaction back. Values
                        // beyond codes.Length are ignored.
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            //开启事务
                            businessDbHelper.BeginTransaction();
                            // i indexes updateValues in step with the codes loop, pairing codes[i]
                            // with updateValues[i] in the same way SetBatchProperties pairs ids
                            // with values.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The manager's pair-keyed SetProperty updates by code directly,
                                // without first resolving an Id. No GetUpdateLog is taken, so the
                                // log entry records only the code, the field and the new value.
                                intReturnValue += objManager.SetProperty(new KeyValuePair<string, object>(tCardResCountEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                //业务日志;
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // The index advances after the log entry, so the next code is
                                // paired with the next value. The counts from all codes are added
                                // into intReturnValue.
                                i++;
                            }
                            //提交事务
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        #endregion

        #endregion

        #region 获取属性值集合/根据条件获取属性值集合

        /// <summary>
        /// 获取一个属性值集合
        /// </summary>    
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件值集合</param>
        /// <param name="targetField">属性名</param>
        /// <returns>属性集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            //输出
            string[] returnValue;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // The read is logged before the business connection opens, as in the other read
                // methods. The debug line calls String.Join on values, so a null array throws
                // before either connection is created.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The targetField values of the rows the manager matches for fieldName
                            // against values are returned as a string array. The debug text shows
                            // this as "fieldName in (values)".
                            returnValue = objManager.GetProperties(fieldName, values, targetField);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取一个属性值集合
        /// </summary>    
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="whereParameters">条件集合</param>
        /// <param name="targetField">属性名</param>
        /// <returns>属性集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            //输出
            string[] returnValue;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The same read as the previous overload, except that the rows are
                            // selected by key/value pairs. The result is the manager's array of
                            // targetField values.
                            returnValue = objManager.GetProperties(whereParameters, targetField);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        #endregion
        #region 增、删改方法

        /// <summary>
        /// 增加一个实体
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="entity">tCardResCount实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public string Add(BaseUserInfo userInfo, tCardResCountEntity entity, out string statusCode, out string statusMessage)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            //输出
            string strReturnValue = string.Empty;
            // statusCode starts empty, but on any return its value is always OKAdd's text, because
            // failures throw instead of returning a status. statusMessage is assigned only inside
            // the try, which the compiler accepts because every other path ends in a throw.
            statusCode = string.Empty;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        // Add runs without a transaction. Its business log entry is written only
                        // after the insert and records the new Id that AddEntity returned.
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            //新增实体
                            strReturnValue = objManager.AddEntity(entity);
                            // The status is fixed as soon as AddEntity returns without throwing,
                            // and the manager then turns that code into the message returned to
                            // the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = objManager.GetStateMessage(statusCode);
                            //业务日志;
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + strReturnValue + ")");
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The method returns the key AddEntity produced for the new row. It is never empty on
            // return unless AddEntity itself returned an empty string.
            return strReturnValue;
        }


        /// <summary>
        /// 更新一个实体
        /// </summary> 
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="entity">tCardResCount实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public int Update(BaseUserInfo userInfo, tCardResCountEntity entity, out string statusCode, out string statusMessage)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            //输出
            int returnValue = 0;
            statusCode = string.Empty;
            // updateLog is declared outside the try blocks and filled before UpdateEntity runs.
            // Anything the description reads from the stored row is therefore read before the
            // write.
            string updateLog = string.Empty;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The description is taken from the incoming entity before the update
                            // is applied. The log entry below then joins it with the entity's Id.
                            updateLog = objManager.GetUpdateLog(entity);
                            returnValue = objManager.UpdateEntity(entity);
                            // On success, the status is always OKUpdate's text, whatever count
                            // UpdateEntity returned, including 0. Callers that need to know
                            // whether a row changed must check the returned count rather than the
                            // status.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = objManager.GetStateMessage(statusCode);
                            //业务日志;
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The method returns the count from UpdateEntity for the single entity passed in.
            return returnValue;
        }

        /// <summary>
        /// 设置一个实体为删除
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">表主键Id</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            //输出
            int intReturnValue = 0;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // The operation is logged before the business connection opens, so an attempt is
                // recorded even if the deletion mark then fails to be set.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The method returns the manager's count for this id. No transaction
                            // is opened for this single call.
                            intReturnValue = objManager.SetDeleted(id);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置一个实体为删除
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameter">查询条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            //输出
            int intReturnValue = 0;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // parameter.Value.ToString() is used in both the debug line and the log entry, so
                // a null Value throws at the debug line before anything is written or changed.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The pair is passed on unchanged, so the match column is the caller's
                            // choice. Every row the manager matches on it counts toward the
                            // result.
                            intReturnValue = objManager.SetDeleted(parameter);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置一个实体为删除
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameters">查询条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            //输出
            int intReturnValue = 0;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The list of pairs goes to the manager in one call. As in the other
                            // SetDeleted forms, the result is the manager's count, and no
                            // transaction is opened.
                            intReturnValue = objManager.SetDeleted(parameters);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 按编号设置一个实体为删除
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">编号</param>        
        /// <returns>影响的行数</returns>        
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            //输出
            int intReturnValue = 0;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // A code-equality pair is built so that the pair-keyed SetDeleted can
                            // be reused. The log entry is written afterwards, so only successful
                            // calls are recorded under this label.
                            intReturnValue = objManager.SetDeleted(new KeyValuePair<string, object>(tCardResCountEntity.FieldCode, code));
                            //业务日志;
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        #endregion

        #region 批量方法

        /// <summary>
        /// 批量增加实体
        /// </summary>
        /// <param name="userInfo">当前用户信息  </param>
        /// <param name="entities">tCardResCount实体[]</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public string BatchAdd(BaseUserInfo userInfo, tCardResCountEntity[] entities, out string statusCode, out string statusMessage)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            //输出
            string strReturnValue = string.Empty;
            statusCode = string.Empty;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        // All inserts share one business transaction, so either every entity in
                        // the array is committed or, on an exception, the rollback in the catch
                        // undoes the ones already added.
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //开启事务
                            businessDbHelper.BeginTransaction();
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            //批量新增实体
                            foreach (tCardResCountEntity entity in entities)
                            {
                                // strReturnValue is overwritten on each pass, so the method
                                // returns the key of the last entity added. An empty entities
                                // array skips the loop and returns string.Empty, while statusCode
                                // is still set to OKAdd's text.
                                strReturnValue = objManager.AddEntity(entity);
                                //业务日志;
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(),
                                    "Id（" + strReturnValue + "）");
                            }
                            // The status is set after the loop but before the commit. If the
                            // commit throws, the catch rolls back and rethrows, and the caller
                            // gets an exception instead of a status.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = objManager.GetStateMessage(statusCode);
                            //提交事务
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every insert made by this call. The per-entity
                            // business log entries were added through userCenterDbHelper, outside
                            // this transaction.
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
            // This line is reached only on success, so the timer started at entry is closed only
            // for batches that committed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return strReturnValue;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary> 
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="entities">tCardResCount实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public int BatchUpdate(BaseUserInfo userInfo, tCardResCountEntity[] entities, out string statusCode, out string statusMessage)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            //输出
            int returnValue = 0;
            statusCode = string.Empty;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //开启事务
                            businessDbHelper.BeginTransaction();
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            //批量更新实体
                            foreach (tCardResCountEntity entity in entities)
                            {
                                // The change description for each entity is built before its
                                // UpdateEntity call, in the same order as the single Update
                                // method.
                                string updateLog = objManager.GetUpdateLog(entity);
                                // The counts from each UpdateEntity call are summed. For example,
                                // four entities each updating one row return 4, and an empty array
                                // returns 0 with the status still OKUpdate.
                                returnValue += objManager.UpdateEntity(entity);
                                //业务日志;
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = objManager.GetStateMessage(statusCode);

                            //提交事务
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes all updates made in this batch, and the
                            // exception then propagates after being logged.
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置一个实体为删除
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="ids">tCardResCountId</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            //输出
            int intReturnValue = 0;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // The whole id list is logged before the business work starts, so the attempt is
                // recorded even when the deletion later rolls back.
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //业务日志;
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            //开启事务
                            businessDbHelper.BeginTransaction();
                            // The whole ids array is handed to the manager in one call inside the
                            // transaction. The result is the manager's count for the batch rather
                            // than a per-id sum built here.
                            intReturnValue = objManager.SetDeleted(ids);
                            //提交事务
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 批量设置一个实体为删除
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="codes">tCardResCountCode</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            //调试开始时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            //服务器端输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            //输出
            int intReturnValue = 0;
            // ids is declared outside the try blocks and starts as null. It is filled by the code
            // lookup and then reused both for the deletion and for the log entry written after the
            // commit.
            string[] ids = null;
            //创建用户中心数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开用户中心数据库连接
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //创建业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务数据库连接
                            businessDbHelper.Open(BusinessDbConnection);
                            //数据逻辑层
                            tCardResCountManager objManager = new tCardResCountManager(businessDbHelper, userInfo);
                            // The codes are turned into Ids before the transaction begins, so this
                            // lookup runs outside it. Only the deletion itself sits between
                            // BeginTransaction and CommitTransaction.
                            ids = objManager.GetProperties(tCardResCountEntity.FieldCode, codes, tCardResCountEntity.FieldId);
                            //开启事务
                            businessDbHelper.BeginTransaction();
                            // The looked-up Ids are deleted in one manager call. The log entry
                            // lists those Ids rather than the codes the caller passed in.
                            intReturnValue = objManager.SetDeleted(ids);
                            //提交事务
                            businessDbHelper.CommitTransaction();
                            //业务日志;
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes the deletion if it or the commit threw. Because
                            // the log entry comes after the commit, a failed batch leaves no
                            // business log entry.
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
            //调试结束
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The method returns the manager's count from the single SetDeleted call on the
            // resolved Ids.
            return intReturnValue;
        }

        #endregion
    }
}
