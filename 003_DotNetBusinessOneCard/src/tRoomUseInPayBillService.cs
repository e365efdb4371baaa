/*
 * Serves the room-use pay bill records of the business database as a WCF service. Every public
 * method opens its own pair of database helpers, hands the work to a tRoomUseInPayBillManager (or,
 * for paging, to DbLogic) bound to the business connection, and returns that result. The
 * user-center connection is used only for BaseLogManager audit entries and BaseExceptionManager
 * exception records, so every call needs both databases to be reachable. Each call follows the
 * same path: StartDebug, a LogUtil text line, open user-center, open business, do the work, close
 * business, close user-center, EndDebug. The service name and the two connection strings, read
 * when the instance is created, are the only state kept between calls. Because the behaviour
 * includes exception detail in faults, the exceptions rethrown here reach WCF clients with their
 * details.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tRoomUseInPayBillService
	/// 房间使用费
	/// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRoomUseInPayBillService : MarshalByRefObject, ItRoomUseInPayBillService, ItRoomUseInPayBillServiceAuto
	{
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "tRoomUseInPayBill";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值数组</param>
        /// <returns>数据集合</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns all columns of the rows whose fieldName column holds one of values, always
            // ordered by FieldSortCode, since this overload takes no sort argument. StartDebug
            // returns a start mark that EndDebug consumes at the end. EndDebug sits after the
            // using block rather than in a finally, so it runs only when the call succeeds. A
            // thrown exception skips it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log text is built before any database work. String.Join throws
            // ArgumentNullException for a null values array, and reading userInfo.RealName fails
            // for a null userInfo. Either way the call ends here, before any connection opens and
            // before BaseExceptionManager can record anything.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            // The empty named table only gives the variable a starting value. It is replaced by
            // the manager's result, and the name is set again after the query, so the returned
            // table carries the entity's table name whatever name the manager gave it.
            DataTable dataTable = new DataTable(tRoomUseInPayBillEntity.TableName);
            // The user-center helper is opened first and closed last. The business helper is
            // nested inside it, so the logging connection is still open when business failures are
            // recorded through it. Each finally calls Close, and the enclosing using then disposes
            // the helper, so both connections are released on success and on failure.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    // For reads, the audit entry is written before the business query runs. A call
                    // whose query later fails still leaves this entry in the user-center database.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // A fresh manager is created for each call and bound to this call's
                            // business helper and userInfo. No manager or connection outlives the
                            // request.
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // The field name, the value array and the fixed FieldSortCode order
                            // are passed to the manager. How the values are matched is decided
                            // there.
                            dataTable = tRoomUseInPayBillManager.GetDataTable(fieldName, values, tRoomUseInPayBillEntity.FieldSortCode);
                            dataTable.TableName = tRoomUseInPayBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side failures are recorded through the user-center helper,
                            // which is still open at this point. The rethrown exception then
                            // passes through the outer catch, which records it a second time
                            // before it leaves the method.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
                        finally
                        {
                            // The business connection is closed before control leaves its using
                            // block, and so before the user-center connection closes in the outer
                            // finally.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached by a failure to open the user-center connection, by a failure while
                    // writing the audit entry, and by exceptions rethrown from the inner catch.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    // Runs on every path, so the user-center connection is closed even when an
                    // exception is on its way out.
                    dbHelper.Close();
                }
            }
            // Only reached when no exception escaped the using block. dataTable then holds the
            // manager's result with its name set.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">指定条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据集合</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Runs the manager's free-form query. selectField chooses the columns, whereSql is a
            // condition text and sort is an order text. selectField and whereSql are passed
            // through unchanged, null included, so what a null means is left to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            #region 排序号
            // A null or empty sort falls back to FieldSortCode, so a call that gives only userInfo
            // returns the rows ordered by that field. Any non-empty sort text is passed to the
            // manager exactly as given.
            if (String.IsNullOrEmpty(sort))
            {
               sort = tRoomUseInPayBillEntity.FieldSortCode;
            }
            #endregion
            DataTable dataTable = new DataTable(tRoomUseInPayBillEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    // The numbered labels 01 to 03 tell the GetDataTable overloads apart in the
                    // audit trail, because all three share one method name.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // The sort handed over here is never empty, because of the fallback
                            // applied above.
                            dataTable = tRoomUseInPayBillManager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tRoomUseInPayBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据集合</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the text-condition overload, but the condition is a list of field/value
            // pairs. A null or empty sort again falls back to FieldSortCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString only shapes the text log line. The same list object
            // is what the manager receives below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            #region 排序号
            if (String.IsNullOrEmpty(sort))
            {
               sort = tRoomUseInPayBillEntity.FieldSortCode;
            }
            #endregion
            DataTable dataTable = new DataTable(tRoomUseInPayBillEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // The manager takes selectField before parameters, the reverse of this
                            // method's own parameter order. Keep the order when editing the call.
                            dataTable = tRoomUseInPayBillManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tRoomUseInPayBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 通过分页获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据集合</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the other reads, paging goes through the static DbLogic helper, given the
            // table name and FieldId, rather than through a manager. sort is not defaulted here,
            // so a null or empty sort reaches DbLogic as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(tRoomUseInPayBillEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // recordCount is an out parameter and is assigned only by this DbLogic
                            // call. The method still compiles because every catch rethrows, so no
                            // normal return can leave it unassigned. whereSql, selectField and
                            // group are passed through untouched.
                            dataTable = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tRoomUseInPayBillEntity.TableName, tRoomUseInPayBillEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = tRoomUseInPayBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            // Skipped when an exception escapes, so in that case the debug timing started above is
            // never closed.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主建</param>
        /// <returns>实体</returns>
        public tRoomUseInPayBillEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one record by its primary key through the manager. entity starts as null. Any
            // failure throws rather than returning, so a null result can only mean the manager
            // itself returned null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tRoomUseInPayBillEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // The result is whatever the manager builds for this id. No connection
                            // stays open once it is returned.
                            entity = tRoomUseInPayBillManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">自动编号</param>
        /// <returns>实体</returns>
        public tRoomUseInPayBillEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Like GetEntity, but the record is chosen by the code column. What happens when no
            // row, or more than one row, has that code is decided by the manager's
            // GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tRoomUseInPayBillEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // The audit entry for this lookup was already written before this
                            // line, so it exists even when this call throws.
                            entity = tRoomUseInPayBillManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 通过编号获取或取得Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Reads the FieldId column of the row whose FieldCode equals code, using a single
            // field/value pair as the condition. For code "A01" the condition is FieldCode =
            // "A01", and the text returned is that row's id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string id;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // id is assigned only inside the inner try. Definite assignment still
                            // holds at the return because both catches rethrow.
                            id = tRoomUseInPayBillManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInPayBillEntity.FieldCode, code), tRoomUseInPayBillEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 通过编号获取或取得名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // The same lookup as GetIdByCode, keyed on FieldCode, but it returns the FieldName
            // column instead of the id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // Only the target column differs from GetIdByCode. The condition pair
                            // is built the same way.
                            name = tRoomUseInPayBillManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInPayBillEntity.FieldCode, code), tRoomUseInPayBillEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 取得名称属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>Name</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
            // Keys on FieldId rather than FieldCode and returns the FieldName column. For a
            // missing row, the result is whatever the manager's GetProperty returns when nothing
            // matches.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // The parameter is used as given, so its casing in the signature has
                            // no effect on the query.
                            name = tRoomUseInPayBillManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInPayBillEntity.FieldId, Id), tRoomUseInPayBillEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
		}

        /// <summary>
        /// 取得属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>Name</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
            // The general form of GetNameById: targetField chooses which column's value comes
            // back. Passing FieldName gives the same lookup that GetNameById performs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // targetField is passed to the manager as given. This method does not
                            // check that it names a real column.
                            name = tRoomUseInPayBillManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInPayBillEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
		}

        /// <summary>
        /// 取得属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>Name</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Selects one column's value through a single arbitrary field/value condition. The
            // condition field is not limited to id or code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any database work. A pair whose Value is null
            // throws NullReferenceException here, before any connection opens and before anything
            // is recorded.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            name = tRoomUseInPayBillManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 取得属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>Name</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // All pairs in parameters together form the condition. How they are combined, and
            // which row's value comes back when several match, is decided by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // The result is a single string even when the condition is a list.
                            name = tRoomUseInPayBillManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region 修改设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
            // Updates the columns named in parameters on the one row with this id. Unlike the
            // reads, the audit entry is written only after the update has succeeded, so a failed
            // update leaves only the exception records.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // GetUpdateLog runs before SetProperty, so any value it reads from the
                            // row is the value before this update. Swapping the two lines would
                            // make it read the row after the change.
                            string log = tRoomUseInPayBillManager.GetUpdateLog(id, parameters);
                            count = tRoomUseInPayBillManager.SetProperty(id, parameters);
                            #region 日志
                            // The change description from GetUpdateLog is appended to the entry,
                            // so the audit trail records which columns this call set.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
		}

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves one id from whereParameter, then updates that row as SetProperty01 does.
            // GetProperty returns a single string, so only that one row is updated even when more
            // rows match the condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // If no row matches, id is whatever GetProperty returns for no match.
                            // That value is still passed to GetUpdateLog and SetProperty below.
                            string id = tRoomUseInPayBillManager.GetProperty(whereParameter, tRoomUseInPayBillEntity.FieldId);
                            string log = tRoomUseInPayBillManager.GetUpdateLog(id, parameters);
                            // count comes from this single update only.
                            count = tRoomUseInPayBillManager.SetProperty(id, parameters);
                            #region 日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves every id matching whereParameters and updates each row in turn with the
            // same parameters, adding up the per-row results. For example, three matching ids that
            // each report one row give a result of 3.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // Unlike SetProperty04 and SetProperty05, this method begins no
                            // transaction. Nothing here rolls back rows that were updated before a
                            // later failure. An empty ids array skips the loop, and the method
                            // returns 0.
                            string[] ids = tRoomUseInPayBillManager.GetProperties(whereParameters, tRoomUseInPayBillEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = tRoomUseInPayBillManager.GetUpdateLog(id, parameters);
                                // The change log for each row is taken just before that row's
                                // update, for the same reason as in SetProperty01.
                                count += tRoomUseInPayBillManager.SetProperty(id, parameters);
                                #region 日志
                                // One audit entry is written per id, each right after its own
                                // update. If a later row fails, the entries for the earlier rows
                                // remain.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                #endregion
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">名称</param>
        /// <param name="values">名称数组</param>
        /// <param name="parameter">对应该名称的参数，不含该名称</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one field/value pair on every row whose name column holds one of values. The
            // lookup and all the updates run inside a single business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values is an object array, so String.Join uses each element's ToString. A null array
            // throws here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameter) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            #region 事务开始
                            // The transaction begins before the manager is created and before the
                            // ids are looked up, so the lookup and every update below run on the
                            // same transaction.
                            dbHelperBusiness.BeginTransaction();
                            #endregion
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // name is matched against values. Unlike SetProperty05, there is no
                            // shortcut for name "id", so the ids are always read from the table.
                            string[] ids = tRoomUseInPayBillManager.GetProperties(name, values, tRoomUseInPayBillEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = tRoomUseInPayBillManager.GetUpdateLog(id, parameter);
                                // Each id gets the same single pair. count grows by each call's
                                // result.
                                count += tRoomUseInPayBillManager.SetProperty(id, parameter);
                                #region 日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                #endregion
                            }
                            #region 事务提交
                            // The commit runs only after every id has been updated. count then
                            // holds the sum of the per-row results.
                            dbHelperBusiness.CommitTransaction();
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes this call's updates on the business connection.
                            // The audit entries already written went through the user-center
                            // helper, which is not part of this transaction.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">名称</param>
        /// <param name="values">名称数组</param>
        /// <param name="parameters">对应该名称的参数，不含该名称</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04, but it applies a list of pairs to each row and treats name "id"
            // as a direct list of ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            #region 事务开始
                            dbHelperBusiness.BeginTransaction();
                            #endregion
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            string[] ids = null;
                            // name is lowered before the comparison, so "Id", "ID" and "id" all
                            // take the shortcut. A null name throws NullReferenceException inside
                            // the try, so the transaction is rolled back and the exception
                            // rethrown.
                            if (name.ToLower() != "id")
                            {
                                ids = tRoomUseInPayBillManager.GetProperties(name, values, tRoomUseInPayBillEntity.FieldId);
                            }
                            else
                            {
                                // With the shortcut, values are used as ids directly, without
                                // checking that the rows exist. For example, values {5, "A7",
                                // null} become ids {"5", "A7", null}, and each one, the null
                                // included, goes to GetUpdateLog and SetProperty.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // On the shortcut path, an empty values array skips the loop. The
                            // empty transaction is committed and the method returns 0.
                            foreach (string id in ids)
                            {
                                string log = tRoomUseInPayBillManager.GetUpdateLog(id, parameters);
                                count += tRoomUseInPayBillManager.SetProperty(id, parameters);
                                #region 日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                #endregion
                            }
                            #region 事务提交
                            dbHelperBusiness.CommitTransaction();
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            #region  事务回滚
                            // Undoes every update this call made on the business connection before
                            // the exception is recorded and rethrown.
                            dbHelperBusiness.RollbackTransaction();
                            #endregion
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">批量Id</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列的批量值</param>
        /// <returns>影响行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
            // Pairs ids and updateValues by position: the value at index j goes to the row whose
            // id is at index j. For example, ids {"a","b"} with values {"1","2"} set updateField
            // to "1" on row a and to "2" on row b.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log before any database work, so a null ids or
            // updateValues array throws before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    // This entry marks the start of the batch before any update. One more entry
                    // follows for each updated id.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // The length check runs before BeginTransaction, so a mismatch such as
                            // three ids and two values throws before any row is touched. The
                            // exception is recorded here, then again by each catch it passes
                            // through.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // From here on, an exception in the loop rolls back every update this
                            // call made.
                            dbHelperBusiness.BeginTransaction();
                            // j is the shared position into updateValues. It advances once per id,
                            // so the two arrays stay aligned.
                            int j = 0;
                            foreach (string id in ids)
                            {
                                // GetUpdateLog and SetProperty get pairs with the same field and
                                // value, so the logged change describes exactly the value about to
                                // be written.
                                string log = tRoomUseInPayBillManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                count += tRoomUseInPayBillManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                #region 日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                #endregion
                                j++;
                            }
                            // Committed only after every position has been written. count is the
                            // sum of the per-id results.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
		}

        /// <summary>
        /// 设置批量属性，通过编号
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">批量编号</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列的批量值</param>
        /// <returns>影响行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
            // Uses the same positional pairing as SetBatchProperties, but each row is addressed by
            // its code through the manager's SetProperty overload that takes a condition pair. No
            // ids are looked up here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // There is no length check. If updateValues has fewer entries than
                            // codes, updateValues[j] throws IndexOutOfRangeException inside the
                            // transaction and every update so far is rolled back. Values beyond
                            // the number of codes are ignored.
                            dbHelperBusiness.BeginTransaction();
                            int j = 0;
                            foreach (string code in codes)
                            {
                                // count adds whatever this call returns for each code, so the
                                // total depends on how many rows each code condition reaches.
                                count += tRoomUseInPayBillManager.SetProperty(new KeyValuePair<string, object>(tRoomUseInPayBillEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[j]));
                                #region 日志
                                // No GetUpdateLog is built here. The entry records only the code,
                                // the field and the new value, not the previous value.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[j]);
                                #endregion
                                j++;
                            }
                            // Reached only when every code has been processed without an
                            // exception.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
		}

        #endregion

        #region 获取属性
        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段</param>
        /// <param name="values">数组</param>
        /// <param name="targetField">目标列</param>
        /// <returns>数据集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of the rows whose fieldName column holds one of
            // values. The array comes straight from the manager, so its order and its handling of
            // duplicates are the manager's.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            string[] propertyArray;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // propertyArray is assigned only here. The return below compiles
                            // because both catches rethrow.
                            propertyArray = tRoomUseInPayBillManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyArray;
        }

        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>数据集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // The same as the array form, but the condition is a list of field/value pairs. How
            // they combine is left to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] propertyArray;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            propertyArray = tRoomUseInPayBillManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyArray;
        }
        #endregion

        #region 增删改方法
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作返回值</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>Id</returns>
		public string Add(BaseUserInfo userInfo, tRoomUseInPayBillEntity entity, out string statusCode, out string statusMessage)
		{
            // Inserts one entity and returns the id that AddEntity gives back. statusCode and
            // statusMessage are filled in only on success. A failure throws instead of returning a
            // status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            string id = string.Empty;
            // statusCode has a value from the start. statusMessage is assigned only after
            // AddEntity, which compiles because every failure path rethrows.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            id = tRoomUseInPayBillManager.AddEntity(entity);
                            // The enum value is turned into its name text, which is then passed to
                            // GetStateMessage to fetch the message.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tRoomUseInPayBillManager.GetStateMessage(statusCode);
                            #region 日志
                            // Written after the insert, so the entry can carry the new id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作返回值</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tRoomUseInPayBillEntity entity, out string statusCode, out string statusMessage)
        {
            // Writes the whole entity back through UpdateEntity and returns that call's result as
            // the count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int count = 0;
            statusCode = string.Empty;
            string ConfirmChangeLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // Built before UpdateEntity, so it is computed against the row before
                            // it is overwritten.
                            ConfirmChangeLog = tRoomUseInPayBillManager.GetUpdateLog(entity);
                            count = tRoomUseInPayBillManager.UpdateEntity(entity);
                            // Set only after UpdateEntity returns, so a failed update never
                            // reports OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomUseInPayBillManager.GetStateMessage(statusCode);
                            #region 日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + ConfirmChangeLog);
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

	    /// <summary>
	    /// 设置删除
	    /// </summary>
	    /// <param name="userInfo">用户信息</param>
	    /// <param name="id">Id</param>
	    /// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
            // Marks one row deleted through the manager, passing false as the second argument.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    // Written before the business change, so the entry exists even when the change
                    // then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // The returned count is the manager's result.
                            count = tRoomUseInPayBillManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
		}

        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
            // The text log and the audit entry both call parameter.Value.ToString(). A pair whose
            // Value is null throws at the text log, before any connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // This manager overload takes only the condition, with no second
                            // argument, unlike the id and list forms.
                            count = tRoomUseInPayBillManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
            // Marks deleted the rows matching all pairs in parameters. The audit entry is written
            // before the change, as in the other condition forms.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // false is passed as the second argument, as in the id form.
                            count = tRoomUseInPayBillManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 通过编号设置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
            // Marks deleted the rows matching code through a FieldCode condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            count = tRoomUseInPayBillManager.SetDeleted(new KeyValuePair<string, object>(tRoomUseInPayBillEntity.FieldCode, code));
                            #region 日志
                            // Unlike the other SetDeleted forms, this entry is written only after
                            // the change has succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
		}
        #endregion

        #region 批量增删改方法
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">操作返回值</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>Id</returns>
		public string BatchAdd(BaseUserInfo userInfo, tRoomUseInPayBillEntity[] entities, out string statusCode, out string statusMessage)
		{
            // Inserts every entity inside one business transaction and returns only the id of the
            // last one inserted. Earlier ids appear only in the per-entity audit entries. With an
            // empty array nothing is inserted, string.Empty is returned, and statusCode is still
            // OKAdd.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The transaction begins before the manager is created, so every
                            // AddEntity runs inside it. One failing entity rolls back all inserts
                            // of this call.
                            dbHelperBusiness.BeginTransaction();
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            foreach (tRoomUseInPayBillEntity entity in entities)
                            {
                                // id is overwritten on each pass, which is why only the last id
                                // survives to the return.
                                id = tRoomUseInPayBillManager.AddEntity(entity);
                                #region 日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                                #endregion
                            }
                            // The status values are set after the loop and before
                            // CommitTransaction. If the commit throws, the catch runs and the
                            // caller gets the exception rather than these values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tRoomUseInPayBillManager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
		}

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">操作返回值</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>影响行数</returns>
		public int BatchUpdate(BaseUserInfo userInfo, tRoomUseInPayBillEntity[] entities, out string statusCode, out string statusMessage)
		{
            // Updates each entity inside one transaction and returns the summed counts. For two
            // entities that each report one row, the result is 2.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int count = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            foreach (tRoomUseInPayBillEntity entity in entities)
                            {
                                // Taken before UpdateEntity for the same entity, so it reflects
                                // the row as it was before this call changed it.
                                string log = tRoomUseInPayBillManager.GetUpdateLog(entity);
                                count += tRoomUseInPayBillManager.UpdateEntity(entity);
                                #region 日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                                #endregion
                            }
                            // Set only after every entity has been updated. A failure in any
                            // entity skips this and rolls all of them back.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomUseInPayBillManager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
		}

        /// <summary>
        /// 批量设置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <returns>影响行数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
            // Marks all ids deleted with a single manager call inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    #region 日志
                    // Written before the change and outside the business transaction, so this
                    // entry stays even if the change is rolled back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    #endregion
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            dbHelperBusiness.BeginTransaction();
                            // The whole id array goes to one call, so count is that call's result
                            // rather than a per-id sum.
                            count = tRoomUseInPayBillManager.SetDeleted(ids, false);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
		}

        /// <summary>
        /// 批量设置删除，根据编号
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code数组</param>
        /// <returns>影响行数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
            // Translates codes to ids first, then marks those ids deleted in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            int count = 0;
            // Declared before the using blocks, but only assigned and read inside them.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInPayBillManager tRoomUseInPayBillManager = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                            // The code-to-id lookup runs before BeginTransaction, so it is not
                            // part of the transaction that the later rollback undoes.
                            ids = tRoomUseInPayBillManager.GetProperties(tRoomUseInPayBillEntity.FieldCode, codes, tRoomUseInPayBillEntity.FieldId);
                            dbHelperBusiness.BeginTransaction();
                            // The resolved ids are passed on as one array, with false as the
                            // second argument, as in BatchSetDelete.
                            count = tRoomUseInPayBillManager.SetDeleted(ids, false);
                            dbHelperBusiness.CommitTransaction();
                            #region 日志
                            // Lists the resolved ids rather than the codes. It is written only
                            // after the commit, so it appears only for committed changes.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }//由于采用了微软企业中间件服务，所以要捕获异常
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
                }//由于采用了微软企业中间件服务，所以要捕获异常
                finally
                {
                    dbHelper.Close();
                }
            }
            // Only reached on success, after both connections have been closed.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
		}
        #endregion
    }
}
