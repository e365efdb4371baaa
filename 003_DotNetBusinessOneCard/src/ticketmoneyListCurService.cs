/*
 * Exposes read-only queries on the ticketmoneyListCur table as a service class that can be hosted
 * with WCF, which includes exception details in its faults, or used by reference across
 * application-domain boundaries. Every method here follows the same path: start a debug timer,
 * write a text log line, open a user-center connection and record an access entry there, then open
 * a business-database connection and hand the query to ticketmoneyListCurManager or DbLogic. Both
 * connections are opened and closed within one call, the business connection nested inside the
 * user-center one, so calls share nothing but the connection strings read when the instance is
 * built. Failures are logged through the user-center connection and rethrown to the caller.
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
    /// ticketmoneyListCur 服务类
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class ticketmoneyListCurService : MarshalByRefObject, IticketmoneyListCurService, IticketmoneyListCurServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "ticketmoneyListCur";
        /// <summary>
        /// Read from BaseSystemInfo once, when the instance is built. Every method opens its
        /// user-center connection with this string, and that connection receives the access and
        /// exception log entries.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the database that holds the ticketmoneyListCur rows. Each method
        /// opens and closes its own connection with it, so no connection stays open between calls.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;


        #region 得到数据表 GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 得到数据表
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列值列表</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes back just before the return.
            // When an exception escapes, EndDebug is not reached for that call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试

            // The condition is logged as fieldName in (v1,v2,...). For fieldName "Code" and values
            // {"A","B"} it reads Code in (A,B). A null values array makes string.Join throw here,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // The empty table is replaced by the manager's result on success. A failure rethrows
            // instead of returning it.
            DataTable dt = new DataTable(ticketmoneyListCurEntity.TableName);

            //title:连接用户中心
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // This outer try covers the user-center work. Its catch also receives whatever the
                // inner catch rethrows, and its finally closes the user-center connection after
                // the business connection has already been closed.
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // The access entry is written before the business database is touched, so a
                    // record of the call exists even when the query later fails.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business connection is nested inside the user-center block. This keeps
                    // dbHelperUC open while query errors are logged through it.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //begin(取数据表开始)
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // Returns rows whose fieldName value is one of values, ordered by the
                            // entity's sort-code column. This overload accepts no other sort.
                            dt = manager.GetDataTable(fieldName, values, ticketmoneyListCurEntity.FieldSortCode);
                            // The name is set again after the manager returns, so the table
                            // carries the entity's table name whatever the manager called it.
                            dt.TableName = ticketmoneyListCurEntity.TableName;
                            //end(取数据表结束)
                        }
                        catch (Exception ex)
                        {
                            // Logged through the still-open user-center connection, then passed on
                            // to the outer catch.
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            //在代码块结束前获取的数据库连接都要关闭
                            dbHelper.Close();
                        }
                    }


                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    //在代码块结束前获取的数据库连接都要关闭
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 得到数据表 GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 得到数据表
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same connection sequence as the overload above. selectField, whereSql and sort reach
            // the manager as given, except for the sort default below.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column, so sort "" and sort null
            // give the same ordering.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ticketmoneyListCurEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(ticketmoneyListCurEntity.TableName);
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // The access entry is recorded before the business query, as in the first
                    // overload.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // selectField and whereSql are forwarded unchanged, including when
                            // they are null. How they shape the query is left to the manager.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = ticketmoneyListCurEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 得到数据表 GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 得到数据表
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="selectField">返回列</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same sequence as the whereSql overload, but the filter is a list of column/value
            // pairs. The text log renders the pairs with ConvertUtil.ParametersToString.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The same sort default applies: null or empty becomes the sort-code column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ticketmoneyListCurEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(ticketmoneyListCurEntity.TableName);
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The manager takes selectField first, then parameters, then sort,
                            // which is a different order from this method's own signature.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = ticketmoneyListCurEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取分页数据表 GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页号</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="group">跟随语句</param>
        /// <returns>指定页数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paged read. Unlike the other overloads, it applies no sort default and uses no
            // manager; the query goes straight to DbLogic.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            // The log records the page index but not the page size.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(ticketmoneyListCurEntity.TableName);
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // DbLogic receives the table name and the id column as the key. It
                            // returns the rows of the requested page and, through recordCount, the
                            // total number of matching rows. pageIndex and pageSize are forwarded
                            // without checks, so their base and valid range are whatever DbLogic
                            // accepts.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, ticketmoneyListCurEntity.TableName, ticketmoneyListCurEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // As in the other readers, the returned table is renamed to the
                            // entity's table name.
                            dt.TableName = ticketmoneyListCurEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

    }//类定义结束
}//namespace结束
