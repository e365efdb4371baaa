/*
 * Exposes the tActivitySessionLock table as a WCF service. Each public method opens a user-center
 * connection, used only for operation and exception logging, and a business connection, where a
 * tActivitySessionLockManager built over it does the data work. Every method runs in the same
 * order: StartDebug and a text log line, open the center connection, open the business connection,
 * do the work, close business then center, then EndDebug. Query methods add their operation log
 * entry before touching the business data, while property and entity edits add theirs after the
 * write so the entry can carry the change text. Methods that call BeginTransaction commit after
 * their work and roll back on any exception. No state is shared between calls apart from the three
 * fields set at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>半自动分层 服务</summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tActivitySessionLockService : MarshalByRefObject, ItActivitySessionLockService, ItActivitySessionLockServiceAuto
    {
		#region 构造函数

        /// <summary>
        /// Label passed as the service name to every BaseLogManager entry this class writes; no
        /// query uses it.
        /// </summary>
        private string serviceName = "tActivitySessionLock";
        /// <summary>
        /// Connection string for the user-center database, where the operation and exception logs
        /// go. It is read from BaseSystemInfo when the instance is constructed, so a later change
        /// to BaseSystemInfo does not reach an existing instance.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the tActivitySessionLock rows;
        /// like the user-center string, it is read once at construction.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		/// <summary>构造函数</summary>
        public tActivitySessionLockService()
		{
		}

		#endregion

		#region 返回DataTable的查询
		
		#region 根据字段名多个值范围查询（已优化）

		/// <summary>根据字段名数组查询数据，返回DataTable增加性能</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="fieldName">查询字段名</param>
		/// <param name="values">查询字段值数组</param>
		/// <returns>符合条件的记录</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that EndDebug takes back at the end. EndDebug is
            // reached only on the success path, because every catch below rethrows.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log line is written before any connection opens. userInfo must be non-null
            // because RealName is read here, and a null values array makes string.Join throw
            // ArgumentNullException at this point.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

			// The placeholder is named after the table; on success the manager's result replaces
			// it.
			DataTable receiveDT = new DataTable(tActivitySessionLockEntity.TableName);
            // The outer helper talks to the user-center database and is used only for logging. It
            // stays open for the whole call, so exceptions from the business work can still be
            // recorded through it.
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helperCenter.Open(UserCenterDbConnection);
                    // Read methods record their operation log entry here, before the query runs,
                    // so an entry exists even if the query later throws.
                    BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A separate helper is opened against the business database. Because it is
                    // nested inside the center block, the business connection is always closed
                    // before the center one.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
                            // This overload gives the caller no sort choice: the manager receives
                            // the field, the value list and FieldSortCode as the order.
                            receiveDT = manager.GetDataTable(fieldName, values, tActivitySessionLockEntity.FieldSortCode);
                            // The table name is set again on the manager's result, so the returned
                            // table always carries the entity's table name, which DataTable
                            // serialization to a WCF client needs.
                            receiveDT.TableName = tActivitySessionLockEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The inner catch records the exception on the center connection and
                            // rethrows. The outer catch then receives the same exception and
                            // records it again, so one business failure produces two LogException
                            // calls.
                            BaseExceptionManager.LogException(helperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both the success and the failure
                            // path, before control leaves its using block.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening or logging on the center connection, as well
                    // as exceptions rethrown by the inner block.
                    BaseExceptionManager.LogException(helperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helperCenter.Close();
                }
            }

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return receiveDT;
        }

		#endregion
		
		#region 根据条件获取数据表02
		
		/// <summary>根据条件获取数据表02</summary>
		/// <param name="userInfo">用户基本信息</param>
        /// <param name="selectField">返回DT的字段列，查询全部为 “ * ”或null</param>
        /// <param name="whereSql">实体类属性对应的数据库表字段名,范例：" where 1=1 and Name like ‘%Name%’"</param>
        /// <param name="sort">排序，使用数据实体类属性名,范例：“ Id desc, Age asc”</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to FieldSortCode, so the manager always gets an
            // order. For example, sort "" becomes FieldSortCode, while " Id desc" is passed on
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionLockEntity.FieldSortCode;
            }

			DataTable receiveDT = new DataTable(tActivitySessionLockEntity.TableName);
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// selectField and whereSql reach the manager exactly as the caller
							// wrote them. A null selectField is documented to mean all columns,
							// and whereSql is SQL text whose content alone decides the filter.
							receiveDT = manager.GetDataTable(selectField, whereSql, sort);
							receiveDT.TableName = tActivitySessionLockEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveDT;
		}

        #endregion

		#region 根据条件获取数据表03
		
		/// <summary>根据条件获取数据表03</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="parameters">数组参数</param>
		/// <param name="selectField">返回DT的字段列，查询全部为 “ * ”或null</param>
        /// <param name="sort">排序，使用数据实体类属性名,范例：“ Id desc, Age asc”</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list only for the text log; the
            // list itself goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same fallback as the whereSql overload: a null or empty sort becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionLockEntity.FieldSortCode;
            }

			DataTable receiveDT = new DataTable(tActivitySessionLockEntity.TableName);
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// Conditions arrive as field/value pairs instead of SQL text. The
							// manager call takes selectField first and parameters second, which is
							// a different order from this method's own signature.
							receiveDT = manager.GetDataTable(selectField, parameters, sort);
							receiveDT.TableName = tActivitySessionLockEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveDT;
		}

		#endregion

		#region 分页获取数据表

		/// <summary>分页获取数据表</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="recordCount">返回记录条数</param>
		/// <param name="sort">排序，实体类属性名【注意与表字段区分】</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回DT的字段列，查询全部为 “ * ”或null</param>
        /// <param name="whereSql">表字段条件</param>
		/// <param name="group">是否分组，为null或“”表示不分组</param>
		/// <returns>符合条件的记录</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			
			DataTable receiveDT = new DataTable(tActivitySessionLockEntity.TableName);
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							// Paging goes through DbLogic directly, not the manager. The call
							// passes the table name and FieldId along with the caller's sort, page
							// index, page size, columns, where text and group. Unlike the other
							// table queries, sort has no default here, so an empty sort reaches
							// DbLogic as it is.
							receiveDT = DbLogic.GetDataTableByPage(helper, out recordCount, tActivitySessionLockEntity.TableName, tActivitySessionLockEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// recordCount is an out parameter that only the DbLogic call assigns.
							// The method can return normally only after that call has succeeded,
							// since every failure rethrows, so a caller always receives it set.
							receiveDT.TableName = tActivitySessionLockEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveDT;
		}

		#endregion

		#endregion

		#region 返回Entity的查询

		#region 获取数据实体

		/// <summary>获取数据实体</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="id">主键</param>
		/// <returns>符合条件的记录</returns>
        public tActivitySessionLockEntity GetEntity(BaseUserInfo userInfo, string id)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
			
			// Stays null until the manager answers; whatever GetEntity returns, null included, is
			// handed back unchanged.
			tActivitySessionLockEntity receiveEntity = null;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// Lookup by primary key; the id string is passed to the manager
							// unchanged.
							receiveEntity = manager.GetEntity(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveEntity;
		}

		#endregion
		
		#region 根据编号查询实体

		/// <summary>根据编号查询实体，没有返回空</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="code">业务数据编号</param>
		/// <returns></returns>
		public tActivitySessionLockEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);
			
			// The summary promises null when no row has the code. The value comes straight from
			// manager.GetEntityByCode with no further check.
			tActivitySessionLockEntity entity = null;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							entity = manager.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}

		#endregion

		#endregion

		#region 查询（属性）

		#region 根据编号获取流水ID

		/// <summary>根据编号获取流水ID</summary>
        /// <param name="userInfo">用户基本信息</param>
		/// <param name="code">业务数据编号</param>
		/// <returns>Id数组</returns>
		public string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
			
			// Left unassigned until the manager call. C# definite-assignment rules accept the
			// return below because every path that skips the assignment ends in a throw.
			string receiveString;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// Finds a row whose FieldCode equals code and reads its FieldId. A
							// single string comes back, so when several rows share a code, only
							// one value is returned.
							receiveString = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionLockEntity.FieldCode, code), tActivitySessionLockEntity.FieldId);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveString;
		}

		#endregion
		
		#region 获取对应的名称
		
		/// <summary>根据编号获取名称</summary>
        /// <param name="userInfo">用户基本信息</param>
		/// <param name="code">业务数据编号</param>
		/// <returns>名称</returns>
		public string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
			
			string receiveString;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// Same single-value lookup as GetIdByCode, but it reads FieldName
							// instead of FieldId.
							receiveString = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionLockEntity.FieldCode, code), tActivitySessionLockEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveString;
		}

        /// <summary>根据Id获取名称</summary>
        /// <param name="userInfo">用户基本信息</param>
        /// <param name="Id">数据表主键</param>
        /// <returns>名称</returns>
        public string GetNameById(DotNet.Utilities.BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");

            string receiveString;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
                            // The key is FieldId and the target is FieldName, which makes this the
                            // primary-key counterpart of GetNameByCode.
                            receiveString = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionLockEntity.FieldId, Id), tActivitySessionLockEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(helperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return receiveString;
        }

		#endregion
	
		#region 根据Id查询某行某列的值

		/// <summary>根据ID获取一个指定的属性字段表值</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="id">数据表主键</param>
		/// <param name="targetField">目标列</param>
		/// <returns>字段对应的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string receiveString;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// targetField is any column name the caller supplies, while the
							// condition is fixed to FieldId equal to id.
							receiveString = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionLockEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveString;
		}

		#endregion

		#region 根据条件查询某行某列的值

		/// <summary>根据条件获取一个指定的属性字段表值</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="parameter">条件</param>
		/// <param name="targetField">目标列</param>
		/// <returns>字段对应的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null, because ToString() is called on it here, before
            // either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			
			string receiveString;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// The single condition pair is forwarded as it is; when several rows
							// match, the manager decides which value answers.
							receiveString = manager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveString;
		}

		/// <summary>根据条件获取一个指定的属性字段表值</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="parameters">条件</param>
		/// <param name="targetField">目标列</param>
		/// <returns>字段对应的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			
            string receiveString;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// The whole condition list goes to the manager in one call, and one
							// string comes back no matter how many rows match.
							receiveString = manager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveString;
		}

		#endregion

		#region 设置列的值
		
		#region 设置某主键对应行的数据列
		
		/// <summary>设置某主键对应行的数据列</summary>
        /// <param name="userInfo">用户基本信息</param>
		/// <param name="id">主键</param>
        /// <param name="parameters">表字段名、字段值</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			
			// The count starts at 0 and is replaced by the manager's result. A failure rethrows
			// instead of returning 0.
			int affectCount = 0;
			
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Edit methods add no log entry on opening; their entry follows the change so
					// it can carry the update text.
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// GetUpdateLog is called before SetProperty, so whatever it reads from
							// the stored row reflects the values before this write.
							string updateLog = manager.GetUpdateLog(id, parameters);
							// The id is cast to object to select the manager overload that takes a
							// key object. The result is the number of rows affected.
							affectCount = manager.SetProperty((object)id, parameters);
							// The log entry is written only after the update succeeds; if
							// SetProperty throws, only the exception log is recorded.
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return affectCount;
		}
		
		#endregion
		
		#region 设置符合条件记录的数据列
		
		/// <summary>设置符合条件记录的数据列</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="whereParameter">条件参数</param>
		/// <param name="parameters">表字段名、字段值</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			
			int affectCount = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// The condition is first resolved to one id through GetProperty, and
							// that id is then updated as in the id-based overload. If more than
							// one row matches, only the returned id changes, unlike the list
							// overload below, which loops over every match.
							string id = manager.GetProperty(whereParameter, tActivitySessionLockEntity.FieldId);
							string updateLog = manager.GetUpdateLog(id, parameters);
							affectCount = manager.SetProperty((object)id, parameters);
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return affectCount;
		}
		
		/// <summary>设置符合条件记录的数据列</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="whereParameters">条件参数</param>
		/// <param name="parameters">表字段名、字段值</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			
			int affectCount = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// GetProperties returns every matching id, so each match is logged and
							// updated in turn. An empty result leaves affectCount at 0.
							string[] ids = manager.GetProperties(whereParameters, tActivitySessionLockEntity.FieldId);
							// This overload opens no transaction, so if one row's update throws,
							// rows updated in earlier iterations stay changed.
							foreach (string id in ids)
							{
								string updateLog = manager.GetUpdateLog(id, parameters);
								// affectCount sums the per-row counts; for example, three matching
								// ids that each report 1 give 3.
								affectCount += manager.SetProperty((object)id, parameters);
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return affectCount;
		}
		
		#endregion
		
		#region 设置符合条件数组记录的数据列

		/// <summary>设置符合条件数组记录的数据列</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="name">字段名</param>
		/// <param name="values">对应数组值</param>
		/// <param name="parameter">参数</param>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // For the log line, string.Join over the object array uses each element's ToString; a
            // null values array throws here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			
			int affectCount = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							// The transaction is opened on the business helper before the id
							// lookup, so the lookup, the updates and the commit all run within it.
							helper.BeginTransaction();
							
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// Ids of the rows selected by name and values are fetched first, and
							// the single parameter pair is then applied to each of them.
							string[] ids = manager.GetProperties(name, values, tActivitySessionLockEntity.FieldId);
							foreach (string id in ids)
							{
								string updateLog = manager.GetUpdateLog(id, parameter);
								affectCount += manager.SetProperty((object)id, parameter);
								// Audit entries go through helperCenter, outside the business
								// transaction, so entries written before a later failure remain
								// after the rollback.
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							// The commit happens only after every id has been updated.
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Any exception in the lookup or the loop rolls back every update made
							// in this call, and only then is the error logged and rethrown.
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return affectCount;
		}
		
		#endregion
		
		#region 设置符合条件数组记录的数据列

		/// <summary>设置符合条件数组记录的数据列</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="name">字段名</param>
		/// <param name="values">对应数组值</param>
		/// <param name="parameters">参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			
			int affectCount = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							helper.BeginTransaction();
							
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							string[] ids = null;
							// A name equal to "id" in any letter case skips the lookup and treats
							// the values themselves as the ids. For example, name "ID" with values
							// {5, null} gives ids {"5", null}. Any other name resolves ids through
							// GetProperties. A null name throws at ToLower, inside the try, so the
							// transaction rolls back.
							if (name.ToLower() != "id")
								ids = manager.GetProperties(name, values, tActivitySessionLockEntity.FieldId);
							else
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							// Each id, whether looked up or converted, gets its own GetUpdateLog,
							// update and log entry, all within the one transaction.
							foreach (string id in ids)
							{
								string updateLog = manager.GetUpdateLog(id, parameters);
								affectCount += manager.SetProperty((object)id, parameters);
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return affectCount;
		}
		
		#endregion
		
		#region 批量设置记录，两个数组对应设置

		/// <summary>批量设置记录，两个数组对应设置</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="ids">Id数组</param>
		/// <param name="updateField">被更新字段名</param>
		/// <param name="updateValues">被更新字段值</param>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined only for the text log, and a null ids or updateValues throws
            // here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids " +" in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues ) +"）");
			
			int affectCount = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					// A start entry is logged before any change, and one entry per updated id
					// follows inside the loop.
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// The length mismatch is caught before BeginTransaction and before any
							// update, so no row is touched. For example, ids {"a","b"} with
							// updateValues {"x"} gives 2 against 1 and throws here.
							if (ids.Length != updateValues.Length)
							{
								Exception ex = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(helperCenter, userInfo, ex);
								throw ex;
							}
							// The transaction covers only the update loop, not the manager
							// construction or the length check above.
							helper.BeginTransaction();
							// i walks updateValues in step with ids, so the k-th id receives the
							// k-th value. For example, ids {"7","9"} with values {"on","off"} sets
							// row 7 to on and row 9 to off.
							int i = 0;
							foreach (string id in ids)
							{
								// The update log is built from the same field/value pair that is
								// written next, and it is built before the write.
								string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								affectCount += manager.SetProperty((object)id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
								i++;
							}
							// Reached only when every pair has been written; an exception from any
							// pair skips this line and undoes all of them.
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return affectCount;
		}
		
		#endregion
		
		#region 根据编号 批量设置记录，两个数组对应设置

		/// <summary>根据编号 批量设置记录，两个数组对应设置，与主键ID无关</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="codes">编号数组</param>
		/// <param name="updateField">被更新字段名</param>
		/// <param name="updateValues">被更新字段值</param>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code " +" in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues ) +"）");
			
			int affectCount = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// This method adds no start entry, only one entry per code after that code's
					// update.
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// There is no length check here. If updateValues is shorter than
							// codes, updateValues[i] throws IndexOutOfRangeException and the catch
							// rolls back the earlier updates. Values beyond the length of codes
							// are ignored.
							helper.BeginTransaction();
							int i = 0;
							foreach (string code in codes)
							{
								// Rows are matched by FieldCode rather than by id, through the
								// manager's condition overload. No GetUpdateLog is taken, so the
								// log entry records only the code, the field and the new value.
								affectCount += manager.SetProperty(new KeyValuePair<string, object>(tActivitySessionLockEntity.FieldCode, code),
								                    new KeyValuePair<string, object>(updateField, updateValues[i]));
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),
								                            "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
								i++;
							}
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return affectCount;
		}
		#endregion
		
		#endregion
		
		#region 获取多属性列的值

		/// <summary>获取符合条件数组记录的数据列（一个条件）</summary>
        /// <param name="userInfo">用户基本信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">对应数组值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>字段值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			
            string[] receiveString;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// fieldName with values forms the condition, and targetField names the
							// column whose values come back as an array.
							receiveString = manager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return receiveString;
		}

		/// <summary>获取符合条件数组记录的数据列</summary>
        /// <param name="userInfo">用户基本信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>字段值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			
            string[] receiveString;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// Same as the single-field overload, except that the condition is a
							// list of field/value pairs.
							receiveString = manager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return receiveString;
		}
		
		#endregion

		#endregion

		#region 新增

		/// <summary>新增</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="entity">新增实体</param>
		/// <param name="statusCode">返回状态码</param>
		/// <param name="statusMessage">返回状态信息</param>
		public string Add(BaseUserInfo userInfo, tActivitySessionLockEntity entity, out string statusCode, out string statusMessage)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Add");

            string receiveString = string.Empty;
			// statusCode is an out parameter, so it is set before the try. statusMessage is
			// assigned only inside the try, which is enough because every failure path throws.
			statusCode = string.Empty;

            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);

							// AddEntity returns a string that becomes the method's result and is
							// written to the log as the new Id.
							receiveString = manager.AddEntity(entity);
							// The status is fixed to OKAdd once AddEntity returns without
							// throwing; this method reports no other status.
							statusCode = StatusCode.OKAdd.ToString();
							// The manager looks up the message text from the status code.
							statusMessage = manager.GetStateMessage(statusCode);
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + receiveString + ")");
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveString;
		}

		#endregion

		#region 修改更新

		/// <summary>修改更新</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="entity">需要更新的数据对象实体</param>
		/// <param name="statusCode">返回状态码</param>
		/// <param name="statusMessage">返回状态信息</param>
		public int Update(BaseUserInfo userInfo, tActivitySessionLockEntity entity, out string statusCode, out string statusMessage)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Update");
			
			int receiveInt = 0;
			statusCode = string.Empty;
			string affectString = string.Empty;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							
							// The change text is taken before UpdateEntity, so it is built against
							// the row as stored before the update.
							affectString = manager.GetUpdateLog(entity);
							// Returns the manager's count of affected rows.
							receiveInt = manager.UpdateEntity(entity);
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// The entry is written only after UpdateEntity succeeds, and it joins
							// the entity's Id with the change text.
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + affectString);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveInt;
		}

		#endregion

		#region 删除操作
		
		#region 根据主键置删除标志位[Deleted]
	
		/// <summary>根据主键置删除标志位[Deleted]</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="id">数据表中对应的主键Id</param>
		/// <returns>操作影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");

            int receiveInt = 0;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					// The id- and condition-keyed delete-flag methods write the audit entry before
					// the change, so the entry exists even if the update fails.
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// The false argument is passed to the manager as given; the result is
							// the count of affected rows.
							receiveInt = manager.SetDeleted((object)id, false);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return receiveInt;
		}

		#endregion
		
		#region 根据条件置删除标志位[Deleted]
	
		/// <summary>根据条件置删除标志位[Deleted]</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="parameter">条件，如下形式
		/// new KeyValuePair(tActivitySessionLockEntity.FieldCreateUserId, 20070103)
		/// </param>
		/// <returns>操作影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in the single-pair GetProperty, parameter.Value is dereferenced here, so a null
            // value throws before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int receiveInt = 0;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// This manager overload takes only the pair, without the false
							// argument used by the id and list overloads.
							receiveInt = manager.SetDeleted(parameter);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return receiveInt;
		}

        /// <summary>根据条件置删除标志位[Deleted]</summary>
        /// <param name="userInfo">用户基本信息</param>
        /// <param name="parameters">条件，如下形式
        /// new KeyValuePair(tActivitySessionLockEntity.FieldCreateUserId, 20070103)
        /// </param>
        /// <returns>操作影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));

            int receiveInt = 0;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
                            // The list overload passes false as the second argument, matching the
                            // id-based call.
                            receiveInt = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(helperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return receiveInt;
        }

        #endregion

        #region 根据编号置删除标志位[Deleted]

        /// <summary>根据编号置删除标志位[Deleted]</summary>
        /// <param name="userInfo">用户基本信息</param>
        /// <param name="code">数据表中的编号</param>
        /// <returns>操作影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");

            int receiveInt = 0;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// The code becomes a FieldCode condition handled by the manager's
							// single-pair SetDeleted overload.
							receiveInt = manager.SetDeleted(new KeyValuePair<string, object>(tActivitySessionLockEntity.FieldCode, code));
							// Unlike the id and condition overloads, this one logs only after the
							// change has succeeded.
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return receiveInt;
		}

		#endregion

		#endregion

		#region 批量操作

		#region 批量新增

		/// <summary>批量新增</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="entities">批量新增实体数组</param>
		/// <param name="statusCode">返回状态码</param>
		/// <param name="statusMessage">返回状态信息</param>
		public string BatchAdd(BaseUserInfo userInfo, tActivitySessionLockEntity[] entities, out string statusCode, out string statusMessage)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchAdd");
			// Holds only the id from the most recent AddEntity, so after the loop the method
			// returns the last inserted entity's id. An empty entities array leaves it empty.
			string receiveString = string.Empty;
			statusCode = string.Empty;
			
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							// All inserts share one business transaction, so either every entity
							// is added or, on any exception, none is.
							helper.BeginTransaction();
							
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							foreach (tActivitySessionLockEntity entity in entities)
							{
								receiveString = manager.AddEntity(entity);
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + receiveString + "）");
							}
							// For an empty array the loop is skipped, but the status is still
							// OKAdd and an empty transaction is committed.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// The commit follows the status assignment. If CommitTransaction
							// throws, the catch rolls back and rethrows, so the caller never
							// receives the status.
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveString;
        }

        #endregion
		
		#region 批量修改更新

		/// <summary>批量修改更新</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="entities">需要更新的数据对象实体数组</param>
		/// <param name="statusCode">返回状态码</param>
		/// <param name="statusMessage">返回状态信息</param>
		public int BatchUpdate(BaseUserInfo userInfo, tActivitySessionLockEntity[] entities, out string statusCode, out string statusMessage)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchUpdate");
			
			int receiveInt = 0;
			statusCode = string.Empty;
			
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							helper.BeginTransaction();
							
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							foreach (tActivitySessionLockEntity entity in entities)
							{
								// The change text for each entity is taken before that entity's
								// update, within the same transaction.
								string affectString = manager.GetUpdateLog(entity);
								// receiveInt sums the affected rows across entities; for example,
								// four entities that each update one row return 4.
								receiveInt += manager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + affectString);
							}
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return receiveInt;
        }

        #endregion
		
		#region 批量根据主键置删除标志位[Deleted]

		/// <summary>批量根据主键置删除标志位[Deleted]</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="ids">数据表中对应的主键Id</param>
		/// <returns>操作影响的行数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));

            int receiveInt = 0;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					// The audit entry listing every id is written before the transaction starts,
					// so it stays even when the batch rolls back.
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// The transaction wraps a single manager call, so the whole id list is
							// flagged or, on failure, none of it.
							helper.BeginTransaction();
							// The string array is cast to object[] through array covariance, to
							// reach the manager overload that flags many keys in one call.
							receiveInt = manager.SetDeleted((object[])ids, false);
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return receiveInt;
		}

		#endregion

		#region 批量根据编号置删除标志位[Deleted]

		/// <summary>批量根据编号置删除标志位[Deleted]</summary>
		/// <param name="userInfo">用户基本信息</param>
		/// <param name="codes">编号</param>
		/// <returns>操作影响的行数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));

            int receiveInt = 0;
            // Declared outside the using blocks but read only inside them.
            string[] ids = null;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tActivitySessionLockManager manager = new tActivitySessionLockManager(helper, userInfo);
							// Codes are mapped to ids before BeginTransaction, so the lookup runs
							// outside the transaction and only the delete flagging is covered.
							ids = manager.GetProperties(tActivitySessionLockEntity.FieldCode, codes, tActivitySessionLockEntity.FieldId);
							helper.BeginTransaction();
							receiveInt = manager.SetDeleted((object[])ids, false);
							helper.CommitTransaction();
							// Logged after the commit with the resolved ids rather than the codes;
							// if the commit throws, no entry is written.
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
			}

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return receiveInt;
		}

		#endregion

		#endregion
    }
}
