/*
 * Exposes reading, updating, adding and delete-flag operations on the GuiGe table as a WCF
 * service, with each public method handling one request from start to finish. Every method takes
 * the same path: start a debug timer, write a text access log, open a user center connection for
 * audit and exception records, open a nested business connection, and hand the data work to a
 * per-call GuiGeManager (or to DbLogic for paging). Both connections are then closed and the timer
 * is stopped. The only instance state is the two connection strings, which field initializers read
 * from BaseSystemInfo when the service object is created. Multi-row writers other than
 * SetProperty03 run their business work inside a transaction, while audit rows always go over the
 * separate user center connection.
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
	/// GuiGeService
	/// 服务类。
	/// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class GuiGeService : MarshalByRefObject, IGuiGeService, IGuiGeServiceAuto
	{
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "GuiGe";

        /// <summary>
        /// 操作用户中心数据库的连接字符串
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 操作业务数据库的连接字符串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GuiGeService()
		{
		}

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values. )获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">集合数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that EndDebug takes back at the end. EndDebug sits
            // after the using blocks and every catch rethrows, so it runs only when the call
            // succeeds; a failing call skips it. The access log line formats values with
            // string.Join, so a null values array throws ArgumentNullException before any
            // connection is opened. A filter on fieldName "F_Code" with values {"A1","B2"} is
            // logged as F_Code in (A1,B2).
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // The empty table named GuiGeEntity.TableName is only a starting value. On every
            // normal return it has been replaced by the manager's result, because each failure
            // path rethrows instead of falling through to the return.
            DataTable objectTable = new DataTable(GuiGeEntity.TableName);
            // The user center helper is created and opened first and stays open for the whole
            // business step. The access row, and any exception record raised inside the inner
            // block, are both written through this helper.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access row is added right after this open and before the business
                    // database is touched. A request that later fails therefore still leaves its
                    // access record.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The business helper is a separate connection, chosen by
                        // BaseSystemInfo.BusinessDbType. Its failures are recorded through
                        // userCenterDbHelper, which is why the inner catch reaches out to the
                        // outer helper rather than its own.
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            // A new GuiGeManager is built per request, bound to the open business
                            // helper and the caller's userInfo. It is never stored in a field, so
                            // no manager state carries over from one request to the next.
                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // The sort is fixed to GuiGeEntity.FieldSortCode. This overload has no
                            // sort parameter, unlike the other GetDataTable overloads, which let
                            // the caller override it.
                            objectTable = objectManager.GetDataTable(fieldName, values, GuiGeEntity.FieldSortCode);
                            // The name is set again after the query, so the returned table is
                            // called GuiGeEntity.TableName whatever name the manager's table
                            // carried.
                            objectTable.TableName = GuiGeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is written on the user center connection and rethrown.
                            // The enclosing catch then receives the same exception and passes it
                            // to LogException a second time.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally happens on success and on failure alike, and the
                            // using statement disposes the helper afterwards. The business
                            // connection is always closed before the user center one.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch sees failures from opening the user center connection and from
                    // writing the access row, as well as anything the inner block rethrows. It
                    // rethrows them all, so no result is ever returned after an error.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user center connection is closed last, once the inner block is finished
                    // with it, whether the request succeeded or failed.
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return objectTable;
        } 	
		#endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string whereSql = null, string selectField = null, string sort = null)获取数据表
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
        /// <param name="whereSql">条件SQL语句</param>
		/// <param name="selectField">列名，如：F_Id,F_Name,F_EnCode,F_ParentId,F_Layer,F_IsLeaf,F_ParentName</param>
		/// <param name="sort">排序SQL语句,若为空则取对象表的排序字段</param>
		/// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
            // The parameters come in the order selectField, whereSql, sort, and all three are
            // optional strings. A positional call such as GetDataTable(user, "F_Id,F_Name",
            // "F_Name = 'X'") fills the column list first and the condition second. Named
            // arguments prevent mixing the two up.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            //如果没有传入排序语句, 则取排序字段
            if (string.IsNullOrEmpty(sort)) 
            {
                // Both null and "" fall back to the table's sort column, so they behave the same.
                // A sort made only of spaces, such as " ", is not empty to IsNullOrEmpty and is
                // passed through unchanged.
                sort = GuiGeEntity.FieldSortCode;
            }

			DataTable objectTable = new DataTable(GuiGeEntity.TableName);
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // whereSql and sort reach the manager as SQL text, in the order
                            // selectField, whereSql, sort. The manager picks its overload from
                            // these three string arguments.
                            objectTable = objectManager.GetDataTable(selectField, whereSql, sort);
                            objectTable.TableName = GuiGeEntity.TableName;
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
            return objectTable;
		} 	
		#endregion
        

		#region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)获取数据表
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="parameters">条件数组</param>
		/// <param name="selectField">列名，如：F_Id,F_Name,F_EnCode,F_ParentId,F_Layer,F_IsLeaf,F_ParentName</param>
		/// <param name="sort">排序SQL语句,若为空则取对象表的排序字段</param>
		/// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
            // ConvertUtil.ParametersToString renders the condition list only for the log text. The
            // list object itself is handed to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            //如果没有传入排序语句, 则取排序字段
            if (string.IsNullOrEmpty(sort)) 
            {
                // As in the whereSql overload, an empty or null sort becomes
                // GuiGeEntity.FieldSortCode before any connection opens.
                sort = GuiGeEntity.FieldSortCode;
            }

			DataTable objectTable = new DataTable(GuiGeEntity.TableName);
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // Here the conditions arrive as a list of key/value pairs rather than
                            // a SQL string. The manager overload is selected by that List type in
                            // the second position.
                            objectTable = objectManager.GetDataTable(selectField, parameters, sort);
                            objectTable.TableName = GuiGeEntity.TableName;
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
            return objectTable;
		} 	
		#endregion

		#region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)获取分页数据表
		/// <summary>
		/// 获取分页数据表
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="recordCount">返回记录数</param>
		/// <param name="sort">排序语句, 例如：F_Id ASC</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="pageSize">每页记录数</param>
		/// <param name="selectField">列名，如：F_Id,F_Name,F_EnCode,F_ParentId,F_Layer,F_IsLeaf,F_ParentName</param>
		/// <param name="whereSql">条件语句, 例如: F_Name = 'XXXX'</param>
		/// <param name="group">分组语句, 例如：F_Name</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
            // Unlike the GetDataTable overloads, this method applies no default to sort; the
            // caller's value goes straight to the paging call. The log line also records
            // pageIndex, so the page requested can be traced.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable objectTable = new DataTable(GuiGeEntity.TableName);
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            // Paging goes through DbLogic instead of GuiGeManager, with the table
                            // name and GuiGeEntity.FieldId passed in explicitly. recordCount gets
                            // its value only from this call. Every other way out of the method is
                            // a throw, which satisfies the compiler's rule that out parameters be
                            // set before a normal return.
                            objectTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, GuiGeEntity.TableName, GuiGeEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            objectTable.TableName = GuiGeEntity.TableName;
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
            return objectTable;
		} 	
		#endregion


        #region public GuiGeEntity GetEntity(BaseUserInfo userInfo, string id)获取实体
		/// <summary>
		/// 获取实体
		/// </summary>
        /// <param name="userInfo">登录用户信息</param>
		/// <param name="id">实体索引</param>
		/// <returns>实体</returns>
        public GuiGeEntity GetEntity(BaseUserInfo userInfo, string id)
		{
            // The id is written into the access log before the lookup, so requests for ids that
            // match nothing are still traceable.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);

			// entity starts as null and is returned as whatever GetEntity gives back, null
			// included. There is no null check between the lookup and the return.
			GuiGeEntity entity = null;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            // The lookup runs on the business connection only; nothing is written
                            // there. The audit row for this read was already added on the user
                            // center connection.
                            entity = objectManager.GetEntity(id);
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
            return entity;
		}
		#endregion

        #region public GuiGeEntity GetEntityByCode(BaseUserInfo userInfo, string code)按编号获取实体
        /// <summary>
        /// 按编号获取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public GuiGeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Works like GetEntity but matches on the code instead of the Id. The access log names
            // the method GetEntityByCode and records the code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            GuiGeEntity entity = null;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // What GetEntityByCode returns is handed back directly, so a code that
                            // matches no row yields whatever the manager returns for that case.
                            entity = objectManager.GetEntityByCode(code);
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
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)按Code获取Id
        /// <summary>
        /// 按Code获取Id
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Reads one column, GuiGeEntity.FieldId, from the row whose FieldCode equals code. It
            // does this through the manager's general GetProperty rather than a dedicated lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            string result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // The condition is a single pair of FieldCode and code, and the target
                            // column is FieldId. GetNameByCode and GetNameById build the same call
                            // with a different column on one side.
                            result = objectManager.GetProperty(new KeyValuePair<string, object>(GuiGeEntity.FieldCode, code), GuiGeEntity.FieldId);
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
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)按Code获取Name
        /// <summary>
        /// 按Code获取Name
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>姓名</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // The same shape as GetIdByCode, but the column read back is GuiGeEntity.FieldName
            // instead of FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // The condition stays on FieldCode and only the target column changes
                            // to FieldName.
                            result = objectManager.GetProperty(new KeyValuePair<string, object>(GuiGeEntity.FieldCode, code), GuiGeEntity.FieldName);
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
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)按Id获取Name
        /// <summary>
        /// 按Id获取Name
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>姓名</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // The lookup direction is reversed relative to GetNameByCode: the condition column is
            // FieldId and the value returned is FieldName.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // The parameter Id, with a capital I, is wrapped together with FieldId
                            // as the only condition for this GetProperty call.
                            result = objectManager.GetProperty(new KeyValuePair<string, object>(GuiGeEntity.FieldId, Id), GuiGeEntity.FieldName);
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
        #endregion


		#region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)获取属性01
		/// <summary>
		/// 获取属性01
        /// 根据 Id 获取对应列值
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="id">条件表达式</param>
		/// <param name="targetField">目标列</param>
		/// <returns>目标列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
            // targetField is any column name the caller supplies, and it is passed straight to the
            // manager. The condition is fixed to FieldId equal to id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string result = null;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // Equivalent to calling the KeyValuePair overload with
                            // (GuiGeEntity.FieldId, id). The separate method only saves callers
                            // from building the pair themselves.
                            result = objectManager.GetProperty(new KeyValuePair<string, object>(GuiGeEntity.FieldId, id), targetField);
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

		#endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)获取属性02
        /// <summary>
        /// 获取属性02
        /// 根据 parameter 获取对应列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // KeyValuePair is a struct, so parameter itself cannot be null, but its Value can be.
            // The log line calls Value.ToString(), which throws NullReferenceException before any
            // connection opens when Value is null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // The caller's pair is passed through untouched, so both the condition
                            // column and its value come from the client.
                            result = objectManager.GetProperty(parameter, targetField);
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

        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)获取属性03
        /// <summary>
        /// 获取属性03
        /// 根据 parameter 获取对应列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // The conditions are printed with ConvertUtil.ParametersToString only for the log. The
            // manager receives the list itself and decides how the pairs combine.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // The List overload of the manager's GetProperty is chosen by the type
                            // of parameters, and it returns a single string for targetField.
                            result = objectManager.GetProperty(parameters, targetField);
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

        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)设置属性01
        /// <summary>
        /// 设置属性01
        /// 根据 Id 设置对应列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">ID</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Writers differ from readers in when the audit row is added. It is written after the
            // update succeeds and carries the change description, so a failed update leaves only
            // the exception record and no audit row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            // No access row is written before the business step in this method.
                            // The only audit entry is the update row added after SetProperty
                            // succeeds.
                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            //获取目标对象
                            string updateLog = objectManager.GetUpdateLog(id, parameters);
                            // GetUpdateLog was called just before this write, while the stored row
                            // still held the values being replaced. The write itself runs without
                            // a transaction, and its affected-record count is returned unchanged.
                            result = objectManager.SetProperty(id, parameters);

                            //操作日志，更新
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)设置属性02
        /// <summary>
        /// 设置属性02
        /// 根据条件更新列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">参数</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves whereParameter to an Id first, then updates that Id exactly as
            // SetProperty01 would. It also logs the change with that Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            //获取目标对象
                            string objectId = objectManager.GetProperty(whereParameter, GuiGeEntity.FieldId);
                            // objectId is the single string that GetProperty returns for
                            // whereParameter. Even when several rows meet the condition, only that
                            // one Id receives the update and the audit entry.
                            string updateLog = objectManager.GetUpdateLog(objectId, parameters);

                            // The update targets objectId, not the original condition. Changing
                            // the lookup above therefore changes which row is written.
                            result = objectManager.SetProperty(objectId, parameters);

                            //操作日志，更新
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + objectId + ")：" + updateLog);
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
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)设置属性03
        /// <summary>
        /// 设置属性03
        /// 根据条件更新列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">参数</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves every row that meets whereParameters into a list of Ids, then updates each
            // Id separately with the same parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            //获取目标对象
                            string[] objectIds = objectManager.GetProperties(whereParameters, GuiGeEntity.FieldId);

                            // Each Id gets its own update log, update and audit row. result sums
                            // the per-Id counts, so three Ids each reporting 1 give 3, and an
                            // empty Id list gives 0 with no audit rows. No transaction is opened,
                            // so Ids updated before a failing one keep their changes.
                            foreach (string objectId in objectIds)
                            {
                                // The update log is built for each Id inside the loop, just before
                                // that Id's write, so each audit row describes only its own row.
                                string updateLog = objectManager.GetUpdateLog(objectId, parameters);

                                result += objectManager.SetProperty(objectId, parameters);

                                //操作日志，更新
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + objectId + ")：" + updateLog);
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
        #endregion


        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)设置属性04
        /// <summary>
        /// 设置属性04
        /// 根据列名-集合数组，批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
		/// <param name="name">列名</param>
		/// <param name="values">值集合</param>
		/// <param name="parameter">参数</param>
		/// <returns>总记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Finds every row whose name column holds one of values and applies the single
            // parameter to each of them, all inside one business transaction. string.Join over
            // values in the log line requires values to be non-null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection); 
                            // The transaction starts before the manager is created and before the
                            // Id lookup. The lookup, every update and the commit therefore all run
                            // inside the same transaction on dbHelper.
                            dbHelper.BeginTransaction();
                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            //获取目标对象
                            string[] objectIds = objectManager.GetProperties(name, values, GuiGeEntity.FieldId);

                            // Updates run one Id at a time in the order GetProperties returned
                            // them, and result adds up their counts.
                            foreach (string objectId in objectIds)
                            {
                                string updateLog = objectManager.GetUpdateLog(objectId, parameter);

                                // This SetProperty receives one KeyValuePair rather than a list;
                                // the manager overload is chosen by that argument type.
                                result += objectManager.SetProperty(objectId, parameter);

                                //操作日志，更新
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + objectId + ")：" + updateLog);
                            } 

                            // The commit follows the whole loop, so either every Id's update is
                            // committed or, on any exception, the catch rolls them all back. Audit
                            // rows already added through userCenterDbHelper belong to the other
                            // connection and are not undone by that rollback.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before LogException, so the business transaction
                            // is ended before the failure is written to the user center database.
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
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)设置属性05
        /// <summary>
        /// 设置属性05
        /// 根据列名-集合数组，批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
		/// <param name="name">列名</param>
		/// <param name="values">值集合</param>
		/// <param name="parameters">参数</param>
		/// <returns>总记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same flow as SetProperty04, with a list of column updates in place of a single pair.
            // It also offers a shortcut when the caller already has the Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Beginning the transaction here puts both branches of the Id
                            // resolution and every update under one commit or rollback.
                            dbHelper.BeginTransaction();
                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            //获取目标对象
                            string[] objectIds = null;
                            // When name is "id" in any letter case (ToLower turns "Id" and "ID"
                            // into "id"), the values are used as Ids directly and no lookup query
                            // runs. Any other name is resolved to Ids through GetProperties. The
                            // comparison is against the literal "id", not GuiGeEntity.FieldId. A
                            // null name throws here, and the catch rolls back.
                            if (name.ToLower() != "id")
                            {
                                // The lookup maps the name/values filter to the FieldId values of
                                // the matching rows.
                                objectIds = objectManager.GetProperties(name, values, GuiGeEntity.FieldId);
                            }
                            else 
                            {
                                // Each value is converted with ToString, and null values stay
                                // null. For example {5, "A7", null} becomes {"5", "A7", null}, and
                                // every entry, including the null one, goes through the update
                                // loop.
                                objectIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }

                            foreach (string objectId in objectIds)
                            {
                                string updateLog = objectManager.GetUpdateLog(objectId, parameters);

                                // Each Id's count is added to result, so the return value is the
                                // total across all Ids rather than a number of Ids.
                                result += objectManager.SetProperty(objectId, parameters);

                                //操作日志，更新
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + objectId + ")：" + updateLog);
                            }

                            // Reaching the commit means every Id was logged and updated. Any
                            // exception before this point sends control to the rollback below.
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
        #endregion
        
        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">编号</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列对应值</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids[k] with updateValues[k] and writes that value into the updateField column
            // of that row, inside one transaction. The log line joins both arrays, so neither may
            // be null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
           
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // An audit row marking the start of the batch is written before any business
                    // work, separate from the per-Id rows added in the loop.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                     //操作日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            // Both arrays must have the same length. ids {"a","b"} with
                            // updateValues {"x"} gives 2 != 1 and throws before any update runs.
                            // This check happens before BeginTransaction.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch exception is logged here and then thrown into the
                                // catch below, which logs it again like any other failure.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }

                            // The transaction starts only after the length check has passed, so
                            // every paired update that follows shares one commit.
                            dbHelper.BeginTransaction();

                            // i walks updateValues in step with the foreach over ids. It is
                            // advanced at the end of each iteration, so the second id receives
                            // updateValues[1], and so on.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The same pair of updateField and updateValues[i] is built twice:
                                // once to describe the change before the write, and once for the
                                // write itself.
                                string updateLog = objectManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // Each per-row count is added to result. With three ids each
                                // reporting 1, the method returns 3.
                                result += objectManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                //操作日志，更新
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            
                            // The commit runs only after every id has been logged and updated. Any
                            // failure, including an exception thrown from the loop, rolls back all
                            // of the rows.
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
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)按编号批量更新
        /// <summary>
        /// 按编号批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列对应值</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Works like SetBatchProperties but matches rows by FieldCode and does not compare the
            // array lengths. Extra updateValues are ignored. A shorter updateValues makes
            // updateValues[i] throw IndexOutOfRangeException inside the transaction, which then
            // rolls back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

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

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                           
                            // The transaction starts once the manager exists. Every per-code
                            // update below commits or rolls back together.
                            dbHelper.BeginTransaction();

                            int i = 0;
                            foreach (string code in codes)
                            {
                                // This manager overload takes the condition pair directly, so no
                                // Id lookup and no GetUpdateLog call happen. The audit text
                                // records only the code, the field and the new value, for example
                                // Code(C01) with updateField and its value.
                                result += objectManager.SetProperty(new KeyValuePair<string, object>(GuiGeEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));

                                //操作日志，更新
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // i must advance once per code so that codes[k] is always paired
                                // with updateValues[k].
                                i++;
                            }

                            // The commit follows the loop, so the updates for all codes land
                            // together. Audit rows already written on the user center connection
                            // remain even after a rollback.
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
        #endregion



        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)获取属性数组
		/// <summary>
		/// 获取属性数组
		/// 根据指定条件获取列值数组
		/// </summary>
        /// <param name="userInfo">登录用户信息</param>
		/// <param name="fieldName">条件列名</param>
		/// <param name="values">值集合</param>
		/// <param name="targetField">目标列</param>
		/// <returns>目标列集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
            // Returns the targetField values of rows whose fieldName is among values. The log line
            // shows the filter as an IN list, for example F_Code in (A1,B2), and the join requires
            // values to be non-null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] result = null;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // The manager returns a string array. Whatever it returns, an empty
                            // array included, is passed back unchanged, since result is only
                            // reassigned here.
                            result = objectManager.GetProperties(fieldName, values, targetField);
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
		#endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)获取属性数组
		/// <summary>
		/// 获取属性数组
		/// 根据指定条件获取列值数组
		/// </summary>
        /// <param name="userInfo">登录用户信息</param>
		/// <param name="whereParameters">条件参数集合</param>
		/// <param name="targetField">目标列</param>
		/// <returns>目标列集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
            // Same as the previous GetProperties overload, except that the filter is a list of
            // key/value pairs instead of one column with a set of values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result = null;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志，访问
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // whereParameters goes to the manager unchanged, and the
                            // ParametersToString text built earlier is used only in the log.
                            result = objectManager.GetProperties(whereParameters, targetField);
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

		#endregion

		
		#region public string Add(BaseUserInfo userInfo, GuiGeEntity entity, out string statusCode, out string statusMessage)新增实体
		/// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="entity">实体实例</param>
		/// <param name="statusCode">返回状态码</param>
		/// <param name="statusMessage">返回状态说明</param>
		/// <returns>影响行的主键</returns>
        public string Add(BaseUserInfo userInfo, GuiGeEntity entity, out string statusCode, out string statusMessage)
		{
            // The access log records only the method name, not the entity's contents. The audit
            // row written after AddEntity carries the new key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

            // result and statusCode start as string.Empty. statusMessage gets no initial value and
            // is assigned only after AddEntity succeeds; the compiler accepts this because every
            // other path out of the method throws.
            string result = string.Empty;
		    statusCode = string.Empty;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            //新增实体
                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // AddEntity returns the key of the inserted row as a string. That key
                            // is both the method's return value and part of the audit text.
                            result = objectManager.AddEntity(entity);

                            //返回处理状态
                            statusCode = StatusCode.OKAdd.ToString();
                            // statusCode holds the text of StatusCode.OKAdd, and GetStateMessage
                            // turns that text into the message returned in statusMessage.
                            statusMessage = objectManager.GetStateMessage(statusCode);
                            
                            //操作日志, 新增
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
		#endregion

		#region public int Update(BaseUserInfo userInfo, GuiGeEntity entity, out string statusCode, out string statusMessage)更新实体
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">返回状态码</param>
		/// <param name="statusMessage">返回状态说明</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, GuiGeEntity entity, out string statusCode, out string statusMessage)
		{
            // updateLog is declared outside the using blocks but is filled and used only inside
            // the business try. It describes the change for the audit row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            
            int result = 0;
		    statusCode = string.Empty;
            string updateLog = string.Empty;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // GetUpdateLog(entity) runs before UpdateEntity, while the stored row
                            // still holds the values being replaced. Moving it below the update
                            // would change what it compares against.
                            updateLog = objectManager.GetUpdateLog(entity);
                            // UpdateEntity returns the affected-row count, which becomes the
                            // method's return value. The audit row below reads entity.Id, so the
                            // entity must carry its Id.
                            result = objectManager.UpdateEntity(entity);

                            //返回处理状态
                            statusCode = StatusCode.OKUpdate.ToString();
                            // As in Add, the status text comes from the manager's GetStateMessage
                            // for StatusCode.OKUpdate. It is set only when the update has
                            // succeeded.
                            statusMessage = objectManager.GetStateMessage(statusCode);

                            //操作日志, 更新
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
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

		#endregion


		#region public int SetDeleted(BaseUserInfo userInfo, string id)根据ID置删除状态
		/// <summary>
		/// 根据ID置删除状态
		/// </summary>
        /// <param name="userInfo">登录用户信息</param>
		/// <param name="id">ID</param>
		/// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
		{
            // Unlike the update methods, the audit row for this change is written before the
            // business call, so it exists even when SetDeleted fails afterwards.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            // A single SetDeleted call on the Id, with false as its second
                            // argument, and no transaction around it. The returned count is passed
                            // back unchanged.
                            result = objectManager.SetDeleted(id, false);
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
		#endregion

		#region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)根据条件置删除状态
		/// <summary>
		/// 根据条件置删除状态
		/// </summary>
        /// <param name="userInfo">登录用户信息</param>
		/// <param name="parameter">条件参数</param>
		/// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
            // parameter.Value.ToString() is called both in the log line and in the audit text, so
            // a null Value throws before any business work takes place.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            // The single condition is wrapped in a one-element array, which
                            // selects the manager's array-of-pairs SetDeleted overload. No
                            // transaction is opened.
                            result = objectManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
		#endregion

		#region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)根据条件数组置删除状态
		/// <summary>
		/// 根据条件数组置删除状态
		/// </summary>
        /// <param name="userInfo">登录用户信息</param>
		/// <param name="parameters">条件数组</param>
		/// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
            // The condition list is rendered twice with ParametersToString, once for the text log
            // and once for the audit row written before the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            // The list is handed to the manager's list overload together with
                            // false, and the count it returns becomes the result.
                            result = objectManager.SetDeleted(parameters, false);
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
		#endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)根据Code置删除状态
        /// <summary>
        /// 根据Code置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Unlike SetDeleted01 to 03, the audit row here is written after the business call, so
            // only successful calls leave one.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

			int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            // Builds the same one-element condition array as SetDeleted02, with
                            // FieldCode as the column, so rows are matched by code without looking
                            // up their Ids first.
                            result = objectManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(GuiGeEntity.FieldCode, code) });

                            //操作日志，访问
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
        #endregion



        #region public string BatchAdd(BaseUserInfo userInfo, GuiGeEntity[] entities, out string statusCode, out string statusMessage)按实体数值批量增加实体
        /// <summary>
        /// 按实体数值批量增加实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">对象实体类实例</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态说明</param>
        /// <returns>最后新增行的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, GuiGeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity inside one transaction, so either all of them are added or none
            // are. The access log records only the method name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

            string result = string.Empty;
            statusCode = string.Empty;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction starts before the manager is created and covers
                            // every AddEntity call in the loop.
                            dbHelper.BeginTransaction();
                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            // Entities are added in array order, and result is overwritten each
                            // time, so only the key of the last entity is returned. With {e1, e2,
                            // e3}, the keys of e1 and e2 appear only in the audit rows. An empty
                            // array commits an empty transaction and returns string.Empty.
                            foreach (GuiGeEntity entity in entities)
                            {
                                result = objectManager.AddEntity(entity);

                                //操作日志, 新增
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }

                            //返回处理状态
                            statusCode = StatusCode.OKAdd.ToString();
                            // The status values are set before CommitTransaction. If the commit
                            // throws, the caller receives the exception instead of these values.
                            statusMessage = objectManager.GetStateMessage(statusCode);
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
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, GuiGeEntity[] entities, out string statusCode, out string statusMessage)按实体数值批量更新实体
        /// <summary>
        /// 按实体数值批量更新实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态说明</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, GuiGeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity inside one transaction and returns the sum of their
            // affected-row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

            int result = 0;
		    statusCode = string.Empty;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            // Counts add up across the entities, so three updates each reporting 1
                            // return 3. Each entity gets its own update log and its own audit row.
                            foreach (GuiGeEntity entity in entities)
                            {
                                // The update log is built before that entity's UpdateEntity call,
                                // while its stored row still holds the values being replaced.
                                string updateLog = objectManager.GetUpdateLog(entity);
                                result += objectManager.UpdateEntity(entity);

                                //操作日志, 更新
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }

                            //返回处理状态
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = objectManager.GetStateMessage(statusCode);
                            // The commit runs after the loop and after the status values have been
                            // set. A failure on any entity rolls back all of them, but audit rows
                            // on the user center connection remain.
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
        #endregion



        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)按编号批量置删除状态
        /// <summary>
        /// 按编号批量置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">编号</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all ids in one manager call inside a transaction. The ids are joined into both
            // the text log and the audit row, so the array must not be null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int result = 0;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);
                            // The transaction begins after the manager is created and just before
                            // the single SetDeleted call that receives every id, so it covers that
                            // one call only.
                            dbHelper.BeginTransaction();
                            // The whole array goes to one SetDeleted call with false as its second
                            // argument, and the count it returns becomes result.
                            result = objectManager.SetDeleted(ids, false);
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
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)按编号批量置删除状态
        /// <summary>
        /// 按编号批量置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves the codes to Ids and then marks those Ids through the same array overload
            // that BatchSetDelete uses. The audit row is written afterwards and lists the resolved
            // Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //写访问日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
            // ids is declared outside the using blocks but is assigned and read only inside the
            // business try.
            string[] ids = null;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    //操作业务数据库
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            GuiGeManager objectManager = new GuiGeManager(dbHelper, userInfo);

                            // The codes are resolved to Ids before BeginTransaction, so this
                            // lookup runs outside the transaction. The Ids it returns are what
                            // both SetDeleted and the audit text use.
                            ids = objectManager.GetProperties(GuiGeEntity.FieldCode, codes, GuiGeEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // SetDeleted receives the resolved Ids rather than the codes, so how
                            // the codes map to rows depends entirely on the lookup above.
                            result = objectManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();

                            //操作日志，访问
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // A failure in the lookup happens before BeginTransaction and still
                            // reaches this rollback. A failure in SetDeleted or in the commit
                            // lands here too.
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
        #endregion

    }
}
