/*
 * Serves the tRoomUseInBook table as a WCF-style service: reads, single-value lookups, property
 * updates, adds, updates and soft deletes, each delegating the data work to a fresh
 * tRoomUseInBookManager. Every method follows the same path. It starts a debug timer and writes a
 * text log line. It opens a user-center connection that is used only for audit entries and
 * exception records, then opens a business-database connection nested inside it and runs the
 * manager call. Finally it closes the business connection, then the user-center one, and stops the
 * timer. SetProperty 04 and 05 and every method whose name starts with Batch or SetBatch wrap
 * their work in a business-database transaction that is committed after the loop and rolled back
 * in the catch; all other methods run without a transaction begun here. Apart from the three
 * readonly fields nothing is kept between calls, so calls are independent of one another and may
 * come in any order.
 */
using System;
using System.Collections.Generic;
using System.Collections;//Hashtable
using System.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using DotNet.Utilities;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using DotNet.Business;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tRoomUseInBook
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tRoomUseInBookService : MarshalByRefObject, ItRoomUseInBookService, ItRoomUseInBookServiceAuto
	{
		#region 属性
		/// <summary>
		/// 服务名
		/// </summary>
		private string serviceName = "tRoomUseInBook";
		/// <summary>
		/// 公共库数据库连接
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// 业务库数据库连接
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
		#endregion

		#region 获取数据
		/// <summary>
		/// 按条件获取数据表01
		/// </summary>
		/// <param name="userInfo">用户登录信息</param>
		/// <param name="fieldName">键列名</param>
		/// <param name="values">列值数组</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug hands back a start marker that EndDebug takes again at the end of the
			// method. Every catch below rethrows, so EndDebug and the return are reached only when
			// the whole call succeeds.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log is written before any connection opens, so a request is recorded even
            // when it fails later. String.Join turns values {"1","2"} into "1,2"; a null values
            // array makes Join throw here, before any database work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            DataTable dataTable = new DataTable(tRoomUseInBookEntity.TableName);
			// This outer helper is built for the user-center database type and is only used to
			// write the access log and exception records. The using block disposes it after the
			// finally below has already closed it.
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    // The user-center connection must be open before the business work begins,
                    // because both catch blocks log exceptions through it.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // For this read the access log row is written before the business query runs,
                    // so a failed query still leaves an access entry as well as an exception
                    // record.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the outer try so that its failures are
                    // logged through dbHelper while that connection is still open; the outer
                    // finally runs only after this whole block ends.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							// A new manager is built per call and bound to this call's business
							// connection and user. No manager is held in a field, so nothing
							// carries over from one request to the next.
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// Rows whose fieldName column equals any entry of values are returned,
							// always ordered by the entity's sort-code column; this overload gives
							// the caller no choice of order.
							dataTable = oldManager.GetDataTable(fieldName, values, tRoomUseInBookEntity.FieldSortCode);
							// The name is set again on whatever table the manager returned, so
							// callers always receive a table named after the entity. A DataTable
							// also needs a non-empty TableName to be serialized.
							dataTable.TableName = tRoomUseInBookEntity.TableName;
						}
                        catch (Exception ex)
                        {
                            // The exception is recorded with the calling user through the
                            // user-center connection, then rethrown so the caller still sees the
                            // failure.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed in finally on both success and
                            // failure, and always before the outer connection is closed.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception rethrown by the inner catch arrives here too, so a failure on
                    // the business side passes through both catch blocks on its way to the caller.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business connection and
                    // after any exception record has been written through it.
                    dbHelper.Close();
                }
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}

        /// <summary>
        /// 按条件获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
		/// <param name="selectField">选择列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // whereSql is written into the log as raw text, so the log shows exactly the condition
            // the caller sent, before the default sort is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Both null and "" fall back to the sort-code column. A call with sort "" therefore
            // returns rows in the same order as GetDataTable01, while any non-empty text is passed
            // on unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseInBookEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tRoomUseInBookEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
                            // selectField and whereSql reach the manager exactly as received; null
                            // values are not replaced here, so what a null selection or condition
                            // means is left to the manager.
                            dataTable = oldManager.GetDataTable(selectField, whereSql, sort);
							dataTable.TableName = tRoomUseInBookEntity.TableName;
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
	    }
        /// <summary>
        /// 按条件获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key/value list only for the log line; the
            // same list object is what the manager receives below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The same sort fallback as GetDataTable02: null or empty sort becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseInBookEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tRoomUseInBookEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
                            // Here the condition comes as key/value pairs instead of SQL text. The
                            // manager takes selectField before parameters, which is the reverse of
                            // this method's own parameter order, so the arguments are swapped here
                            // on purpose.
                            dataTable = oldManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tRoomUseInBookEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        /// <summary>
        /// 按条件获取数据表分页
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">页面大小</param>
		/// <param name="selectField">选择列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The page index goes into the log, but not the page size.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(tRoomUseInBookEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly with the
                            // table name and the Id column as key. Unlike GetDataTable 02 and 03,
                            // sort gets no default here, so a null sort is forwarded as is.
                            // recordCount is filled by this call through its out parameter, and it
                            // is returned to the caller only when no exception is thrown.
                            dataTable = DbLogic.GetDataTableByPage(dbBusiness, out recordCount, tRoomUseInBookEntity.TableName, tRoomUseInBookEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// As in the other reads, the returned table is renamed after the
							// entity whatever name DbLogic gave it.
							dataTable.TableName = tRoomUseInBookEntity.TableName;
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
	    }
		#endregion

		#region public virtual tRoomUseInBookEntity GetEntity(BaseUserInfo userInfo, string id)
		/// <summary>
		/// 获取实体01
		/// </summary>
		/// <param name="id">主键</param>
		/// <returns>实体</returns>
		public tRoomUseInBookEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// The id is logged as received, so an empty id still leaves a log line with nothing
			// after the colon.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
			// entity starts as null and is only replaced by the manager's result, which is
			// returned unchanged, whatever it is.
			tRoomUseInBookEntity entity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// The lookup is by primary key; GetEntityByCode below does the same by
							// the Code column instead.
							entity = oldManager.GetEntity(id);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}
		#endregion

		#region public virtual tRoomUseInBookEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>
		public tRoomUseInBookEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// The code value is logged before the lookup, so the log line exists even if the
			// lookup throws.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			tRoomUseInBookEntity entity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// Lookup is by the Code column, not by Id; the entity or value the
							// manager returns is passed back as is.
							entity = oldManager.GetEntityByCode(code);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}
		#endregion

		#region public virtual string GetIdByCode(BaseUserInfo userInfo, string code)
		/// <summary>
		/// 获取Id
		/// </summary>
		/// <param name="code">编号</param>
		/// <returns>Id</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// result starts as null and is set only by the manager's GetProperty call below.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			string result = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// The generic single-value lookup is used with condition Code = code
							// and target column Id. For example, code "A01" asks for the Id of the
							// row whose Code is "A01". GetNameByCode uses the same condition with
							// the Name column as target.
							result = oldManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookEntity.FieldCode, code), tRoomUseInBookEntity.FieldId);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region public virtual string GetNameByCode(BaseUserInfo userInfo, string code)
		/// <summary>
		/// 获取 Name
		/// </summary>
		/// <param name="code">编号</param>
		/// <returns>Name</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
			string result = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// Same condition as GetIdByCode, Code = code, but the Name column is
							// returned instead of Id.
							result = oldManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookEntity.FieldCode, code), tRoomUseInBookEntity.FieldName);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region public virtual string GetNameById(BaseUserInfo userInfo, string Id)
		/// <summary>
		/// 获取 Name
		/// </summary>
		/// <param name="Id">Id</param>
		/// <returns>Name</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			string result = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// The condition is on the Id column and the target is the Name column,
							// so this is the Id-to-Name counterpart of GetNameByCode.
							result = oldManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookEntity.FieldId, Id), tRoomUseInBookEntity.FieldName);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
        #endregion

        #region 属性  获取 设置
        /// <summary>
        /// 获取属性 01
        /// </summary>
        /// <param name="userInfo">用户名</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">返回列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// targetField is a column name chosen by the caller and is logged and then passed on
			// as received, without any check in this method.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
			string result = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// The id is wrapped into a one-pair condition on the Id column, so
							// this overload is a shortcut for GetProperty 02 with key Id.
							result = oldManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookEntity.FieldId, id), targetField);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

	    /// <summary>
        /// 获取属性 02
        /// </summary>
        /// <param name="userInfo">用户名</param>
        /// <param name="parameter">查询参数</param>
        /// <param name="targetField">返回列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
	    {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// parameter.Value has ToString called on it for the log line, so Value must not be
			// null; a null Value throws here, before any connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string result = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper( BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// The single pair and target column go straight to the manager; its
							// string result is returned unchanged.
							result = oldManager.GetProperty(parameter, targetField);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

        /// <summary>
        /// 获取属性 03
        /// </summary>
        /// <param name="userInfo">用户名</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="targetField">返回列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // All pairs in parameters are rendered into one log string; the list itself goes to
            // the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// Every pair in the list forms part of one condition, and the single
							// value the manager returns for targetField becomes the result.
							result = oldManager.GetProperty(parameters, targetField);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性 01
        /// </summary>
        /// <param name="userInfo">用户名</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The id and the new values are both logged before any change is made.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, no access log is written when the connection opens; the
                    // audit row for a write is added only after the update succeeds.
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
                            // The update log text is taken while the row still holds its old
                            // values, before SetProperty writes the new ones; moving this line
                            // below the update would make it read the already-changed row.
                            string updateLog = oldManager.GetUpdateLog(id, parameters);
                            // The manager's count of changed rows is returned as is; this overload
                            // updates the one row whose Id is id.
                            result = oldManager.SetProperty(id, parameters);
                            // The audit entry carries the id and the update log text. If
                            // SetProperty throws, this line is skipped and only the exception
                            // record is written.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性 02
        /// </summary>
        /// <param name="userInfo">用户名</param>
        /// <param name="whereParameter">查询参数</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响条数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both the single condition and the list of new values are rendered through
            // ParametersToString for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
                            // The condition is first turned into one Id through the single-value
                            // GetProperty, and only that Id is updated. When several rows match,
                            // only the row whose Id GetProperty returns is changed; SetProperty 03
                            // is the overload that updates every match.
                            string id = oldManager.GetProperty(whereParameter, tRoomUseInBookEntity.FieldId);
                            // As in SetProperty 01, the log text is taken from the row before the
                            // change.
                            string updateLog = oldManager.GetUpdateLog(id, parameters);
                            result = oldManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性 03
        /// </summary>
        /// <param name="userInfo">用户名</param>
        /// <param name="whereParameters">查询参数</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响条数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
                            // Every Id matching all the where pairs is collected first. Then each
                            // row is logged and updated on its own, and result adds up the per-row
                            // counts. For example, three matching Ids each updated with a count of
                            // 1 give 3, and an empty Id array gives 0.
                            string[] ids = oldManager.GetProperties(whereParameters, tRoomUseInBookEntity.FieldId);
                            // The loop runs without a transaction begun here, unlike SetProperty
                            // 04 and 05.
                            foreach (string id in ids)
                            {
                                string updateLog = oldManager.GetUpdateLog(id, parameters);
                                result += oldManager.SetProperty(id, parameters);
                                // One audit entry is written per updated row, each with that row's
                                // Id and its own update log.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

		/// <summary>
		/// 设置属性 04
		/// </summary>
		/// <param name="userInfo">用户名</param>
		/// <param name="name">查询名</param>
		/// <param name="values">查询值</param>
		/// <param name="parameter">参数</param>
		/// <returns>影响条数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // String.Join over an object array calls ToString on each element, so values {5, "A"}
            // appear as "5,A" in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							// The transaction starts before the Id lookup, so the lookup and every
							// update below run inside it and are ended together by the commit or
							// the rollback.
							dbBusiness.BeginTransaction();
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// name is a column and values are the values it may take; the Ids of
							// all rows whose name column equals any of them are collected.
							string[] ids = oldManager.GetProperties(name, values, tRoomUseInBookEntity.FieldId);
							foreach (string id in ids)
							{
                                // This is the single-pair overload of GetUpdateLog, matching the
                                // single-pair SetProperty on the next line.
                                string updateLog = oldManager.GetUpdateLog(id, parameter);
									// result adds up the count for each Id, so it holds the total
									// number of rows changed across the loop.
									result += oldManager.SetProperty(id, parameter);
                                // The audit entry goes through dbHelper, the user-center
                                // connection, on which no transaction is begun, so it is not part
                                // of the business transaction that is committed or rolled back
                                // here.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")："+ updateLog);
							}
							// The commit runs only after every Id has been updated; any exception
							// inside the loop skips it and leads to the rollback in the catch.
							dbBusiness.CommitTransaction();
						}
                        catch (Exception ex)
                        {
							// Rolling back undoes every update this call made in the transaction,
							// not just the row that failed, before the exception is logged and
							// rethrown.
							dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 设置属性 05
		/// </summary>
		/// <param name="userInfo">用户名</param>
		/// <param name="name">查询名</param>
		/// <param name="values">查询值</param>
		/// <param name="parameters">参数集合</param>
		/// <returns>影响条数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The list of new values is logged in full, together with the column name and the
            // values it is matched against.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
        try
        {
            dbHelper.Open(this.UserCenterDbConnection);
						using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
						{
							try
							{
								dbBusiness.Open(this.BusinessDbConnection);
								// The transaction covers the optional Id lookup and all updates,
								// as in SetProperty 04.
								dbBusiness.BeginTransaction();
								tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
								string[] ids = null;
								// The compare is case-insensitive, so "ID", "Id" and "id" all skip
								// the lookup and treat values themselves as the Ids; any other
								// column name goes through GetProperties. For example, name "Id"
								// with values {7, "9"} gives ids {"7","9"}, while name "Code" with
								// values {"A"} gives the Ids of rows whose Code is "A". A null
								// name throws at ToLower, inside the transaction.
								if ( name.ToLower() != "id" )
									ids = oldManager.GetProperties(name, values, tRoomUseInBookEntity.FieldId);
								else
									ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());     
								// On the Id path a null element of values becomes a null id and is
								// still passed to GetUpdateLog and SetProperty.
								foreach (string id in ids)
								{
								    string updateLog = oldManager.GetUpdateLog(id, parameters);
									// Each id receives the whole parameters list, and result adds
									// up the changed-row counts across all ids.
									result += oldManager.SetProperty(id, parameters);
                                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
								}
								// All updates are committed together; an exception before this
								// line rolls every one of them back in the catch below.
								dbBusiness.CommitTransaction();
							}
							catch (Exception ex)
							{
								dbBusiness.RollbackTransaction();
								BaseExceptionManager.LogException(dbHelper, userInfo, ex);
								throw ex;
							}
							finally
							{
								dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 批量置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">键列值数组</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新键值数组</param>
		/// <returns>影响条数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Both arrays are joined into the log line before their lengths are compared, so a
			// mismatched request is still logged in full.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The start of the batch is logged before any change; each updated row adds
                    // its own audit entry inside the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// ids and updateValues are paired by position, so their lengths must
							// be equal. For example, ids {"a","b"} with updateValues {"x","y"}
							// sets a to x and b to y, while 2 ids with 3 values throws here before
							// any update runs.
							if (ids.Length != updateValues.Length)
							{
								Exception exception = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(dbHelper, userInfo, exception);
								throw exception;
							}
							// The transaction begins only after the length check has passed, so a
							// mismatch never starts one.
							dbBusiness.BeginTransaction();
							// index walks updateValues in step with the foreach over ids, which
							// keeps the n-th id paired with the n-th value.
							int index = 0;
							foreach (string id in ids)
							{
								// A one-pair update is built from updateField and this id's value,
								// and the log text for it is taken before the write.
								string updateLog = oldManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
								// result adds up the counts, so with equal-length arrays it is the
								// total number of rows changed.
								result += oldManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
								index++;
							}
							dbBusiness.CommitTransaction();
						}
                        catch (Exception ex)
                        {
							dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 批量按编号置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号数组</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新键值数组</param>
		/// <returns>影响条数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// The codes and values are logged before any lookup or update runs.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// The transaction begins before the loop, so every code's update is
							// committed or rolled back together.
							dbBusiness.BeginTransaction();
							int index = 0;
							// updateValues is indexed by position as codes are walked, so it must
							// have at least as many entries as codes. With codes {"A","B"} and
							// updateValues {"1","2","3"}, A gets "1", B gets "2", and "3" is never
							// read. A shorter updateValues throws IndexOutOfRangeException, and
							// the catch rolls the transaction back.
							foreach (string code in codes)
							{
								// Rows are matched directly by the Code column through the
								// pair-condition SetProperty overload, without first looking up
								// their Ids, and no update log is taken before the write.
								result += oldManager.SetProperty(new KeyValuePair<string, object>(tRoomUseInBookEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
								// Because no update log is built in this loop, the audit entry
								// holds the code, the column and the raw new value instead.
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
								index++;
							}
							dbBusiness.CommitTransaction();
						}
                        catch (Exception ex)
                        {
							dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 获取属性数组 01
		/// </summary>
		/// <param name="userInfo">用户登录信息</param>
		/// <param name="fieldName">键列名</param>
		/// <param name="values">列值数组</param>
		/// <param name="targetField">返回列名</param>
		/// <returns>返回列数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
			// results gets no initial value; the compiler accepts this because every path either
			// assigns it or ends in a throw.
			string[] results;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// Values of targetField are returned for every row whose fieldName
							// column equals any entry of values.
							results = oldManager.GetProperties(fieldName, values, targetField);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return results;
		}

		/// <summary>
		/// 批量获取指定字段值
		/// </summary>
		/// <param name="userInfo">用户登录信息</param>
		/// <param name="whereParameters">键列值数组</param>
		/// <param name="targetField">返回列名</param>
		/// <returns>返回列数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// The where pairs are rendered for the log line only; the list reaches the manager
			// unchanged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] results;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// All where pairs form one condition, and the targetField value of
							// each matching row is returned as one array.
							results = oldManager.GetProperties(whereParameters, targetField);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return results;
	    }
        #endregion

        #region public virtual string Add(BaseUserInfo userInfo, tRoomUseInBookEntity entity)
        /// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="entity">实体</param>
		/// <returns>主键</returns>
		public string Add(BaseUserInfo userInfo, tRoomUseInBookEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
			// result starts as an empty string and holds the new key only after AddEntity returns.
			string result = string.Empty;
			// statusCode is set at the start, but statusMessage is assigned only on success. The
			// compiler allows this because every other path ends by rethrowing.
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbBusiness.Open(this.BusinessDbConnection);
                            tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// AddEntity's return value is taken as the new record's key; it is
							// returned to the caller and also written into the audit entry.
							result = oldManager.AddEntity(entity);
							// The status code is the text form of StatusCode.OKAdd, and the
							// message is looked up from that code by the manager.
							statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = oldManager.GetStateMessage(statusCode);
                            // The audit row for an add is written only after AddEntity succeeds
                            // and includes the new Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region public virtual int Update(BaseUserInfo userInfo, tRoomUseInBookEntity entity)
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="entity">实体</param>
		/// <returns>影响的行数</returns>
		public int Update(BaseUserInfo userInfo, tRoomUseInBookEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			int result = 0;
			statusCode = string.Empty;
			// tempLog is declared outside the nested blocks but is only used inside the business
			// try.
			string tempLog = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// The change description is taken from the stored row before
							// UpdateEntity overwrites it with the entity's values.
							tempLog = oldManager.GetUpdateLog(entity);
							// The manager's count of changed rows becomes the return value; the
							// status is set to OKUpdate only once this call has returned.
							result = oldManager.UpdateEntity(entity);
							statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = oldManager.GetStateMessage(statusCode);
                            // entity.Id is read only for the audit text, after the update has
                            // already run, and it is paired with the change description taken
                            // earlier.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + tempLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region 成批删除

		#region public virtual int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 置删除状态 01
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Unlike SetDeletedByCode, this overload writes its audit row before the deletion
            // runs, so the audit entry exists even when the deletion fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is recorded right after the user-center connection opens and
                    // before the business connection is used.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// The row is marked deleted by Id. The second argument is always false
							// in this class: in this overload, the list overload and both batch
							// deletes.
							result = oldManager.SetDeleted(id, false);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
		#endregion

		#region public virtual int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置删除状态 02
        /// </summary>
        /// <param name="parameter">查询信息</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value has ToString called on it for the log, so it must not be null; a
            // null Value throws before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// The single pair is wrapped in a one-element array so that the array
							// overload of the manager's SetDeleted can be reused; SetDeletedByCode
							// builds the same kind of array from a Code pair.
							result = oldManager.SetDeleted(new KeyValuePair<string, object>[]{parameter});
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
		#endregion

		#region public virtual int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置删除状态 03
        /// </summary>
        /// <param name="parameters">查询信息</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The whole parameter list is written into the audit row before the deletion
                    // runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// The list of pairs is passed with the same false argument as
							// SetDeleted 01.
							result = oldManager.SetDeleted(parameters, false);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
		#endregion

		#region public virtual int SetDeletedByCode(BaseUserInfo userInfo, string code)
		/// <summary>
		/// 供下拉框等自动完成调用 删除
		/// </summary>
		/// <param name="code">编号</param>
		/// <returns>影响的行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Only the code is logged; the Ids it maps to are never looked up in this method.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// Rows are matched by a single Code pair through the array overload,
							// so every row with this code is marked, not only the first one.
							result = oldManager.SetDeleted(new KeyValuePair<string, object>[]{new KeyValuePair<string, object>(tRoomUseInBookEntity.FieldCode, code)});
							// Unlike SetDeleted 01 to 03, the audit row here is written only after
							// the deletion returns.
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
						}
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		#endregion
		#region 成批删除调用方法

		#region public virtual string BatchAdd(BaseUserInfo userInfo, tRoomUseInBookEntity[] entities)
        /// <summary>
        /// 批量增加
        /// </summary>
        /// <param name="entities">批量实体</param>
        /// <returns(Message)>结果(记录详细操作日志)</returns>
        public string BatchAdd(BaseUserInfo userInfo, tRoomUseInBookEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Only the method name is logged; the entities themselves are not written to the text
			// log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			string result = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbBusiness.Open(this.BusinessDbConnection);
							// The transaction starts before the first add, so all entities in the
							// batch are committed or rolled back as one.
							dbBusiness.BeginTransaction();
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							foreach (tRoomUseInBookEntity entity in entities)
							{
								// result is overwritten on each pass, so the method returns only
								// the key of the last entity added. With three entities whose keys
								// come back as "11", "12" and "13" it returns "13"; with an empty
								// array it stays "".
								result = oldManager.AddEntity(entity);
								// Each entity gets its own audit row with the key just returned.
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
							}
							// The OKAdd status is set once after the loop, and it is also set when
							// the array is empty and nothing was added.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = oldManager.GetStateMessage(statusCode);
							// The commit runs after the status is set; if the commit throws, the
							// catch rolls back and rethrows, and the status values are not
							// returned.
							dbBusiness.CommitTransaction();
						}
                        catch (Exception ex)
                        {
							// Any failed add undoes every add made earlier in this batch before
							// the exception is logged and rethrown.
							dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region public virtual int BatchUpdate(BaseUserInfo userInfo, tRoomUseInBookEntity[] entities)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="entities">批量实体</param>
        /// <returns(Message)>结果(记录详细操作日志)</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tRoomUseInBookEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(this.BusinessDbConnection);
							// As in BatchAdd, one transaction covers every entity in the array.
							dbBusiness.BeginTransaction();
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							foreach (tRoomUseInBookEntity entity in entities)
							{
								// The change description for each entity is taken before its own
								// update, so it reflects that row's stored values.
								string tempLog = oldManager.GetUpdateLog(entity);
								// Unlike BatchAdd, results are added up, so the return value is
								// the total number of changed rows across all entities.
								result += oldManager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + tempLog );
							}
							// The status is set once after the loop, even for an empty array,
							// where result stays 0.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = oldManager.GetStateMessage(statusCode);
							dbBusiness.CommitTransaction();
						}
                        catch (Exception ex)
                        {
							dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
		#endregion

		#region public virtual int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="ids">删除的对象Id数组</param>
        /// <returns(Message)>删除的结果(记录详细操作日志)</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // String.Join needs a non-null ids array, so a null array throws here, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit row lists all Ids and is written before the transaction starts, so
                    // it remains even if the deletion is rolled back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// The transaction covers only the single array call below, which marks
							// all the Ids in one go.
							dbBusiness.BeginTransaction();
							// The whole Id array goes to the manager in one call, with the same
							// false argument as the single-Id overload.
							result = oldManager.SetDeleted(ids, false);
							dbBusiness.CommitTransaction();
						}
                        catch (Exception ex)
                        {
							dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
		#endregion

		#region public virtual int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		/// <summary>
		/// 供下拉框等自动完成调用 批量删除
		/// </summary>
		/// <param name="codes">删除的对象编号数组</param>
		/// <returns(Message)>删除的结果(记录详细操作日志)</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
			int result = 0;
			// ids is declared outside the blocks, but it is only read inside the business try,
			// after the lookup has filled it.
			string[] ids = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(this.BusinessDbConnection);
							tRoomUseInBookManager oldManager = new tRoomUseInBookManager(dbBusiness, userInfo);
							// Codes are turned into Ids before the transaction begins, so this
							// lookup runs outside it and only the deletion is covered.
							ids = oldManager.GetProperties(tRoomUseInBookEntity.FieldCode, codes, tRoomUseInBookEntity.FieldId);
							// The transaction begins only after the Id lookup has succeeded.
							dbBusiness.BeginTransaction();
							// The Ids found above are marked deleted in one array call, as in
							// BatchSetDelete.
							result = oldManager.SetDeleted(ids, false);
							dbBusiness.CommitTransaction();
							// The audit row is written after the commit and lists the resolved
							// Ids, not the codes the caller sent; a rollback or a failure before
							// this line leaves no audit row.
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
						}
                        catch (Exception ex)
                        {
							// A failure in the deletion or in the commit rolls back only the
							// deletion, since the lookup ran before the transaction began.
							dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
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
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			// The count returned is the manager's total for the whole Id array, not a count per
			// code.
			return result;
		}
		#endregion
		#endregion
	}
}
