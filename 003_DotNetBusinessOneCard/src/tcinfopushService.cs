/*
 * Exposes the tcinfopush table as a WCF service, and every public method here follows the same
 * frame. Each call starts a debug timer and writes a LogUtil text line. It then opens a
 * user-center database connection, used for audit entries through BaseLogManager and exception
 * records through BaseExceptionManager. Inside that, it opens a business database connection, on
 * which a tcinfopushManager does the read or write; the paged query uses DbLogic instead. Both
 * connections are closed in finally blocks, inner first, and exceptions are recorded and rethrown
 * to the caller. The batch writes and the SetProperty overloads that take a value array run their
 * business-side steps in one transaction; audit entries go through the user-center connection,
 * outside that transaction.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    // 注意: 使用“重构”菜单上的“重命名”命令，可以同时更改代码和配置文件中的类名“tcinfopushService”。
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tcinfopushService : MarshalByRefObject, ItcinfopushService, ItcinfopushServiceAuto
    {
        /// <summary>
        /// Used as the service label in every BaseLogManager entry and in the LogUtil text lines;
        /// no method here assigns it.
        /// </summary>
        private string serviceName = "tcinfopush";
        /// <summary>
        /// Read from BaseSystemInfo once, when the instance is created. Every method opens its
        /// user-center helper with this string, so a later change to BaseSystemInfo does not reach
        /// an instance that already exists.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Captured the same way as the user-center string. Every method opens its business helper
        /// with it, and it is a separate connection from the one used for audit and exception
        /// records.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region ItcinfopushService 成员

#region GetDataTable

        /// <summary>
        /// Returns the rows whose fieldName column matches any entry of values, always sorted by
        /// FieldSortCode, since this overload takes no sort argument. The values array is joined
        /// for the log line before any database work. A null array therefore throws
        /// ArgumentNullException there, before a connection is opened.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
			// The int returned by StartDebug is handed back to EndDebug at the end. EndDebug sits
			// after the using blocks, so a call that throws never reaches it.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Written before either connection opens, so even a call that later fails to connect
			// leaves this text line. A null userInfo throws here on RealName.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // A placeholder only: on success it is replaced by the manager's table. On failure the
            // exception propagates, so this instance is never returned.
            DataTable result = new DataTable(tcinfopushEntity.TableName);
            // The user-center helper is opened first and held for the whole call. The audit entry
            // and the exception records all go through it, including failures that happen on the
            // business side.
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// For reads, the audit entry is written before the business query runs. It
					// records the attempt even when the query later fails.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // Nested inside the user-center block so the business helper is closed first.
                    // This keeps the user-center connection open for the inner catch to record the
                    // exception.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // The sort is fixed to FieldSortCode here. The manager receives the
                            // column name and the raw values and builds the condition itself.
                            result = manager.GetDataTable(fieldName, values, tcinfopushEntity.FieldSortCode);
							// Reset after the query so the returned table always carries the
							// entity table name, whatever the manager set. WCF cannot serialize a
							// DataTable whose name is empty.
							result.TableName=tcinfopushEntity.TableName;
                        }
						catch (Exception ex)
                        {
							// The inner catch records the exception and rethrows it. The outer
							// catch then catches the same exception and records it again, so one
							// business-side failure produces two exception records.
							BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
							throw ex;
                        }
                        finally
                        {
                            // Runs on both success and failure. The using statement then disposes
                            // the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
				catch (Exception ex)
                {
					// Also sees failures from opening the user-center connection or writing the
					// audit entry. In that case it records through the same helper that just
					// failed.
					BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center helper is closed last, after every audit and exception
                    // record for this call has been written.
                    userCenterHelper.Close();
                }
            }

			// Reached only when no exception escaped, so failed calls are not timed.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }

        /// <summary>
        /// 获取数据表 
        /// 注意：
        /// 1 指定查询字段之间需用半角逗号“,”分开
        /// 2 不需要带 Where，传入 whereSQL 需拼接为 1=1 and f1 = 'xxx' and f2 = 'yyy'
        /// 3 传入 whereSQL 时需要避免引发 sql 注入漏洞，比如尽量在传值中只用半角单引号括起文本值 
        /// 4 指定默认排序字段在改类中定义为常量： FieldSortCode
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">指定查询字段</param>
        /// <param name="whereSql">拼接查询条件</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
			// The debug timer and the log line follow the same pattern as the first overload. This
			// one logs under the label of the second overload.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// whereSql is written to the text log verbatim, exactly as it will be handed to the
			// manager.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "获取数据表02" + "，返回DT：" + selectField + "，条件："+whereSql+"，排序："+ sort);
			// A null or empty sort is replaced with FieldSortCode, so a caller cannot ask for
			// unordered rows. For example, sort "" becomes FieldSortCode before the query runs.
			if (string.IsNullOrEmpty(sort))
			{
				sort=tcinfopushEntity.FieldSortCode;
			}

            // The placeholder table is replaced by the manager's result and never returned on
            // failure.
            DataTable result = new DataTable(tcinfopushEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// The audit entry is written before the query, so the attempt is recorded even
					// if the whereSql text fails on the database.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // selectField and whereSql reach the manager unchanged. Null values
                            // are passed on as null, and their handling belongs to the manager.
                            result = manager.GetDataTable(selectField, whereSql, sort);
							// The table name is forced back to the entity table name before the
							// result leaves the service, as in the first overload.
							result.TableName=tcinfopushEntity.TableName;
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取数据表 
        /// 注意：
        /// 1 指定查询字段之间需用半角逗号“,”分开
        /// 2 查询条件为列表，列表元素之间的表示“且”条件，传入的元素值为单引号括起的值（text@text）
        /// 3 Key内容为小于等于30个字符【自动横杠】，Value值为小于2000个字符【自动横杠】
        /// 4 需要带 Where，传入 parameters 查询参数在 parameters 中
        /// 5 指定默认排序字段在改类中定义为常量： FieldSortCode
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">指定查询字段</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null)
        {
			// Same timing frame as the other reads. EndDebug is skipped if anything below throws.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ConvertUtil.ParametersToString renders the condition list for the text line only.
			// The list itself is passed to the manager untouched.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "获取数据表03" + "，返回DT：" + selectField + "，条件："+ConvertUtil.ParametersToString(parameters)+"，排序："+ sort);
			// The sort default matches the whereSql overload: null or empty becomes FieldSortCode.
			if (string.IsNullOrEmpty(sort))
			{
				sort=tcinfopushEntity.FieldSortCode;
			}

            DataTable result = new DataTable(tcinfopushEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// The read is audited before it runs, under the label of the third overload.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // The manager takes selectField, parameters and sort in that order.
                            // This differs from the order of this method's own parameters, so
                            // check the order when editing the call.
                            result = manager.GetDataTable(selectField, parameters, sort);
							// The returned table is renamed to the entity table name for
							// serialization, whatever name the manager gave it.
							result.TableName=tcinfopushEntity.TableName;
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;
        }

       /// <summary>
       /// 获取数据表（分页查询）
       /// 注意：
       /// 1 指定查询字段之间需用半角逗号“,”分开
       /// 2 查询条件为列表，列表元素之间的表示“且”条件，传入的元素值为单引号括起的值（text@text）
       /// 3 Key内容为小于等于30个字符【自动横杠】，Value值为小于2000个字符【自动横杠】
       /// 4 需要带 Where，传入 parameters 查询参数在 parameters 中
       /// 5 指定默认排序字段在改类中定义为常量： FieldSortCode
       /// </summary>
       /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序字符串</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页记录数</param>
       /// <param name="selectField">指定查询字段</param>
        /// <param name="whereSql">拼接查询条件</param>
		/// <param name="group">分组信息</param>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
			// recordCount is an out parameter, so it must be assigned on every path that returns.
			// Catches rethrow, so the only returning path runs through the DbLogic call below.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// pageIndex is logged but pageSize and group are not, so the text log cannot show the
			// page size used.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "取分页数据表01" + "，分页取DT：" + selectField + "，条件："+whereSql+"，排序："+sort+"，页："+pageIndex);

            // The placeholder table is overwritten by the paged result.
            DataTable result = new DataTable(tcinfopushEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// The audit entry for the paged read is written before the query.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
							// Paging goes straight to DbLogic, not through the manager. DbLogic is
							// given the table name and FieldId and fills recordCount. Unlike the
							// second and third GetDataTable overloads, sort is not defaulted here,
							// so a null or empty sort reaches DbLogic as given.
							result = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tcinfopushEntity.TableName, tcinfopushEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// The table is renamed the same way as the non-paged reads before it
							// is returned.
							result.TableName=tcinfopushEntity.TableName;
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;
        }
#endregion

#region GetEntity
        /// <summary>
        ///  根据唯一主键获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键值</param>
        /// <returns>实体</returns>
        public tcinfopushEntity GetEntity(BaseUserInfo userInfo, string id)
        {
			// Starts the debug timer for the entity lookup by id.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The id is logged as text before any lookup.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "取实体01" + "，获取实体 Id："+ id);
 
            // Starts as null and is replaced by whatever manager.GetEntity returns. The service
            // adds no not-found handling of its own.
            tcinfopushEntity entity = null;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// The lookup is audited before it runs.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // The id string is passed through unchanged. What comes back for an id
                            // with no row is decided by the manager.
                            entity = manager.GetEntity(id);
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return entity;
        }

        /// <summary>
        ///  根据唯一编号获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号值</param>
        /// <returns>实体</returns>
        public tcinfopushEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
			// Same timing frame; the log line names the code being looked up.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法："+ "GetEntityByCode" + "，获取实体 Code：" + code);
			// null until the manager returns; this service returns that value as is.
			tcinfopushEntity entity = null;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// The audit entry is written before the lookup.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // Looks the entity up by its code value through the manager.
                            entity = manager.GetEntityByCode(code);
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return entity;
        }

        /// <summary>
        ///  根据唯一编号，获获取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体主键的值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");

            // Left unassigned on purpose. Every path that reaches the return goes through the
            // GetProperty call, because both catches rethrow, so the compiler accepts it.
            string result;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// The audit entry is written before the lookup runs.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // Reads the FieldId column of the row whose FieldCode equals code.
                            // Only one string comes back, so if several rows shared a code, the
                            // manager's query decides which one is returned.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tcinfopushEntity.FieldCode, code), tcinfopushEntity.FieldId);
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;
        }

        /// <summary>
        ///  根据唯一编号，获获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">名称所在行的编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法："+ "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");

            // Assigned only by the GetProperty call below; every other path rethrows.
            string result;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// Audited before the lookup.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // The same lookup as GetIdByCode, but it returns the FieldName column
                            // instead of FieldId.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tcinfopushEntity.FieldCode, code), tcinfopushEntity.FieldName);
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;
        }

        /// <summary>
        /// Reads the FieldName column of the row whose FieldId equals Id. It uses the same
        /// two-connection frame and the same audit label as GetNameByCode.
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法："+ "GetNameById" + "，根据 Id：" + Id + "，获取 Name");

            string result;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// Audited before the lookup.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
							// The condition is FieldId equal to Id, and FieldName is read through
							// the manager's single-value GetProperty.
							result = manager.GetProperty(new KeyValuePair<string, object>(tcinfopushEntity.FieldId, Id), tcinfopushEntity.FieldName);
                        }
						catch (Exception ex)
                        {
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
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }

#endregion

#region GetProperty

        /// <summary>
        /// Reads any column, named by targetField, from the row with FieldId equal to id.
        /// targetField is passed to the manager as a column name, unchanged.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Both the id and the requested column are logged before the lookup.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "GetProperty01" + "，根据 Id ："+id+" ，获取数据列："+ targetField);

            string result;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// Audited before the read.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // Wraps the id into a FieldId condition so the single-condition
                            // GetProperty of the manager can serve it.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tcinfopushEntity.FieldId, id), targetField);
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }

        /// <summary>
        /// 获取列的值
		/// 注意：
		/// 1 查询条件为列表，列表元素之间的表示“且”条件，传入的元素值为单引号括起的值（text@text）
		/// 2 Key内容为小于等于30个字符【自动横杠】，Value值为小于2000个字符【自动横杠】
		/// 3 需要带 Where，传入 parameter 查询参数在 parameter 中
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">返回字段</param>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() runs before any connection opens. A condition with a null
			// Value therefore throws NullReferenceException here.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列："+targetField);

            string result;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// Audited before the read.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // The caller's condition is passed through as given, so its Key must
                            // be a column name that the manager accepts.
                            result = manager.GetProperty(parameter, targetField);
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }

        /// <summary>
        /// 获取列的值
		/// 注意：
		/// 1 查询条件为列表，列表元素之间的表示“且”条件，传入的元素值为单引号括起的值（text@text）
		/// 2 Key内容为小于等于30个字符【自动横杠】，Value值为小于2000个字符【自动横杠】
		/// 3 需要带 Where，传入 parameters 查询参数在 parameters 中
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>指定列的内容</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The whole condition list is rendered for the log line. The list itself is passed to
			// the manager unchanged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列："+ targetField);

            string result;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// Audited before the read.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // The list overload of the manager combines all conditions. Only one
                            // string is returned, the targetField of the row that the manager's
                            // query yields.
                            result = manager.GetProperty(parameters, targetField);
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }
#endregion

#region SetProperty
        /// <summary>
        ///  更新一个实体的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">实体Id</param>
        /// <param name="parameters">要更新的列的名和值的列表</param>
        /// <returns>受影响的行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, Object>> parameters)
        {
			// Starts the timer for the update by id.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The id and the new values are logged before anything changes.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "SetProperty01" + "，根据id设置列值(Id:" + id +")："+ ConvertUtil.ParametersToString(parameters));

            // Stays 0 unless SetProperty returns, since every failure rethrows.
            int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, no audit entry is written here before the work. The single
                    // audit entry for an update is written after the change and carries the change
                    // log.
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // Taken before SetProperty runs, so the log text is computed against
                            // the row as it stood before this update.
                            string log = manager.GetUpdateLog(id, parameters);
                            // Applies every name/value pair in parameters to the row with this id.
                            // No transaction is opened, so the write stands on its own.
                            result = manager.SetProperty(id, parameters);
							// Written only after SetProperty returns. A failed update leaves
							// exception records but no audit entry.
							BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }


        /// <summary>
        ///  更新一个实体的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">指定实体的查询条件</param>
        /// <param name="parameters">要更新的列的名和值的列表</param>
        /// <returns>受影响的行数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, Object>> parameters)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ConvertUtil.ParametersToString has an overload for a single pair, used here for the
			// condition.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // Resolves the condition to a single id through GetProperty. Only that
                            // one row is updated, even if the condition matches more than one row.
                            string id = manager.GetProperty(whereParameter, tcinfopushEntity.FieldId);
                            // The change log is computed for the resolved id before the update.
                            string log = manager.GetUpdateLog(id, parameters);
                            // The update targets the looked-up id, not the original condition, so
                            // the change log and the update refer to the same row.
                            result = manager.SetProperty(id, parameters);
							// The audit entry records the resolved id together with the change
							// log.
							BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }


        /// <summary>
        /// 更新实体的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">指定实体的查询条件</param>
        /// <param name="parameters">要更新的列的名和值的列表</param>
        /// <returns>受影响的行数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, List<KeyValuePair<string, Object>> parameters)
        {
			// Starts the timer for the update by a list of conditions.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // Collects the id of every row matching all the conditions. Each id is
                            // then updated separately so each one gets its own change log.
                            string[] ids = manager.GetProperties(whereParameters, tcinfopushEntity.FieldId);
                            // No transaction wraps this loop. If one update fails, rows updated
                            // earlier in the loop stay updated while the exception is rethrown.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                // The counts are summed. For example, three matching ids that each
                                // return 1 give 3, and no matching ids gives 0 with no audit
                                // entries.
                                result += manager.SetProperty(id, parameters);
                                // One audit entry is written per id, straight after that id's
                                // update.
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }



        /// <summary>
        ///  更新一个实体的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">指定实体的查询条件的列名</param>
        /// <param name="values">指定实体的查询条件的列名的所有要匹配的值</param>
        /// <param name="parameter">要更新的列的名和值的列表</param>
        /// <returns>受影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, KeyValuePair<string, Object> parameter)
        {
			// values is joined for the log line, so a null array throws ArgumentNullException
			// before any work.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values)+ "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
							// The transaction begins before the manager is created, so the id
							// lookup and all updates run inside it on the business connection.
							businessDbHelper.BeginTransaction();

                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // Finds the ids of rows whose name column matches any entry of values.
                            string[] ids = manager.GetProperties(name, values, tcinfopushEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Uses the single-pair overloads of GetUpdateLog and SetProperty,
                                // because this method updates only one column.
                                string log = manager.GetUpdateLog(id, parameter);
                                // Each id's count is added to the running total.
                                result += manager.SetProperty(id, parameter);
                                // Audit entries go through the user-center connection, which holds
                                // no transaction. A later rollback on the business side leaves
                                // these entries in place.
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }

							// The commit comes after every id has been updated, so either all
							// updates stay or, on an exception, none do.
							businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
							// Undoes every business-side update made in this call. The exception
							// is then recorded and rethrown, and the outer catch records it once
							// more.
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
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }


        /// <summary>
        ///  更新一个实体的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">指定实体的查询条件的列名</param>
        /// <param name="values">指定实体的查询条件的列名的所有要匹配的值</param>
        /// <param name="parameters"> 要更新的列的名和值的键值列表</param>
        /// <returns>受影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, List<KeyValuePair<string, Object>> parameters)
        {
			// Same shape as the single-pair overload, but each row receives the whole parameters
			// list.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values)+ "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
							// The transaction is opened before any lookup, as in SetProperty04.
							businessDbHelper.BeginTransaction();

                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // Any casing of "id" skips the lookup, and the values are used as ids
                            // directly, with null entries kept as null. For example, name "ID"
                            // with values {5, 7} gives ids {"5", "7"}, while any other name goes
                            // through GetProperties. A null name throws here, and the catch rolls
                            // the transaction back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tcinfopushEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // One change log, one update and one audit entry per id, all inside
                            // the transaction.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                // The full parameters list is applied to each id, and the counts
                                // are summed into result.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }

							// Committed only after the loop finishes without an exception.
							businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
							// The rollback undoes the updates, but audit entries already written
							// through the user-center connection stay.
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }

#endregion

#region 批量更新
        /// <summary>
        ///  按主键Id，批量更新某个列的值（一个Id对应一个值，支持设置为空）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id列表</param>
        /// <param name="updateField">更新的列名</param>
        /// <param name="updateValues">准备更新的值</param>
        /// <returns>受影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
			// Starts the timer for the paired batch update by id.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Both ids and updateValues are joined for the log line, so either one being null
			// throws before any work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法："+ "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",",ids) + "），对应更新（列" + updateField+ "的值 " + string.Join(",", updateValues) + "）");

			int result = 0;
			using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// A start entry is written first, and one more audit entry follows for each
					// row updated below.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. For example, three ids with two values throws before any row
                            // is touched.
                            if (!(ids.Length == updateValues.Length))
                            {
                                // The exception message states that the source key array and the
                                // update value array differ in count.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
								// Recorded here, and the same exception is recorded again by the
								// inner and outer catch clauses as it rises.
								BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
								throw ex;
                            }

                            // The transaction begins only after the length check passes.
                            businessDbHelper.BeginTransaction();

                            // Tracks the position in updateValues that belongs to the current id.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                //使用事务
                                string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField,updateValues[i]));
                                // Sets updateField on id to the value at the same index; a null
                                // value is passed through as given. For example, ids {"a", "b"}
                                // with values {"x", null} update a with "x" and b with null.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								// Per-row audit entries go through the user-center connection and
								// are not part of the business transaction.
								BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:"+id+")："+log);
                                // Advanced after each row so the next id reads the next value.
                                i++;
                            }

                            // Commits all paired updates together.
                            businessDbHelper.CommitTransaction();
                        }
						catch (Exception ex)
                        {
							// Undoes the updates made so far. This catch also handles the
							// length-mismatch exception raised before BeginTransaction.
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
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			return result;

        }

        /// <summary>
        ///  按编号Code，批量更新某个列的值（一个Code一个值，支持设置为空）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">更新的列名</param>
        /// <param name="updateValues">准备更新的值</param>
        /// <returns>受影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
			// Starts the timer for the paired batch update by code.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// codes and updateValues are joined for the log line, so a null array of either throws
			// before any work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法："+ "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField+ "的值 " + string.Join(",", updateValues) + "）");

			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);

                            // One transaction covers all codes. Unlike SetBatchProperties, there
                            // is no length check before it begins.
                            businessDbHelper.BeginTransaction();
                            int i = 0;
                            // Each code is paired with updateValues at the same index. If there
                            // are fewer values than codes, the index runs past the end, throws
                            // IndexOutOfRangeException and rolls everything back; extra values are
                            // ignored. For example, three codes with two values fail on the third
                            // code.
                            foreach (string code in codes)
                            {
                                // The update goes through a FieldCode condition rather than an id,
                                // and no change log is built. Every row the manager matches for
                                // that code is affected, and the returned count is added to
                                // result.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tcinfopushEntity.FieldCode,code), new KeyValuePair<string, object>(updateField, updateValues[i]));
								// The audit text records the code, the column and the new value
								// directly, instead of a computed change log.
								BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code("+ code +")，字段（"+ updateField+"）："+updateValues[i]);
                                // Advanced after each code to keep the pairing.
                                i++;
                            }

                            // Committed once, after every code has been processed.
                            businessDbHelper.CommitTransaction();
                        }
						catch (Exception ex)
                        {
							// The rollback undoes the business updates, but the per-code audit
							// entries stay.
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
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			return result;

        }



#endregion

#region GetProperties

        /// <summary>
        ///  获取列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">指定实体的查询条件的列名</param>
        /// <param name="values">指定实体的查询条件的列名的所有要匹配的值</param>
        /// <param name="targetField">要获取的列的名</param>
        /// <returns>指定列的内容</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
			// fieldName and the joined values are logged; a null values array throws at this line.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values)+ ")，获取列数组：" + targetField);

			string[] result;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// Audited before the read.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // Returns the targetField value of every row whose fieldName matches
                            // any entry of values. The array comes straight from the manager.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }

        /// <summary>
        ///  获取列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">指定实体的查询条件</param>
        /// <param name="targetField">要获取的列的名</param>
        /// <returns>指定列的内容</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, string targetField)
        {
			// The condition list is rendered for the log line only.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters)+ "，获取列值数组：" + targetField);

            string[] result;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// Audited before the read.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // All conditions are combined by the manager, and one targetField
                            // value comes back for each matching row.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }

#endregion

#region 通用新增/更新

        /// <summary>
        /// 添加 
        /// </summary>		
		public string Add(BaseUserInfo userInfo, tcinfopushEntity entity, out string statusCode, out string statusMessage)
        {
			// Starts the timer for a single insert.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "Add");

            // Holds the string that AddEntity returns, which is also written to the audit entry as
            // the new Id.
            string result = string.Empty;
			// statusCode is cleared first. statusMessage is assigned only inside the try block,
			// which the compiler accepts because every failing path rethrows.
			statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // AddEntity runs without a transaction, so the insert stands on its
                            // own.
                            result = manager.AddEntity(entity);
							// The status is set only after the insert returns, so a caller never
							// sees OKAdd for a failed insert.
							statusCode = StatusCode.OKAdd.ToString();
							// The manager turns the status code into its message text.
							statusMessage = manager.GetStateMessage(statusCode);
							// The audit entry is written after the insert and records the returned
							// id.
							BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;
        }

        /// <summary>
        /// 修改 
        /// </summary>
		public int Update(BaseUserInfo userInfo, tcinfopushEntity entity, out string statusCode, out string statusMessage)
        {
			// Starts the timer for a single entity update.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "Update");
			
            // Stays 0 unless UpdateEntity returns.
            int result = 0;
			statusCode = string.Empty;
			// Declared outside the helper blocks, but it is filled and used only inside the
			// business block.
			string log=string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
							// Computed from the entity before UpdateEntity runs, so the log
							// compares against the stored row prior to this update.
							log = manager.GetUpdateLog(entity);
                            // The whole entity is written back through the manager without a
                            // transaction.
                            result = manager.UpdateEntity(entity);
							// OKUpdate is set only after a successful update, and the message text
							// is taken from the manager.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// The audit entry is written after the change and carries the entity
							// Id and the change log.
							BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
						}
						catch (Exception ex)
						{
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			return result;
		}
#endregion

#region 删除
		/// <summary>
		/// 通用 - 根据 ID 删除
		/// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
			// Starts the timer for the delete by id.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The id is logged as text before the delete.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "SetDeleted01" + "，Id（"+ id + "）");
			
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// The audit entry is written before the delete runs, so an attempt that fails
					// is still recorded.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（"+id+"）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
							// The id and false are handed to the manager's SetDeleted. The same
							// second argument is passed by SetDeleted03 and by both batch deletes.
							result = manager.SetDeleted(id,false);
							
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }

		/// <summary>
		/// 通用 - 根据指定条件删除 - 返回影响行数
		/// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() runs before any database work, so a condition with a null
			// Value throws here.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString() );
			
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// Audited before the delete, with the same condition text as the log line.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
							// The single condition is wrapped into a one-element array for the
							// manager's array overload; no second argument is passed here.
							result = manager.SetDeleted(new KeyValuePair<string, object>[]{parameter} );
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }

		/// <summary>
		/// 通用 - 根据指定查询条件删除
		/// </summary>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The parameters list is rendered for both the text log and the audit entry.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
		
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// Audited before the delete runs.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
							// The condition list and false are passed to the manager as given.
							result = manager.SetDeleted(parameters,false);
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;

        }

		/// <summary>
		/// 通用 - 按编号置删除状态 - 返回受影响的行数
		/// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
			// Starts the timer for the delete by code.
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法："+ "SetDeletedByCode" + "，Code（"+ code+"）");
			
			// Holds the manager's return from the delete.
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written before the work here; it comes after the delete
                    // succeeds.
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
							// The code becomes a one-element FieldCode condition array. Every row
							// the manager matches for that code is affected.
							result = manager.SetDeleted(new KeyValuePair<string, object>[]{new KeyValuePair<string, object>(tcinfopushEntity.FieldCode,code)});

							// Written only after the delete returns, unlike SetDeleted01 to
							// SetDeleted03, which audit before acting.
							BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
						catch (Exception ex)
                        {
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;
        }
#endregion

#region 批量新增/批量更新/批量置删除
        /// <summary>
        /// Inserts every entity inside one business transaction. It returns the id from the last
        /// AddEntity call, not a list of ids. An empty array returns string.Empty but still reports
        /// OKAdd.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tcinfopushEntity[] entities, out string statusCode, out string statusMessage)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法："+ "BatchAdd");
			
			string result = string.Empty;
			// Cleared first. statusMessage is set only on the success path, since every failing
			// path rethrows.
			statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is created, so every
                            // AddEntity call runs inside it.
                            businessDbHelper.BeginTransaction();

                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);

                            // Entities are inserted in array order, and each insert is audited
                            // straight away.
                            foreach (tcinfopushEntity entity in entities)
                            {
                                // result is overwritten on each pass, so only the last new id
                                // survives the loop.
                                result = manager.AddEntity(entity);
                                // Audit entries go through the user-center connection. They are
                                // not undone if the business transaction later rolls back.
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }

							// Set only after all inserts have succeeded.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
                            // Committed after the status is computed. A failure in GetStateMessage
                            // therefore rolls back every insert.
                            businessDbHelper.CommitTransaction();
                        }
						catch (Exception ex)
                        {
							// Undoes all inserts from this call before the exception is recorded
							// and rethrown.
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
            return result;
        }

		/// <summary>
		/// Updates every entity inside one business transaction and returns the sum of the
		/// UpdateEntity results.
		/// </summary>
		public int BatchUpdate(BaseUserInfo userInfo, tcinfopushEntity[] entities, out string statusCode, out string statusMessage)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "BatchUpdate");
			
			int result = 0;
			// Cleared first; statusMessage is assigned only when the whole batch succeeds.
			statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers every entity update below.
                            businessDbHelper.BeginTransaction();

                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);

                            foreach (tcinfopushEntity entity in entities)
                            {
								// Computed for each entity before its own update, so each log
								// reflects that row as stored before the change.
								string log = manager.GetUpdateLog(entity);
                                // The counts are summed. For example, four entities that each
                                // return 1 give 4.
                                result += manager.UpdateEntity(entity);
								// Each entity gets its own audit entry with its Id and change log,
								// outside the business transaction.
								BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id："+ entity.Id+"，" + log);
                            }

							// Reported only when every entity has been updated.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// Committed after the status message is obtained. An exception at that
							// point rolls back all updates.
							businessDbHelper.CommitTransaction();
                            
                        }
						catch (Exception ex)
                        {
							// Undoes every update from this call; the audit entries already
							// written stay.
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			return result;
        }

        /// <summary>
        /// 通过Id批量置删除
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ids is joined here, so a null array throws ArgumentNullException before any
			// connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "BatchSetDelete" + "，批量设置删除标志 ids："+ string.Join(",", ids));

            int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
					// A single audit entry listing all ids is written before the transaction
					// starts, so it remains even if the delete fails.
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
							// The transaction begins after the manager is created. Only the delete
							// call below runs inside it.
							businessDbHelper.BeginTransaction();

							// The whole ids array and false go to the manager in one call. The
							// returned value becomes the result.
							result = manager.SetDeleted(ids,false);

							// Committed right after the single delete call.
							businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
                        {
							// Undoes the delete, then records and rethrows the exception.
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			return result;

        }

        /// <summary>
        /// 通过编码清除数据
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
			int debugStartTime= BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// codes is joined for the log line, so a null array throws before any work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+ "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));

            int result = 0;
			// Filled by the id lookup below and reused both for the delete and for the audit text.
			string[] ids = null;

            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tcinfopushManager manager = new tcinfopushManager(businessDbHelper, userInfo);
                            // Resolves the codes to ids before the transaction begins, so this
                            // lookup is not part of it.
                            ids = manager.GetProperties(tcinfopushEntity.FieldCode, codes, tcinfopushEntity.FieldId);

                            // Only the delete is wrapped in the transaction.
                            businessDbHelper.BeginTransaction();

							// Deletes by the looked-up ids, not by the codes. Codes with no
							// matching row simply contribute no id.
							result = manager.SetDeleted(ids,false);

							// Committed before the audit entry is written.
							businessDbHelper.CommitTransaction();
							// Written only after a successful commit. It lists the resolved ids
							// rather than the codes the caller passed.
							BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (Exception ex)
                        {
							// Undoes the delete. An exception thrown during the id lookup also
							// lands here, before the transaction was begun.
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

			// Reached only when both connections closed without a rethrown exception.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			return result;

        }
        #endregion 
        #endregion

    }
}
