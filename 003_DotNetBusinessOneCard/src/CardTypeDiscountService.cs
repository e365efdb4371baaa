/*
 * Exposes card type discount records as service operations. Each public method opens two
 * connections: one to the user center database, used for audit and exception logging, and one to
 * the business database, where the records live. The work is then handed to a
 * CardTypeDiscountManager built on the business connection; the paged read goes to DbLogic
 * instead. Reads log the call before querying, while most writes build a change description with
 * GetUpdateLog, apply the change and then log it. Batch writes and the name/values updates wrap
 * their business work in one transaction, but audit entries go through the user center connection,
 * which takes no part in it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 卡类别折扣服务：Service实现
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public partial class CardTypeDiscountService : MarshalByRefObject, ICardTypeDiscountService
	{
		#region 构造函数
		// <summary>
        // 卡类别折扣服务
        // </summary>
		public CardTypeDiscountService()
		{
		}
		#endregion

        #region 成员变量
        /// <summary>
        /// Service name stored with every audit entry written through BaseLogManager in this class,
        /// next to the operation label each method passes, and repeated in the text log lines.
        /// </summary>
        private string serviceName = "CardTypeDiscount";

        /// <summary>
        /// 基础数据库机连接字参数
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库机连接字参数
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

		#region 读取数据表方法

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug receives the caller and the current method and returns an int that must
            // be handed back to EndDebug at the end. Exceptions propagate out before EndDebug
            // runs, so only calls that succeed reach it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log is written before any connection is opened. string.Join throws
            // ArgumentNullException when values is null, and a null userInfo fails on RealName, so
            // such input fails here without touching either database. With fieldName "Id" and
            // values {"3","7"}, the condition is logged as "Id in (3,7)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder that the manager's result replaces; on any failure the method throws
            // instead of returning it.
            DataTable dt = new DataTable(CardTypeDiscountEntity.TableName);
            // The user center helper is created first and outlives the business helper, because
            // both catch blocks pass it to LogException, including for failures on the business
            // side. Its database type comes from BaseSystemInfo through DbHelperFactory.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // Outer try covers opening the user center connection, the audit write and
                // everything rethrown from the business block.
                try
                {
                    // Opening sits inside the try, so a failure to open the user center connection
                    // is itself handed to LogException before being rethrown.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Read operations write the audit entry here, before the business query runs,
                    // so a query that fails later still leaves this entry behind.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // Nested inside the user center try so that any failure in the business block
                    // is reported through the outer helper, which is still open at that point.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Uses the business connection string captured in the readonly field
                            // when this service instance was constructed.
                            businessDbHelper.Open(BusinessDbConnection);
                            // A fresh manager per call, bound to the open business helper and the
                            // caller, so no manager state carries over between requests.
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // Rows are filtered by fieldName matching any of values and ordered by
                            // FieldSortCode. This overload has no sort parameter, so the caller
                            // cannot change the order.
                            dt = manager.GetDataTable(fieldName, values, CardTypeDiscountEntity.FieldSortCode);
                            // Re-applies the entity table name to whatever table the manager
                            // returned. A DataTable sent back through WCF needs a non-empty
                            // TableName to serialize.
                            dt.TableName = CardTypeDiscountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side failures are recorded through the user center helper
                            // rather than the business one, with the calling user attached.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrowing passes the exception out to the enclosing catch and then
                            // on to the WCF caller. Because IncludeExceptionDetailInFaults is set
                            // on the class, the exception detail is carried in the fault.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally so the business connection is released on both
                            // success and failure, before the using block disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user center connection, from the audit
                    // write, and exceptions rethrown by the business block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user center connection is closed last. By then the business helper has
                    // already been closed and disposed, so the two are released in reverse of the
                    // order they were opened.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when no exception escaped; closes the timing bracket opened by
            // StartDebug.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's table, renamed to the entity table name.
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="selectField">选择列名（多个列名用“,”分割，null代表所有列)</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same bracket as the other reads. selectField, whereSql and sort are optional, so any
            // of them may arrive as null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Null arguments concatenate as empty text, so a call with all defaults logs empty
            // select, condition and sort parts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort is replaced before querying, so the manager always receives a
            // sort. For example, sort "" becomes FieldSortCode, while "Name DESC" is passed on
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardTypeDiscountEntity.FieldSortCode; // 默认按优先排序字段名升序.
            }
            // Placeholder replaced by the manager's table on success.
            DataTable dt = new DataTable(CardTypeDiscountEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Labelled 02 so this overload can be told apart from the other GetDataTable
                    // forms in the audit trail.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // selectField and whereSql reach the manager unchanged; only sort has
                            // been defaulted above.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed so the returned table always carries the entity table name,
                            // as in the other reads.
                            dt.TableName = CardTypeDiscountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // As in every business catch here, the failure is recorded on the user
                            // center connection before being rethrown.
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
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="parameters">参数组</param>
        /// <param name="selectField">选择字段(null代表所有列)</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Conditions arrive as a list of name/value pairs instead of a where string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pairs for the text log only; the query
            // itself receives the list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the where-string overload: with no sort, rows are ordered by
            // FieldSortCode. For example, sort null becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardTypeDiscountEntity.FieldSortCode; // 默认按优先排序字段名升序.
            }
            DataTable dt = new DataTable(CardTypeDiscountEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Labelled 03 in the audit trail, written before the business connection is
                    // opened.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // The manager call takes its arguments in a different order from the
                            // where-string overload: selectField first, then the parameter list,
                            // then sort.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            // Renamed to the entity table name for the same serialization reason
                            // as the other table reads.
                            dt.TableName = CardTypeDiscountEntity.TableName;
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
            return dt;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 根据查询条件取数据表分页
        /// </summary>
        /// <param name="userInfo">UserInfo对象</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字符串</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">选择字段(null代表所有字段)</param>
        /// <param name="whereSql">查询条</param>
        /// <param name="group">分组</param>
        /// <returns>数据表分页</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // recordCount is an out parameter, so it must be assigned on every path that returns.
            // Here only DbLogic.GetDataTableByPage assigns it, and every other path throws.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log includes pageIndex but not pageSize or group.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder replaced by the page DbLogic returns.
            DataTable dt = new DataTable(CardTypeDiscountEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry for the paged read, written before the business connection is
                    // opened.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly, with the
                            // table name and FieldId as the key column. Unlike the other table
                            // reads, sort is passed through with no default, and the group clause
                            // is forwarded too. recordCount is filled by DbLogic through the out
                            // argument.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, CardTypeDiscountEntity.TableName, CardTypeDiscountEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so the page carries the entity table name like the unpaged
                            // reads.
                            dt.TableName = CardTypeDiscountEntity.TableName;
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
            // Returns the page of rows; the total count travels back separately through
            // recordCount.
            return dt;
        }
        #endregion

		#endregion
		
		#region 读取实体方法

		#region public CardTypeDiscountEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
		/// 获取实体
        /// </summary>
		/// <param name="userInfo">BaseUserInfo</param>
        /// <param name="id">Id</param>
		/// <returns>CardTypeDiscountEntity</returns>
        public CardTypeDiscountEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads a single entity by its primary key through the manager instead of returning a
            // table.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The id is logged as given, even when null or empty, since string concatenation
            // accepts null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts null and is replaced by whatever manager.GetEntity returns for id, including
            // its result when no row matches.
            CardTypeDiscountEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup, so a failed lookup is still recorded.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // The entity is read on the business connection; no DataTable is built
                            // and no rename is needed.
                            entity = manager.GetEntity(id);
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
            // Returns the manager's entity as is.
            return entity;
        }

        #endregion

        #region public CardTypeDiscountEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
		/// 获取实体
        /// </summary>
		/// <param name="userInfo">BaseUserInfo</param>
        /// <param name="code">code</param>
		/// <returns>CardTypeDiscountEntity</returns>
        public CardTypeDiscountEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but keyed on the Code column through the manager's
            // GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager returns its result for code.
            CardTypeDiscountEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the business query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // Delegates the code lookup to the manager on the business connection.
                            entity = manager.GetEntityByCode(code);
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
            // Returns what GetEntityByCode produced, unchanged.
            return entity;
        }
        #endregion

		#endregion
		
		#region 读取属性方法

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据Code取Id
        /// </summary>
        /// <param name="userInfo">User</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Translates a Code into the record's Id by reading one column under a single equality
            // condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The return compiles because the only assignment is inside
            // the try and every catch rethrows, so no path reaches the return without it.
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup, on the user center connection.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // Builds the condition Code = code and asks for the Id column. For
                            // example, code "A01" becomes the pair (FieldCode, "A01") with target
                            // FieldId, and the matching row's Id comes back as text.
                            value = manager.GetProperty(new KeyValuePair<string, object>(CardTypeDiscountEntity.FieldCode, code), CardTypeDiscountEntity.FieldId);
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
            // Returns the Id text produced by GetProperty.
            return value;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据 Code 返回 Name
        /// </summary>
        /// <param name="userInfo">User</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same shape as GetIdByCode, but the target column is Name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only inside the try; every other path throws before the return.
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // The condition is on Code and the target column is Name. The value
                            // comes back as a string whatever the column's type.
                            value = manager.GetProperty(new KeyValuePair<string, object>(CardTypeDiscountEntity.FieldCode, code), CardTypeDiscountEntity.FieldName);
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
            return value;
        }
        #endregion


        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 根据 Id 返回 Name
        /// </summary>
        /// <param name="userInfo">User</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Mirror of GetNameByCode with the condition on Id instead of Code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // The argument named Id is wrapped as the pair (FieldId, Id), and the
                            // target column is Name.
                            value = manager.GetProperty(new KeyValuePair<string, object>(CardTypeDiscountEntity.FieldId, Id), CardTypeDiscountEntity.FieldName);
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
            return value;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">获取列的列名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General form of the Id lookups: reads the column named by targetField from the row
            // with the given Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // targetField is passed straight to the manager as a column name; the
                            // condition is fixed to FieldId = id.
                            value = manager.GetProperty(new KeyValuePair<string, object>(CardTypeDiscountEntity.FieldId, id), targetField);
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
            return value;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 根据查询条件获取属性值
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">属性名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads targetField under one name/value condition supplied by the caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null, so
            // a null condition value fails here, before either database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // The pair is forwarded unchanged, so its Key must name a column of
                            // the table.
                            value = manager.GetProperty(parameter, targetField);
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
            return value;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 根据多个查询条件获取属性值
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="parameters">条件组</param>
        /// <param name="targetField">属性名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Same as the single-condition form but with a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The list is rendered through ParametersToString for the text log; the query receives
            // the list itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // The whole list is handed to the manager as the condition set,
                            // together with the target column.
                            value = manager.GetProperty(parameters, targetField);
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
            return value;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 指定行编号，设置列属性值
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="id">指定行编号</param>
        /// <param name="parameters">更新参数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the listed columns of the row with the given Id and returns the affected row
            // count reported by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Replaced by the manager's count; on failure the method throws instead of returning
            // 0.
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, no audit entry is written on opening. The entry comes
                    // after the change and carries the change description.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // 记录更新日志
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // GetUpdateLog is called on the line above, before SetProperty runs,
                            // so the description is built while this call has not yet changed the
                            // row.
                            value = manager.SetProperty(id, parameters);
                            // Audit entry with the Id and change description, written on the user
                            // center connection once the update has succeeded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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
            return value;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件，设置列值
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves the condition to an Id first, then updates that Id through the same manager
            // call the Id-based overload uses.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ParametersToString is called with a single pair for the condition and with a list
            // for the updates.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（"
                + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int value = 0;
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
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // Finds the matching row's Id by reading FieldId under whereParameter.
                            // Only that one Id is then updated, unlike the list-condition
                            // overload, which updates every Id it collects.
                            string sResult = manager.GetProperty(whereParameter, CardTypeDiscountEntity.FieldId);
                            // 记录更新日志
                            string updateLog = manager.GetUpdateLog(sResult, parameters);
                            // Updates by the resolved Id; the returned count comes from this
                            // single call.
                            value = manager.SetProperty(sResult, parameters);
                            // The audit text records the resolved Id rather than the original
                            // condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + sResult  + ")：" + updateLog);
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
            return value;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据多个条件，设置列值
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="whereParameters">条件组</param>
        /// <param name="parameters">更新参数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a set of conditions, one Id at a time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates affected counts across the loop. With no matching Ids the loop does not
            // run and 0 is returned.
            int value = 0;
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
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // Collects the Id of each matching row. This overload begins no
                            // transaction, so updates already finished stay applied if a later one
                            // throws.
                            string[] sResult = manager.GetProperties(whereParameters, CardTypeDiscountEntity.FieldId);
                            foreach (string id in sResult)
                            {
                                // 记录更新日志
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts add up per Id; for example, three matched rows each
                                // reporting 1 return 3.
                                value += manager.SetProperty(id, parameters);
                                // One audit entry per updated Id, each written right after its own
                                // update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id  + ")：" + updateLog);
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
            return value;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 根据条件，设置列值
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值组</param>
        /// <param name="parameter">更新参数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Like the list-condition update, but the condition is "name in values", a single
            // column pair is set, and the work runs inside a business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over the object array uses each element's ToString. A null values array
            // throws ArgumentNullException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int value = 0;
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
                            // The transaction starts before the Id lookup, so the lookup and every
                            // update run on it and are committed or rolled back together.
                            businessDbHelper.BeginTransaction();
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // Ids of the rows whose column name holds any of values.
                            string[] sResult = manager.GetProperties(name, values, CardTypeDiscountEntity.FieldId);
                            foreach (string id in sResult)
                            {
                                // 记录更新日志
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // The single-pair overload of the manager's SetProperty; counts
                                // are summed across Ids.
                                value += manager.SetProperty(id, parameter);
                                // Audit entries go through the user center connection, which is
                                // outside this transaction, so entries already written remain
                                // after a rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id  + ")：" + updateLog);
                            }
                            // Commits only after the loop has finished for every Id.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the lookup, an update or an audit write undoes all
                            // business changes made in this call before the exception is logged.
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
            return value;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件，设置列值
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="name">名称</param>
        /// <param name="values">数值</param>
        /// <param name="parameters">参数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as the single-pair form but sets several columns per row. When the column is
            // the Id itself, it skips the lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int value = 0;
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
                            businessDbHelper.BeginTransaction();
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // Filled by one of the two branches below; either way it ends up
                            // holding the Ids to update.
                            string[] ids = null;
                            // Compared in lower case, so "Id", "ID" and "id" all take the direct
                            // branch. A null name throws NullReferenceException here, inside the
                            // try, so the transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                // 获取记录ID.
                                ids = manager.GetProperties(name, values, CardTypeDiscountEntity.FieldId);
                            }
                            else
                            {
                                // When the column is the Id, values are used as the Ids without a
                                // query. Each element becomes its ToString text and null elements
                                // stay null; for example, {5, "7", null} becomes {"5", "7", null}.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each Id, including any null carried over from the direct branch,
                            // goes through GetUpdateLog and SetProperty.
                            foreach (string id in ids)
                            {
                                // 记录更新日志
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Per-Id counts are summed into the returned total.
                                value += manager.SetProperty(id, parameters);
                                // One audit entry per Id, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id  + ")：" + updateLog);
                            }
                            // Commits the lookup and all updates together once the loop completes.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update made in this call before the failure is
                            // logged and rethrown.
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
            return value;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新数据属性
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="ids">数据表源更新键</param>
        /// <param name="updateField">要进行更新的列名称</param>
        /// <param name="updateValues">更新到的目标值，相对于源键值数组参数</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets one column to a different value per row, pairing ids and updateValues by
            // position.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log, so a null array throws here before anything
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("
                + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Sum of the affected counts over all pairs.
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Written as a start marker before the business work; each per-row update adds
                    // its own entry later.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // The pairing needs equal lengths, so a mismatch is reported before
                            // the transaction begins and before any row changes. For example, 3
                            // ids with 2 values stop here.
                            if (ids.Length != updateValues.Length)
                            {
                                // The message states that the count of source keys does not match
                                // the count of update values.
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                                throw exception;
                            }
                            // The transaction covers only the update loop and starts after the
                            // length check.
                            businessDbHelper.BeginTransaction();
                            // Index into updateValues, advanced in step with the foreach over ids.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // 记录更新日志
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Row ids[i] gets updateValues[i] in updateField. For example, ids
                                // {"a","b"} with values {"1","2"} sets a to 1 and b to 2, and the
                                // total affected count is returned.
                                value += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id  + ")：" + updateLog);
                                // Must advance exactly once per id to keep the pairing aligned.
                                index++;
                            }
                            // Commits every paired update at once; a failure in any of them rolls
                            // back the lot.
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
            return value;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新对应代码数据属性
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="codes">编号</param>
        /// <param name="updateField">要进行更新的列名称</param>
        /// <param name="updateValues">要进行更新的列值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Paired update keyed on Code rather than Id: codes[i] gets updateValues[i].
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log, so a null array fails here before either
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int value = 0;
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
                            // The manager is created before the transaction begins, and the
                            // transaction is started on the same helper the manager was built on.
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // No length check comes before this. If updateValues is shorter than
                            // codes, the index throws inside the loop and the rollback undoes the
                            // rows already updated.
                            businessDbHelper.BeginTransaction();
                            int index = 0;
                            // Each code is applied with a where-pair overload of SetProperty, so
                            // there is no Id lookup and no GetUpdateLog here.
                            foreach (string sCode in codes)
                            {
                                // Condition Code = sCode, update updateField =
                                // updateValues[index]; the returned count is added to the total.
                                value += manager.SetProperty(new KeyValuePair<string, object>(CardTypeDiscountEntity.FieldCode, sCode), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The audit text records the code, the column and the new value
                                // instead of a change description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code("
                                    + sCode + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // Keeps codes and updateValues aligned by position.
                                index++;
                            }
                            // Commits all code-based updates together.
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
            return value;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 根据列名、列值获取列值组
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
        /// <param name="targetField">需获取列值得列明</param>
        /// <returns>列增值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Reads targetField from every row whose fieldName is one of values and returns the
            // results as a string array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logged as "fieldName in (values)"; a null values array makes string.Join throw here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the business query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // No sort is given, so the array comes back in whatever order the
                            // manager returns.
                            value = manager.GetProperties(fieldName, values, targetField);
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
            return value;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 根据条件获取列值组
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="whereParameters">条件组</param>
        /// <param name="targetField">需要获取值的列名</param>
        /// <returns>列值组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // List-condition variant. It is the same manager lookup that SetProperty03 uses to
            // collect Ids before updating.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the business query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // The condition list and target column are forwarded unchanged.
                            value = manager.GetProperties(whereParameters, targetField);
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
            return value;
        }
        #endregion

		#endregion
		
		#region 写入方法
		
		#region public string Add(BaseUserInfo userInfo, CardTypeDiscountEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
		/// <param name="userInfo">BaseUserInfo</param>
        /// <param name="entity">实体</param>
		/// <param name="statusCode">操作返回状态编码</param>
		/// <param name="statusMessage">操作返回状态描述</param>
        /// <returns>主键</returns>
		public string Add(BaseUserInfo userInfo, CardTypeDiscountEntity entity, out string statusCode, out string statusMessage)
		{
            // Inserts one entity and returns the primary key produced by the manager's AddEntity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts empty and is replaced by the new key on success.
            string value = string.Empty;
            // statusCode is preset, but statusMessage is assigned only after a successful insert.
            // Every other path throws, which lets the out parameter go unassigned on them.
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
							CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
							// The insert runs directly on the business connection; this method
							// begins no transaction.
							value = manager.AddEntity(entity);
							// On success the status is OKAdd in text form, and GetStateMessage
							// turns that code into the message returned to the caller.
							statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Audit entry written after the insert, so it can include the new Id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + value + ")");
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
			return value;
		}
        #endregion

		#region public int Update(BaseUserInfo userInfo, CardTypeDiscountEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
		/// <param name="userInfo">BaseUserInfo</param>
        /// <param name="entity">实体</param>
		/// <param name="statusCode">操作返回状态编码</param>
		/// <param name="statusMessage">操作返回状态描述</param>
        /// <returns>影响行数</returns>
		public int Update(BaseUserInfo userInfo, CardTypeDiscountEntity entity, out string statusCode, out string statusMessage)
		{
            // Updates one entity and returns the affected row count reported by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int value = 0;
            statusCode = string.Empty;
            // Holds the change description; declared outside the try but used only inside it.
            string sUpdateLog = string.Empty;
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
							CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
							// 记录更新日志
							sUpdateLog = manager.GetUpdateLog(entity);
							// Called after GetUpdateLog on the line above, so the description is
							// taken before this call changes the row.
							value = manager.UpdateEntity(entity);
					        // Status OKUpdate in text form, with its message looked up by
					        // GetStateMessage.
					        statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is converted with ToString for the audit text, together
                            // with the change description.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + sUpdateLog);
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
			return value;
		}
		#endregion
		
		#region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
		/// 设置实体删除状态无效
        /// </summary>
		/// <param name="userInfo">BaseUserInfo</param>
		/// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row by Id through manager.SetDeleted with false as the second argument and
            // returns its count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike most writes, the audit entry is written before the business change,
                    // so it remains even if the change then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
							// Single manager call on the business connection, with no transaction
							// begun here.
							value = manager.SetDeleted(id, false);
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
            return value;
        }
        #endregion
		
		#region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
		/// 根据条件设置实体删除状态
        /// </summary>
		/// <param name="userInfo">BaseUserInfo</param>
		/// <param name="parameter">参数</param>
		/// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks the rows matching one name/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // A null condition value throws NullReferenceException in ToString here, before either
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the change, with the condition rendered as
                    // Key=Value.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
							// This manager overload takes only the pair, with no second argument
							// as in the Id and list forms.
							value = manager.SetDeleted(parameter);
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
            return value;
        }
        #endregion
		
		#region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
		/// 根据多个条件设置实体删除状态
        /// </summary>
		/// <param name="userInfo">BaseUserInfo</param>
		/// <param name="parameters">参数</param>
		/// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // List-condition form of SetDeleted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the change, with the condition list rendered as
                    // text.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
							// Passes false as the second argument, as the Id form does.
							value = manager.SetDeleted(parameters, false);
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
            return value;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号设置实体删除状态
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks the rows whose Code equals code. Unlike the other SetDeleted forms, its audit
            // entry follows the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int value = 0;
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
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // Builds the pair (FieldCode, code) and reuses the single-condition
                            // SetDeleted.
                            value = manager.SetDeleted(new KeyValuePair<string, object>(CardTypeDiscountEntity.FieldCode, code));
                            // Written only when the change has succeeded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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
            return value;
        }
        #endregion

		#region public string BatchAdd(BaseUserInfo userInfo, CardTypeDiscountEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
		/// 批量新增实体
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
		/// <param name="entities">实体组</param>
		/// <param name="statusCode">操作返回状态编码</param>
		/// <param name="statusMessage">操作返回状态描述</param>
		/// <returns>最后新增的主键</returns>
		public string BatchAdd(BaseUserInfo userInfo, CardTypeDiscountEntity[] entities, out string statusCode, out string statusMessage)
		{
            // Inserts several entities in one business transaction and returns only the key of the
            // last one added.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			// With an empty array the loop never runs and string.Empty is returned, yet the status
			// is still OKAdd and the empty transaction is committed.
			string value = string.Empty;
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
						    // The transaction begins before the manager is created and spans every
						    // insert.
						    businessDbHelper.BeginTransaction();
						    CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
						    // value is overwritten per entity, so with three entities the returned
						    // key is the third one's.
						    foreach (CardTypeDiscountEntity entity in entities)
							{
								value = manager.AddEntity(entity);
                                // One audit entry per insert. These live on the user center
                                // connection and remain if a later insert fails and the business
                                // transaction rolls back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + value + "）");
							}
						    // Status is set before the commit. If CommitTransaction throws, the
						    // exception propagates and the caller receives no out values.
						    statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// A failure in any insert rolls back all inserts made in this call.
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
			return value;
		}
		#endregion

		#region public int BatchUpdate(BaseUserInfo userInfo, CardTypeDiscountEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
		/// 批量更新实体
        /// </summary>
		/// <param name="userInfo">BaseUserInfo</param>
		/// <param name="entities">实体组</param>
		/// <param name="statusCode">操作返回状态编码</param>
		/// <param name="statusMessage">操作返回状态描述</param>
		/// <returns>影响行数</returns>
		public int BatchUpdate(BaseUserInfo userInfo, CardTypeDiscountEntity[] entities, out string statusCode, out string statusMessage)
		{
            // Updates several entities in one transaction and sums the affected counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			int value = 0;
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
							businessDbHelper.BeginTransaction();
							CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
							foreach (CardTypeDiscountEntity entity in entities)
							{
								// For each entity, the change description is taken before
								// UpdateEntity runs for that entity.
								string updateLog = manager.GetUpdateLog(entity);
								// For example, two entities that each update one row return 2.
								value += manager.UpdateEntity(entity);
                                // One audit entry per entity, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id："
                                    + entity.Id + "，" + updateLog);
							}
							// Status OKUpdate with its message, set once after the loop.
							statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rolls back every update made in this call.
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
			return value;
		}
		#endregion
		
		#region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
		/// 批量设置实体删除
        /// </summary>
		/// <param name="userInfo">BaseUserInfo</param>
		/// <param name="ids">Id组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks a set of rows by Id inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join on a null ids array throws here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry lists all ids and is written before the business change.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
							// The transaction wraps a single manager call that receives the whole
							// array.
							businessDbHelper.BeginTransaction();
							// Passes false as the second argument, matching the single-Id
							// SetDeleted.
							value = manager.SetDeleted(ids, false);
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
            return value;
        }
		#endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量设置实体删除
        /// </summary>
        /// <param name="userInfo">BaseUserInfo</param>
        /// <param name="codes">Code组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids, then marks those Ids inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code："
                + string.Join(",", codes));
            int value = 0;
            // Declared outside the try and filled by the lookup below.
            string[] sIds = null;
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
                            CardTypeDiscountManager manager = new CardTypeDiscountManager(businessDbHelper, userInfo);
                            // The Code-to-Id lookup runs before BeginTransaction, so it is not
                            // part of the transaction.
                            sIds = manager.GetProperties(CardTypeDiscountEntity.FieldCode, codes, CardTypeDiscountEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // Marks the resolved Ids with the same manager call BatchSetDelete
                            // uses.
                            value = manager.SetDeleted(sIds, false);
                            businessDbHelper.CommitTransaction();
                            // Audit entry written after the commit, listing the resolved Ids
                            // rather than the codes.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", sIds));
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
            // Total count reported by the manager for the resolved Ids.
            return value;
        }
        #endregion

		#endregion
	}
}
