/*
 * Exposes reads, writes and soft deletes on the tZLYouHuiPlanAllowTimes table as a service class
 * in which every data method follows one pattern. A call starts a debug timing and writes a text
 * log line. It then opens a helper on the user-center database, which holds only audit entries and
 * exception records. Next it opens a second helper on the business database and hands the real
 * work to a tZLYouHuiPlanAllowTimesManager built over that helper; the paged query uses DbLogic
 * instead. Each failure is recorded through the user-center helper and rethrown, and both helpers
 * are closed in finally blocks, so the debug end and the return are reached only on success.
 * Multi-row writes that take names and values, and all batch methods, run their loops inside a
 * business-database transaction, while their audit entries go through the separate user-center
 * connection and so stay outside that transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;
using System.Linq;
using System.Reflection;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tZLYouHuiPlanAllowTimes( 优惠计划设置）
	/// </summary>
     [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tZLYouHuiPlanAllowTimesService : MarshalByRefObject,ItZLYouHuiPlanAllowTimesService,ItZLYouHuiPlanAllowTimesServiceAuto
	{
		/// <summary>
		/// 服务名称
		/// </summary>
		private string serviceName = "tZLYouHuiPlanAllowTimes";
		/// <summary>
		/// 服务用户中心数据连接
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// 服务业务数据库连接
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region constructor
		/// <summary>
		/// 构造函数
		/// </summary>
		public tZLYouHuiPlanAllowTimesService()
		{

		}
		#endregion

		#region GetDataTable
		/// <summary>
		/// 获取数据表（名称条件）
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">列名</param>
		/// <param name="values">取值数组</param>
		/// <returns>数据列表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns a start marker that EndDebug takes back at the end of the method.
			// Every catch below rethrows, so EndDebug runs only when the call succeeds, and a
			// failed call leaves a start with no matching end.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Logging happens before any connection is opened, so bad arguments fail here first. A
			// null values array makes string.Join throw ArgumentNullException, and a null userInfo
			// throws NullReferenceException on RealName. With fieldName "Code" and values
			// {"A","B"}, the logged condition reads Code in (A,B).
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
			// This empty table lasts only until the manager's result replaces it. If the query
			// fails, the method throws instead, so the empty table is never handed back.
			DataTable dataTable = new DataTable(tZLYouHuiPlanAllowTimesEntity.TableName);
			// The user-center helper is created outside the try so that the outer finally can
			// close and dispose it even when its own Open throws. It stays open for the whole call
			// because both the audit entry and any exception record are written through it.
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				// Read methods write their audit entry before the query runs, so a request is
				// recorded even when the query then fails.
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
				// The business helper lives in a using block, so Dispose follows the Close in the
				// inner finally. The nested try lets a query error be recorded through the
				// still-open user-center helper before the outer finally closes it.
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// Rows are filtered by fieldName matching any entry of values and are
						// always ordered by the entity's sort-code column, since this overload
						// takes no sort argument.
						dataTable = manager.GetDataTable(fieldName, values, tZLYouHuiPlanAllowTimesEntity.FieldSortCode);
						// The name is set again after the call, so the returned table always
						// carries the entity's table name, whatever name the manager gave it.
						dataTable.TableName = tZLYouHuiPlanAllowTimesEntity.TableName;
					}
					catch (Exception ex)
					{
						// An exception raised in the inner block is logged here and rethrown. The
						// outer catch then catches it, logs it again and rethrows it, so one
						// failure produces two exception records before it reaches the caller.
						BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
						throw ex;
					}
					finally
					{
						// Close runs on both success and failure, and the using block's Dispose
						// follows it.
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
				// Reached on every path, including when Open on the user-center helper itself
				// threw, so the helper is always closed and disposed.
				userCenterDbHelper.Close();
				userCenterDbHelper.Dispose();
			}
			 // Reached only when no exception escaped the blocks above.
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">选择字段</param>
		/// <param name="whereSql">where条件</param>
		/// <param name="sort">排序</param>
		/// <returns>数据列表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// selectField, whereSql and sort may each be null. String concatenation turns a null
			// into empty text, so the log line still builds.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// A null or empty sort falls back to the entity's sort-code column, so the result
			// always has an explicit order. A caller-supplied sort such as "Id desc" passes
			// through unchanged.
			if(string.IsNullOrEmpty(sort))
			{
				sort = tZLYouHuiPlanAllowTimesEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tZLYouHuiPlanAllowTimesEntity.TableName);
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						// Opened inside the inner try so that a failure to connect to the business
						// database is also recorded through the user-center helper.
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// selectField and whereSql are forwarded unchanged, and sort is now never
						// empty. The where text comes from the caller as given.
						dataTable = manager.GetDataTable(selectField, whereSql, sort);
						dataTable.TableName = tZLYouHuiPlanAllowTimesEntity.TableName;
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			// The manager's table is returned with its name reset, or the method has already
			// thrown.
			return dataTable;
		}

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据列表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString formats the key-value conditions only for the text log. The list
            // itself goes to the manager untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + parameters.ParametersToString() + "，排序：" + sort);
            // Same default as the where-text overload: an empty sort becomes the sort-code column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tZLYouHuiPlanAllowTimesEntity.FieldSortCode;
            } 
            DataTable dataTable = new DataTable(tZLYouHuiPlanAllowTimesEntity.TableName);
            IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helper.Open(this.BusinessDbConnection);
                        tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper ,userInfo);
                        // The manager takes its arguments in a different order from this public
                        // signature: selectField first, then the condition list, then sort.
                        dataTable = manager.GetDataTable(selectField, parameters, sort);
                        dataTable.TableName = tZLYouHuiPlanAllowTimesEntity.TableName;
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
                userCenterDbHelper.Dispose();
            }
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the filtered table, renamed to the entity's table name.
            return dataTable;
        }
		#endregion

		#region GetDataTableByPage
		/// <summary>
		/// 取分页数据表Order By后面要加上ID，否则会报：在连接操作中指定类型的两个表达式不匹配错误。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">返回总记录数</param>
		/// <param name="sort">排序如：Id desc,SortCode Asc</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="pageSize">记录数</param>
		/// <param name="selectField">选择字段，默认为*</param>
		/// <param name="whereSql">查询语句 比如:select * table1 left join table2 on table1.a=table2.a 是column时，必须在column前面加table1.，否则会报column had ambiguous 模糊不清的</param>
		/// <param name="group">分组语句</param>
		/// <returns>数据列表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Only the page index is logged; the page size and the group clause are left out of
			// the text log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			// No default sort is applied in this method. Unlike GetDataTable, a null or empty sort
			// reaches DbLogic exactly as given.
			DataTable dataTable = new DataTable(tZLYouHuiPlanAllowTimesEntity.TableName);
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						// Paging goes straight through DbLogic rather than the manager, passing
						// the table name and the Id column as the key column the paged query is
						// built on. DbLogic assigns recordCount, and every failure path throws, so
						// the out parameter is definitely assigned whenever the method returns
						// normally.
						dataTable = DbLogic.GetDataTableByPage(helper,out recordCount,tZLYouHuiPlanAllowTimesEntity.TableName, tZLYouHuiPlanAllowTimesEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
						// The name is reset here for the same reason as in GetDataTable, so paged
						// and unpaged results carry the same table name.
						dataTable.TableName = tZLYouHuiPlanAllowTimesEntity.TableName;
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}
		#endregion

		#region GetEntity
		/// <summary>
		/// 获取实体（根据Id）
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">实体Id</param>
		/// <returns>实体</returns>
		public tZLYouHuiPlanAllowTimesEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The id is logged as text before any lookup, so even an id with no matching row
			// leaves a log line.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
			// entity stays null until the manager's result replaces it, and it is returned exactly
			// as GetEntity produced it.
			tZLYouHuiPlanAllowTimesEntity entity = null;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// The string id is handed to the manager as is, and the lookup is by the
						// Id column.
						entity = manager.GetEntity(id);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}
		/// <summary>
		/// 获取实体（根据Code）
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="code">实体Code</param>
		/// <returns>实体</returns>
		public tZLYouHuiPlanAllowTimesEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The text log names the method, while the audit entry below uses a separate fixed
			// label. Both are written on every call.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			tZLYouHuiPlanAllowTimesEntity entity = null;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// Lookup by the Code column goes through the manager's own GetEntityByCode
						// rather than through GetEntity.
						entity = manager.GetEntityByCode(code);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}
		#endregion

		#region GetIdByCode
		/// <summary>
		/// （名称条件）根据 Code 获取 Id
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="code">Code</param>
		/// <returns>Id</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			// returnString has no initial value. This compiles because every path that reaches the
			// return passes through the assignment in the inner try, and every other path throws.
			string returnString;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// A single condition, Code = code, selects the row, and the Id column is
						// read back as a string. For code "C01", the manager is asked for the Id
						// of the row whose Code equals C01.
						returnString = manager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanAllowTimesEntity.FieldCode, code), tZLYouHuiPlanAllowTimesEntity.FieldId);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnString;
		}
		#endregion

		#region GetNameByCode
		/// <summary>
		/// （名称条件）根据 Code 获取名称
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="code">编号</param>
		/// <returns>名称</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
			string returnString;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// Same lookup shape as GetIdByCode, keyed on Code but reading the Name
						// column instead of Id.
						returnString = manager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanAllowTimesEntity.FieldCode, code), tZLYouHuiPlanAllowTimesEntity.FieldName);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnString;
		}
		/// <summary>
		/// （名称条件）根据 Id 获取 Name
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="Id">Id</param>
		/// <returns>Name</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			string returnString;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// Here the condition is on the Id column and the Name column comes back.
						// The parameter is spelled Id with a capital letter and is used as it
						// stands.
						returnString = manager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanAllowTimesEntity.FieldId, Id), tZLYouHuiPlanAllowTimesEntity.FieldName);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnString;
		}
		#endregion

		#region GetProperty
		/// <summary>
		/// 根据ID取得某一列的值
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="id">ID值</param>
		/// <param name="targetField">需要的列名</param>
		/// <returns>列值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// targetField is any column name the caller chooses; it goes to the manager unchanged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
			string returnString;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// This overload always filters on the Id column. The caller's targetField
						// decides which column's value is returned as a string.
						returnString = manager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanAllowTimesEntity.FieldId, id), targetField);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnString;
		}

		/// <summary>
		/// 根据条件取得某一列的值
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="parameter">条件</param>
		/// <param name="targetField">返回列</param>
		/// <returns>属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() throws NullReferenceException when Value is null. That
			// happens before any connection is opened, so such a call leaves no audit or exception
			// record.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string returnString;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// The single key-value condition is passed through unchanged.
						returnString = manager.GetProperty(parameter, targetField);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnString;
		}

		/// <summary>
		/// 根据条件取得某一列的值
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="parameters">条件</param>
		/// <param name="targetField">返回列</param>
		/// <returns>属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The whole condition list is rendered once for the text log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + parameters.ParametersToString() + "，获取数据列：" + targetField);
			string returnString;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// All conditions in the list are handed to the manager together, and the
						// manager decides how they combine.
						returnString = manager.GetProperty(parameters, targetField);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnString;
		}

		/// <summary>
		/// 设置属性值
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="id">更新列的值</param>
		/// <param name="parameters">参数值</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // For writes, the text log records the new values, while the audit entry further down
            // records the change text the manager builds.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + parameters.ParametersToString());
			int count = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				// Write methods add no audit entry at the start. The entry is written after the
				// update succeeds so that it can carry the change text.
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						dbHelper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager executeManager = new tZLYouHuiPlanAllowTimesManager(dbHelper,userInfo);
                        // The log text is built from the id and the new values before the write is
                        // issued. Whatever it reads from the stored row therefore reflects the
                        // state before this update.
                        string logText = executeManager.GetUpdateLog(id, parameters);
						// count is the row count SetProperty reports for this id. No transaction
						// is opened here, so this single update stands on its own.
						count = executeManager.SetProperty(id, parameters);
						// This audit entry runs only if SetProperty returned without throwing. A
						// failed update leaves only the exception records.
						BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logText);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return count;
		}
		/// <summary>
		/// 设置属性值
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="whereParameter">条件列值</param>
		/// <param name="parameters">参数值</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString is applied both to the single where pair and to the update list,
            // giving the text log one readable condition and one readable change set.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + whereParameter.ParametersToString() + "），更新：（" + parameters.ParametersToString() + "）");
			int count = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						dbHelper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager executeManager = new tZLYouHuiPlanAllowTimesManager(dbHelper,userInfo);
						// The where condition is first turned into one Id through GetProperty, and
						// the update is then issued by that Id rather than by the condition
						// itself. The log text, the write and the audit entry all use that same
						// id.
						string id = executeManager.GetProperty(whereParameter, tZLYouHuiPlanAllowTimesEntity.FieldId);
						string logText = executeManager.GetUpdateLog(id, parameters);
						// As in the id overload, the update runs outside any transaction, and
						// count holds what this one SetProperty call reports.
						count = executeManager.SetProperty(id, parameters);
						BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + logText);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return count;
		}

		/// <summary>
		/// 设置属性值
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="whereParameters">条件列值</param>
		/// <param name="parameters">参数值</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both lists are rendered for the text log before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + whereParameters.ParametersToString() + "），更新：（" + parameters.ParametersToString() + "）");
			int count = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						dbHelper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager executeManager = new tZLYouHuiPlanAllowTimesManager(dbHelper,userInfo);
						// GetProperties returns the Id of every row matching the conditions. Each
						// id is then logged, updated and audited in turn.
						string[] ids = executeManager.GetProperties(whereParameters, tZLYouHuiPlanAllowTimesEntity.FieldId);
						// Unlike the name-and-values overloads below, this loop runs outside any
						// transaction. An exception stops it with the earlier rows already
						// updated, and count is not returned in that case.
						foreach (var id in ids)
						{
                            string logText = executeManager.GetUpdateLog(id, parameters);
                            // count accumulates across ids, so three matching rows each reporting
                            // 1 give a result of 3. An empty id array leaves it at 0.
                            count += executeManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return count;
		}

		/// <summary>
		/// 设置属性值
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="name">条件名称</param>
		/// <param name="values">条件值</param>
		/// <param name="parameter">参数值</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over values throws ArgumentNullException for a null array before any
            // connection opens. Values such as {1, 2} are logged as name:1,2.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + parameter.ParametersToString() + "）");
			int count = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						dbHelper.Open(this.BusinessDbConnection);
						// The transaction begins before the manager is built and before the Id
						// lookup. The lookup, every update and the commit therefore all run on
						// this one business-database transaction.
						dbHelper.BeginTransaction();
						tZLYouHuiPlanAllowTimesManager executeManager = new tZLYouHuiPlanAllowTimesManager(dbHelper,userInfo);
						// Ids come from the rows whose name column matches any entry of values.
						// When nothing matches, the loop is skipped, count stays 0 and an empty
						// transaction is committed.
						string[] ids = executeManager.GetProperties(name, values, tZLYouHuiPlanAllowTimesEntity.FieldId);
						foreach (var id in ids)
						{
                            // This uses the single-pair overloads of GetUpdateLog and SetProperty,
                            // so each row gets one column changed.
                            string logText = executeManager.GetUpdateLog(id, parameter);
                            count += executeManager.SetProperty(id, parameter);
                            // Audit entries go through the user-center helper, which is not part
                            // of the business transaction. An entry written here remains even if a
                            // later row fails and the updates are rolled back.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
						}
						// Commit happens only after every id has been updated, so the rows change
						// together or, through the rollback below, not at all.
						dbHelper.CommitTransaction();
					}
					catch (Exception ex)
					{
						// Rollback comes before logging, so the business transaction is undone
						// before the exception record is written.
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return count;
		}

		/// <summary>
		/// 设置属性值
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="name">条件名称</param>
		/// <param name="values">条件值</param>
		/// <param name="parameters">参数值</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same logging shape as the single-pair overload, with the update list rendered
            // through ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + parameters.ParametersToString() + "）");
			int count = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						dbHelper.Open(this.BusinessDbConnection);
						// As in the single-pair overload, the transaction covers the id resolution
						// and all updates.
						dbHelper.BeginTransaction();
						tZLYouHuiPlanAllowTimesManager executeManager = new tZLYouHuiPlanAllowTimesManager(dbHelper,userInfo);
						string[] ids = null;
						// name.ToLower() throws NullReferenceException for a null name. Because
						// this runs after BeginTransaction, that exception reaches the catch that
						// rolls back. Lowercasing makes "Id", "ID" and "id" all take the direct
						// path.
						if (name.ToLower() != "id")
							ids = executeManager.GetProperties(name, values, tZLYouHuiPlanAllowTimesEntity.FieldId);
						else
							ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
						foreach (var id in ids)
						{
                            string logText = executeManager.GetUpdateLog(id, parameters);
                            // count sums the rows reported for each id. Every id gets the full
                            // parameter list, so all listed columns change on each row.
                            count += executeManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
						}
						// Commit runs after the whole loop, and any exception before it leads to
						// the rollback below.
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return count;
		}

		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">IDs数组</param>
		/// <param name="updateField">更新字段</param>
		/// <param name="updateValues">更新值</param>
		/// <returns>影响行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Both arrays are joined for the log, so a null ids or updateValues array throws
			// ArgumentNullException before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int count = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				// A start entry is written before the batch runs, in addition to the one audit
				// entry per updated row inside the loop.
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// The lengths must match because the value at each position is written to
						// the row whose id sits at the same position. The check runs before the
						// transaction is begun, and the exception it raises passes through the
						// same catch blocks as any other failure.
						if (ids.Length != updateValues.Length)
						{
							Exception ex = new Exception("源键值数组与更新键值数组数量不符");
							BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
							throw ex;
						}
						helper.BeginTransaction();
						// iValue walks updateValues in step with the foreach over ids. For ids
						// {"a","b"} and updateValues {"1","2"}, row a gets 1 in updateField and
						// row b gets 2.
						int iValue = 0;
						foreach (string id in ids)
						{
							string logText = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[iValue]));
							// count adds up the rows reported by each single-column update, and
							// the returned total covers the whole batch.
							count += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[iValue]));
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
							iValue++;
						}
						// All updates are committed together only after the loop finishes.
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return count;
		}

		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">Codes数组</param>
		/// <param name="updateField">更新字段</param>
		/// <param name="updateValues">更新值</param>
		/// <returns>影响行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int count = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// The transaction starts after the manager is built, and no length check
						// comes before the loop.
						helper.BeginTransaction();
						int iValue = 0;
						// If updateValues has fewer entries than codes, updateValues[iValue]
						// throws IndexOutOfRangeException, and the catch below rolls the batch
						// back. Values beyond the number of codes are never read.
						foreach (string code in codes)
						{                            
							// The update is issued directly with a Code condition, without first
							// resolving an Id and without building an update log. The audit text
							// therefore records only the code, the field and the new value.
							count += manager.SetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanAllowTimesEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[iValue]));
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[iValue]);
							iValue++;
						}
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return count;
		}
		#endregion

		#region GetProperties
		/// <summary>
		/// 根据多个条件取得某一列的值集合
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="fieldName">查询的列名</param>
		/// <param name="values">查询的列值</param>
		/// <param name="targetField">返回列</param>
		/// <returns>列值集合</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The text log shows the condition in SQL-like form, for example Code in (A,B) -> Id.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			string[] returnString;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// Returns the targetField value of every row whose fieldName is among
						// values. BatchSetDeleteByCodes uses the manager's version of this lookup
						// to turn codes into ids.
						returnString = manager.GetProperties(fieldName, values, targetField);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnString;
		}

		/// <summary>
		/// 根据多个条件取得某一列的值集合
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="whereParameters">条件</param>
		/// <param name="targetField">返回列</param>
		/// <returns>列值集合</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The condition list and target column are logged before any connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + whereParameters.ParametersToString() + "，获取列值数组：" + targetField);
			string[] returnString;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// All whereParameters are passed together, and the values of targetField
						// from the matching rows come back as a string array.
						returnString = manager.GetProperties(whereParameters, targetField);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnString;
		}
		#endregion

		#region Add
		/// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">返回状态编码</param>
		/// <param name="statusMessage">返回状态信息信息</param>
		/// <returns>Id</returns>
		public string Add(BaseUserInfo userInfo, tZLYouHuiPlanAllowTimesEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
			// result and statusCode start empty, while statusMessage has no initial value. That
			// compiles because statusMessage is assigned in the try and every other path throws.
			string result = string.Empty;
			statusCode = string.Empty;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// AddEntity returns the new row's Id as a string. That Id becomes the
						// method's return value and appears in the audit text.
						result = manager.AddEntity(entity);
						// The OKAdd status is turned into text with ToString, and GetStateMessage
						// maps that text to the message returned through statusMessage.
						statusCode = StatusCode.OKAdd.ToString();
						statusMessage = manager.GetStateMessage(statusCode);
						// The audit entry comes after a successful insert, so it can record the
						// new Id. A failed insert leaves only exception records.
						BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region Update
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">返回状态编码</param>
		/// <param name="statusMessage">返回状态信息信息</param>
		/// <returns>影响行数</returns>
		public int Update(BaseUserInfo userInfo, tZLYouHuiPlanAllowTimesEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			int result = 0;
			statusCode = string.Empty;
			// logText is declared outside the try but is only used inside it, for the audit entry
			// after the update.
			string logText = string.Empty;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// The change text is taken from the entity before UpdateEntity runs,
						// keeping the same build-then-write order as SetProperty.
						logText = manager.GetUpdateLog(entity);
						// result is the count UpdateEntity reports. The status code below is set
						// to OKUpdate whatever that count is, including 0.
						result = manager.UpdateEntity(entity);
						statusCode = StatusCode.OKUpdate.ToString();
						statusMessage = manager.GetStateMessage(statusCode);
						// entity.Id is read after the update to label the audit entry.
						BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logText);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region SetDeleted
		/// <summary>
		/// 根据ID设置删除标志
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="id">ID</param>
		/// <returns>int</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			int result = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				// The audit entry is written before the flag is set, so the request is recorded
				// with its id even if SetDeleted then fails.
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// The id and the literal false go to the manager unchanged, and its
						// reported count is returned.
						result = manager.SetDeleted(id, false);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 根据条件设置删除标志
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="parameter">条件</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// A null parameter.Value throws NullReferenceException here, before any connection
			// opens. The same expression is used again for the audit text below.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int result = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// The single condition is wrapped in a one-element array to reach the
						// manager's array overload. Unlike the id and list overloads, no second
						// argument is passed here.
						result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 根据条件设置删除标志
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="parameters">条件</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + parameters.ParametersToString());
			int result = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				// The audit entry carries the rendered condition list and is written before the
				// business database is touched.
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + parameters.ParametersToString());
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// The condition list and false go to the manager unchanged. No transaction
						// is opened, since this is a single manager call.
						result = manager.SetDeleted(parameters, false);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 根据编号设置删除标志
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="code">编号Code</param>
		/// <returns>影响行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int result = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// Builds a one-element condition array of Code = code. Unlike the other
						// SetDeleted overloads, this method writes its audit entry only after the
						// call succeeds.
						result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tZLYouHuiPlanAllowTimesEntity.FieldCode, code) });
						BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region BatchAdd
		/// <summary>
		/// 批量新增实体
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体数组</param>
		/// </summary>
		/// <returns>Id</returns>
		public string BatchAdd(BaseUserInfo userInfo, tZLYouHuiPlanAllowTimesEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			string result = string.Empty;
			statusCode = string.Empty;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						// The transaction begins before the manager is built, so every insert in
						// the loop belongs to it.
						helper.BeginTransaction();
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						foreach (tZLYouHuiPlanAllowTimesEntity entity in entities)
						{
							// result is overwritten on each pass, so the method returns the Id of
							// the last entity added. For an empty array the loop does nothing, an
							// empty transaction commits, and the caller receives string.Empty with
							// the OKAdd status.
							result = manager.AddEntity(entity);
                            // One audit entry per inserted Id. These go through the user-center
                            // connection, so they remain even if a later insert fails and the
                            // batch is rolled back.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
						}
						statusCode = StatusCode.OKAdd.ToString();
						statusMessage = manager.GetStateMessage(statusCode);
						// The status values are set before the commit. If the commit throws, the
						// exception propagates and the caller gets no return value.
						helper.CommitTransaction();
					}
					catch (Exception ex)
					{
						// Rolling back undoes every insert of this call. Ids already written to
						// the audit log by then are not removed.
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region BatchUpdate
		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体数组</param>
		/// <param name="statusCode">返回状态编码</param>
		/// <param name="statusMessage">返回状态信息信息</param>
		/// <returns>影响行数</returns>
		public int BatchUpdate(BaseUserInfo userInfo, tZLYouHuiPlanAllowTimesEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			int result = 0;
			statusCode = string.Empty;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						helper.BeginTransaction();
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						foreach (tZLYouHuiPlanAllowTimesEntity entity in entities)
						{
                            string logText = manager.GetUpdateLog(entity);
							// result sums the counts from each UpdateEntity, so two entities each
							// reporting 1 give 2.
							result += manager.UpdateEntity(entity);
                            // entity.Id is concatenated directly, so a null Id appears as empty
                            // text rather than throwing.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logText);
						}
						statusCode = StatusCode.OKUpdate.ToString();
						statusMessage = manager.GetStateMessage(statusCode);
						// Commit runs after every entity has been updated and the status values
						// are set.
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region BatchSetDelete
		/// <summary>
		/// 批量设置删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">Id列表</param>
		/// <returns>影响行数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The ids are joined for the log, so a null array throws ArgumentNullException before
			// any connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
			int result = 0;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				// The audit entry lists every requested id and is written before the transaction
				// starts, so it stands even if the deletion is rolled back.
				BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						helper.BeginTransaction();
						// All ids go to the manager's array overload in one call, and the
						// transaction wraps that single call.
						result = manager.SetDeleted(ids, false);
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 批量设置删除标志（根据Code）
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">codes数组</param>
		/// <returns>影响行数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
			int result = 0;
			// ids is declared outside the try. It is assigned only by the lookup inside the inner
			// block.
			string[] ids = null;
			IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				userCenterDbHelper.Open(UserCenterDbConnection);
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						helper.Open(this.BusinessDbConnection);
						tZLYouHuiPlanAllowTimesManager manager = new tZLYouHuiPlanAllowTimesManager(helper,userInfo);
						// Codes are resolved to ids before BeginTransaction, so this read runs
						// outside the transaction. The resulting ids feed both SetDeleted and the
						// audit text.
						ids = manager.GetProperties(tZLYouHuiPlanAllowTimesEntity.FieldCode, codes, tZLYouHuiPlanAllowTimesEntity.FieldId);
						helper.BeginTransaction();
						result = manager.SetDeleted(ids, false);
						// Commit comes before the audit entry, so an entry is written only for
						// deletions that were committed.
						helper.CommitTransaction();
						// The audit text lists the resolved ids, not the codes the caller passed.
						// A code with no matching row simply contributes no id.
						BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
					}
					catch (Exception ex)
					{
						// Rollback covers only the SetDeleted call, since the code lookup ran
						// before the transaction began.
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
				userCenterDbHelper.Dispose();
			}
			 BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
	}
}
