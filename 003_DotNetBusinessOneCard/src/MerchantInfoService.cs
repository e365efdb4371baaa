/*
 * Exposes create, read, update and soft-delete operations on MerchantInfo records as service
 * methods that hand the data work to MerchantInfoManager, with DbLogic used for paging and Common
 * for code generation and name checks. Nearly every method has the same shape: start a debug
 * timer, write a program log line, open a user-center helper, open a business helper nested inside
 * it, do the work, then close both in finally blocks. The user-center helper carries service-log
 * and exception-log entries, and the business helper carries the merchant data. Several multi-row
 * writes run inside a business-database transaction that is committed on success and rolled back
 * on failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 商户订单管理
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class MerchantInfoService : MarshalByRefObject, IMerchantInfoService, IMerchantInfoServiceAuto
	{
		/// <summary>
		/// 服务名称
		/// </summary>
		string serviceName = "MerchantInfo";

		/// <summary>
		/// Readonly field initialisers run once, when the instance is constructed. The user-center
		/// connection string is copied from BaseSystemInfo at that point, so a later change to
		/// BaseSystemInfo is not seen by an instance that already exists. Every method opens its
		/// user-center helper with this string, and that helper records service logs and exception
		/// logs.
		/// </summary>
		readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// Also copied at construction. Every method opens its business helper with this string.
		/// The helper type comes separately from BaseSystemInfo.BusinessDbType, so the business and
		/// user-center databases need not be of the same kind.
		/// </summary>
		readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region 自动生成的代码
		#region 查询
		#region DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		/// <summary>
		/// 获取数据表01
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="fieldName">条件字段名</param>
		/// <param name="values">多个查询字段值</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, String[] values)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");

            // The DataTable is named at creation. The success path replaces it with the manager's
            // result, and any failure leaves the method through a throw.
            DataTable dataTable = new DataTable(MerchantInfoEntity.TableName);
			// The user-center helper is opened first and stays open for the whole method. This
			// lets the service log be written before the query and lets any exception from the
			// nested business work be recorded. The using block disposes it, and the finally below
			// also closes it explicitly.
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					// Opened with the connection string captured in the field at construction. The
					// service-log entry that follows needs this connection.
					userDbHelper.Open(UserCenterDbConnection);

					// 写服务日志
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

					// The business helper is nested inside the user-center try block. An exception
					// here or in the query therefore passes through both catch blocks before it
					// reaches the caller.
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            // Rows are matched where fieldName is one of values and are always
                            // ordered by FieldSortCode. This overload gives the caller no way to
                            // choose the order.
                            dataTable = dbManager.GetDataTable(fieldName, values, MerchantInfoEntity.FieldSortCode);
							// The name is set again after the manager returns, so the caller
							// always receives a table named MerchantInfoEntity.TableName whatever
							// name the manager used. A DataTable with no name cannot be serialized
							// by the standard .NET serializers, which the service boundary relies
							// on.
							dataTable.TableName = MerchantInfoEntity.TableName;
						}
						catch (Exception ex)
						{
							// The failure is recorded through the still-open user-center helper
							// and rethrown. The outer catch then receives the same exception and
							// records it a second time before passing it on.
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							// Runs whether the query succeeded or threw, and always before the
							// outer finally closes the user-center helper. Connections are
							// therefore released in the reverse of the order they were opened.
							dbHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// Reached only on the success path, after EndDebug has recorded the elapsed time
			// against debugStartTime.
			return dataTable;
		}
		#endregion

		#region DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		/// <summary>
		/// 获取数据表02
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">条件 SQL</param>
        /// <param name="sort">排序</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

			// Both a null and an empty sort fall back to FieldSortCode. For example, a call with
			// sort "" and whereSql "Enabled = 1" returns rows ordered by the sort-code column,
			// while sort "Name" is passed through unchanged.
			if (string.IsNullOrEmpty(sort))
			{
				sort = MerchantInfoEntity.FieldSortCode;
			}
			// The initial table carries the entity table name. On success it is replaced by the
			// manager's result, which is renamed in the same way.
			DataTable dataTable = new DataTable(MerchantInfoEntity.TableName);
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					// The user-center connection has to be open before BaseLogManager writes the
					// service-log entry on the next statement.
					userDbHelper.Open(UserCenterDbConnection);

					// 写服务日志
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// selectField and whereSql go to the manager as given. The column list
							// and the condition are the caller's text, and only sort has been
							// defaulted above.
							dataTable = dbManager.GetDataTable(selectField, whereSql, sort);
							// The name is reapplied for the same reason as in the other
							// GetDataTable overloads: the table crosses the service boundary and
							// must carry a name.
							dataTable.TableName = MerchantInfoEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}
		#endregion

		#region DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		/// <summary>
		/// 获取数据表03
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="selectField">返回列</param>
        /// <param name="sort">排序</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

			// Same default as overload 02. An empty sort becomes FieldSortCode before any
			// connection is opened.
			if (string.IsNullOrEmpty(sort))
			{
				sort = MerchantInfoEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(MerchantInfoEntity.TableName);
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);

					// 写服务日志
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// The manager call takes selectField first and parameters second,
							// which is the reverse of this method's own parameter order. Each
							// key/value pair in parameters becomes one condition on the query.
							dataTable = dbManager.GetDataTable(selectField, parameters, sort);
							dataTable.TableName = MerchantInfoEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}
		#endregion

		#region DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		/// <summary>
		/// 取分页数据表01
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="recordCount">返回记录数</param>
        /// <param name="selectField">分页取DT</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
		/// <param name="pageIndex">页号</param>
		/// <param name="pageSize">每页大小</param>
		/// <param name="group">分组</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT："
						   + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页："
						   + pageIndex);


			// No default is applied to sort in the paged overload. The value goes to DbLogic
			// exactly as received, including null or empty.
			DataTable dataTable = new DataTable(MerchantInfoEntity.TableName);
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);

					// 写服务日志
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Paging skips the manager and goes straight to DbLogic with the table
							// name and FieldId as the key column. DbLogic fills recordCount
							// through the out parameter, and group is passed under the verbatim
							// identifier @group. pageIndex and pageSize are forwarded untouched,
							// so any range rules are DbLogic's.
							dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, MerchantInfoEntity.TableName, MerchantInfoEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, @group);
							dataTable.TableName = MerchantInfoEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}
		#endregion

		#region MerchantInfoEntity GetEntity(BaseUserInfo userInfo, string id)
		/// <summary>
		/// 取实体01
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="id">主键</param>
		/// <returns>实体</returns>
		public MerchantInfoEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

			// Stays null until the manager returns. Whatever GetEntity yields for the given id,
			// including null, reaches the caller unchanged.
			MerchantInfoEntity entity = null;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);

					// 写服务日志
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// Looks the record up by primary key through the manager. The
							// user-center helper is not used here except for the logging around
							// it.
							entity = dbManager.GetEntity(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return entity;
		}
		#endregion

        #region MerchantInfoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取实体按Code
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="code">编码</param>
        /// <returns>实体</returns>
        public MerchantInfoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // This overload uses the same debug timing, logging and nested helpers as the
            // commented overloads above.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // The entity starts as null and is filled only by the manager's lookup by code.
            MerchantInfoEntity entity = null;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            // The lookup uses Code rather than Id. When several rows share a code,
                            // which one is returned is decided by the manager.
                            entity = dbManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }
        #endregion
        
        #region string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without an initial value. The compiler accepts this because every path
            // either assigns it inside the nested try or leaves the method through a throw.
            string strValue;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            // Builds a single condition Code = code and asks for the Id column.
                            // For example, code "M001" becomes FieldCode = "M001", and the FieldId
                            // value of the matching row is returned as a string.
                            strValue = dbManager.GetProperty(new KeyValuePair<string, object>(MerchantInfoEntity.FieldCode, code), MerchantInfoEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strValue;
        }
        #endregion
        
        #region string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="code">编码值</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string strValue;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);

                    // 写服务日志
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            // Same single-condition lookup as GetIdByCode, but it reads FieldName
                            // instead of FieldId.
                            strValue = dbManager.GetProperty(new KeyValuePair<string, object>(MerchantInfoEntity.FieldCode, code), MerchantInfoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strValue;
        }
        #endregion

        #region string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string strValue;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);

                    // 写服务日志
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            // The condition is on the primary key, so at most one row's name is
                            // expected. The parameter is named Id with a capital letter and is
                            // used as given.
                            strValue = dbManager.GetProperty(new KeyValuePair<string, object>(MerchantInfoEntity.FieldId, Id), MerchantInfoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strValue;
        }
        #endregion

		#region string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		/// <summary>
		/// 获取属性01
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="id">主键</param>
		/// <param name="targetField">目标获取列</param>
		/// <returns>列的值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

			string strValue;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);

					// 写服务日志
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// The id becomes the condition FieldId = id, and targetField names the
							// column to read. targetField is passed to the manager as text, so it
							// must be a real column name of the MerchantInfo table.
							strValue = dbManager.GetProperty(new KeyValuePair<string, object>(MerchantInfoEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return strValue;
		}
		#endregion

        #region string GetProperty(BaseUserInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="parameter">属性或属性</param>
        /// <param name="targetField">目标获取列</param>
        /// <returns>符合的属性之一</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() runs before any connection is opened. A null Value
            // therefore throws NullReferenceException here, outside every try block, so neither a
            // service log nor an exception log is written for it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string strValue;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            // The caller supplies both the condition column and its value. This is
                            // the general form of the lookups in GetIdByCode, GetNameByCode and
                            // GetNameById.
                            strValue = dbManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strValue;
        }
        #endregion

        #region string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="parameters">属性集合</param>
        /// <param name="targetField">目标获取列</param>
        /// <returns>符合的属性之一</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString turns the condition list into one text for the
            // program log before any database work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string strValue;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            // Every pair in parameters is passed on as a condition, and one value
                            // of targetField is returned. The doc comment describes it as one of
                            // the matching values.
                            strValue = dbManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strValue;
        }
        #endregion
		#endregion

		#region 更新
		#region int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 设置属性01
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="id">要更新的指定 Id</param>
		/// <param name="parameters">属性对应值集合</param>
		/// <returns>更新属性数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

			// Starts at zero, so the method returns 0 when the manager reports no rows changed.
			int num = 0;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					// Unlike the read methods, no service-log entry is written here. The entry for
					// an update is written only after the update succeeds.
					userDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// The change log is built before SetProperty runs, so it is computed
							// against the row as it stood before this update. Moving it after the
							// update would compute it against the new values.
							string logOld = dbManager.GetUpdateLog(id, parameters);
							
							// Updates the row with this id, setting every column named in
							// parameters. The number returned by the manager is passed back
							// unchanged.
							num = dbManager.SetProperty(id, parameters);

							// The service-log entry is written only after a successful update and
							// carries the id together with the log text built before the change.
							BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logOld);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}
			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return num;
		}
		#endregion

		#region int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 设置属性02
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="whereParameter">条件属性对应值</param>
		/// <param name="parameters">属性对应值集合</param>
		/// <returns>更新属性数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int num = 0;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// The single condition is first resolved to one Id. The update that
							// follows is then made by that id, so at most one row is changed even
							// if several rows match whereParameter.
							var id = dbManager.GetProperty(whereParameter, MerchantInfoEntity.FieldId);
							// As in SetProperty01, the log is built from the row before it is
							// changed.
							var logOld = dbManager.GetUpdateLog(id, parameters);

							num = dbManager.SetProperty(id, parameters);

							BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + logOld);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}
			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return num;
		}
		#endregion

		#region int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 设置属性03
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="whereParameters">条件属性对应值集合</param>
		/// <param name="parameters">属性对应值集合</param>
		/// <returns>更新属性数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int num = 0;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// Every row that matches all of whereParameters is collected by Id
							// first. An empty result skips the loop and the method returns 0.
							string[] ids = dbManager.GetProperties(whereParameters, MerchantInfoEntity.FieldId);
							// No transaction is opened in this overload. If one update in the loop
							// throws, the rows updated before it keep their new values.
							foreach (string id in ids)
							{
								var logOld = dbManager.GetUpdateLog(id, parameters);
								// Counts from each row are added together. For example, three
								// matched ids each reporting 1 gives a return value of 3.
								num += dbManager.SetProperty(id, parameters);

								// One service-log entry is written per updated id, through the
								// user-center helper.
								BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logOld);
							}
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}
			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return num;
		}
		#endregion

		#region int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		/// <summary>
		/// 设置属性04
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="name">条件列</param>
		/// <param name="values">条件列值，如 OR</param>
		/// <param name="parameter">设置属性对应值</param>
		/// <returns>更新属性数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

			int num = 0;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// The transaction covers the lookup and every update on the business
							// helper. A failure at any id rolls back all rows changed earlier in
							// the loop.
							dbHelper.BeginTransaction();

							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// Rows whose column name holds any of values are resolved to their
							// Ids. The doc comment describes the values as alternatives, as in an
							// OR.
							string[] ids = dbManager.GetProperties(name, values, MerchantInfoEntity.FieldId);
							foreach (string id in ids)
							{
								// The log is built for the single column/value pair before that
								// pair is written.
								var logOld = dbManager.GetUpdateLog(id, parameter);
								num += dbManager.SetProperty(id, parameter);

								// Service-log entries go through the user-center helper, which is
								// outside the business transaction. Entries already written stay
								// in place even if the business transaction is later rolled back.
								BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logOld);
							}

							// The commit happens only after every id has been updated and logged,
							// so the business changes are all applied together.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes every business update made since BeginTransaction, then
							// records the failure and rethrows.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}
			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return num;
		}
		#endregion

		#region int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 设置属性05
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="name">条件列</param>
		/// <param name="values">条件列值，如 OR</param>
		/// <param name="parameters">属性对应值的数组</param>
		/// <returns>更新属性数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			// Accumulates the row counts reported by the loop below. It stays 0 when no ids are
			// found.
			int num = 0;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// The transaction starts before the id lookup. A failure in the
							// lookup, including a null name throwing in ToLower, is therefore
							// rolled back like a failure in the updates.
							dbHelper.BeginTransaction();

							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							string[] ids = null;
							// The comparison ignores case, so "Id", "ID" and "id" all take the
							// shortcut below, where values are treated directly as primary keys
							// without a query.
							if (name.ToLower() != "id")
							{
								ids = dbManager.GetProperties(name, values, MerchantInfoEntity.FieldId);
							}
							else
							{
								// Each value is turned into a string, and a null value stays null.
								// For example, values {5, "7", null} becomes ids {"5", "7", null},
								// and each of these is then passed to the update loop.
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							}


							// Each id gets the full parameters list. The returned total is the sum
							// of the counts the manager reports for each id.
							foreach (string id in ids)
							{
								var logOld = dbManager.GetUpdateLog(id, parameters);
								num += dbManager.SetProperty(id, parameters);

								BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logOld);
							}

							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}
			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return num;
		}
		#endregion

		#region int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		/// <summary>
		/// 设置属性批量更新(根据Id属性批量更新)
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="ids">ids数量，根据 id 值更新</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列的值</param>
		/// <returns>更新属性数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

			int num = 0;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// The arrays are paired by position, so their lengths must match. For
							// example, ids {"a","b","c"} with two values fails here, before the
							// transaction begins and before any row is changed.
							if (ids.Length != updateValues.Length)
							{
								// The exception is recorded explicitly here. After the throw it is
								// also handled by the catch blocks below, like any other failure.
								var ex = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
								throw ex;
							}

							// The transaction covers every paired update, so either all ids
							// receive their values or, on failure, none keep them.
							dbHelper.BeginTransaction();
							int index = 0;
							foreach (string id in ids)
							{
								// Position index links each id to its value. For example, ids
								// {"a","b"} with values {"1","2"} sets updateField to "1" on row a
								// and to "2" on row b.
								var logOld = dbManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
								num += dbManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));

								BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logOld);

								// Advanced after each id so that the next id reads the next value.
								// foreach gives no position of its own.
								index++;
							}
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return num;
		}
		#endregion

		#region int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		/// <summary>
		/// 设置属性批量更新(根据Codes属性批量更新)
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="codes">编号数组，根据编号值更新</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列的值</param>
		/// <returns>更新属性数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

			int num = 0;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);

							// Unlike SetBatchProperties, the lengths of codes and updateValues are
							// not compared first. If updateValues is shorter, indexing throws
							// inside the try and the transaction is rolled back.
							dbHelper.BeginTransaction();
							int index = 0;
							foreach (string code in codes)
							{
								// Updates by the Code condition directly, without resolving Ids
								// and without building a change log. The row count reported for
								// each code is added to num.
								num += dbManager.SetProperty(new KeyValuePair<string, object>(MerchantInfoEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));

								// With no change log available, the service-log entry records the
								// code, the column and the new value only.
								BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);

								index++;
							}
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}
			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return num;
		}
		#endregion
		#endregion

		#region 列表查询
		#region string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		/// <summary>
		/// 取多属性01
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="fieldName">条件属性</param>
		/// <param name="values">值</param>
		/// <param name="targetField">目标获取列</param>
		/// <returns>符合的属性值的列表</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

			// Assigned only inside the nested try, so a failure leaves the method through a throw
			// and never returns a partly filled value.
			string[] arrayStr;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// Returns the targetField value of every row whose fieldName is in
							// values, as an array of strings.
							arrayStr = dbManager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return arrayStr;
		}
		#endregion

		#region string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		/// <summary>
		/// 取多属性02
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="whereParameters">条件参数</param>
		/// <param name="targetField">获取列值</param>
		/// <returns>符合条件的列的值的列表</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

			string[] arrayStr;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// Each pair in whereParameters is a condition on the lookup, and the
							// array holds the targetField value of every matching row.
							arrayStr = dbManager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return arrayStr;
		}
		#endregion
		#endregion

		#region 常用基本方法
		#region string Add(BaseUserInfo userInfo, MerchantInfoEntity entity, out string statusCode, out string statusMessage)
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="entity">业务实体</param>
		/// <param name="statusCode">业务状态</param>
		/// <param name="statusMessage">业务状态信息</param>
		/// <returns>主键</returns>
		public string Add(BaseUserInfo userInfo, MerchantInfoEntity entity, out string statusCode, out string statusMessage)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

			string strValue = string.Empty;
			// statusCode starts empty. statusMessage is assigned only on success, because the
			// compiler allows a method that ends in a throw to leave an out parameter unassigned.
			statusCode = string.Empty;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// The key returned by AddEntity is what the method returns and what
							// the service log records.
							strValue = dbManager.AddEntity(entity);

							// The status code is the text form of StatusCode.OKAdd. The message
							// comes from the manager's GetStateMessage for that text.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = dbManager.GetStateMessage(statusCode);

							// Written after the insert and only when it succeeds, so the log
							// always carries a real new Id.
							BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + strValue + ")");
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return strValue;
		}
		#endregion

		#region int Update(BaseUserInfo userInfo, MerchantInfoEntity entity, out string statusCode, out string statusMessage)
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="entity">业务实体</param>
		/// <param name="statusCode">业务状态</param>
		/// <param name="statusMessage">业务状态信息</param>
		/// <returns>影响行数</returns>
		public int Update(BaseUserInfo userInfo, MerchantInfoEntity entity, out string statusCode, out string statusMessage)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

			int num = 0;
			statusCode = string.Empty;
			// Holds the change log built before the update so that it can be appended to the
			// service-log entry afterwards.
			string strLog = string.Empty;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// Built from the stored row and the incoming entity before
							// UpdateEntity overwrites the row.
							strLog = dbManager.GetUpdateLog(entity);

							// The row is identified by the entity's own Id, and num is the
							// affected-row count reported by the manager.
							num = dbManager.UpdateEntity(entity);

							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = dbManager.GetStateMessage(statusCode);

							// The service-log entry combines the entity Id with the change log
							// captured before the update.
							BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id + "），" + strLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return num;
		}
		#endregion

		#region int SetDeleted(BaseUserInfo userInfo, string id)
		/// <summary>
		/// 置删除状态01
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="id">指定主键</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

			int num = 0;

			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);

					// The service-log entry is written before the business connection is even
					// opened. An entry therefore exists even when the delete that follows fails.
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// The manager's SetDeleted works by primary key. The method name says
							// it sets a deletion state, and num is the count the manager reports.
							num = dbManager.SetDeleted(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return num;
		}
		#endregion

		#region int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		/// <summary>
		/// 置删除状态02
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="parameter">条件值</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

			// The program log just above calls parameter.Value.ToString() before any try, so a
			// null Value throws before this point and nothing is logged to the database.
			int num = 0;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);

					// As in SetDeleted01, the service log is written first, recording the
					// condition column and its value.
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// Every row that matches the single condition is marked, so num can be
							// larger than 1.
							num = dbManager.SetDeleted(parameter);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return num;
		}
		#endregion

		#region int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 置删除状态03
		/// </summary>
		/// <param name="userInfo">当前操作员信息</param>
		/// <param name="parameters">条件属性对应值集合</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			// 调试开始
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// 程序日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

			int num = 0;
			using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					userDbHelper.Open(UserCenterDbConnection);

					// The whole condition list is recorded in text form before the manager runs.
					BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var dbManager = new MerchantInfoManager(dbHelper, userInfo);
							// The rows matched by all pairs together are the ones marked, and num
							// is the manager's count.
							num = dbManager.SetDeleted(parameters);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userDbHelper.Close();
				}
			}

			// 调试结束
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return num;
		}
		#endregion

        #region int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编码置删除状态
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="code">编码</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int num = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            // The row is chosen by Code, and the marking is done in one manager
                            // call with no transaction of its own.
                            num = dbManager.SetDeleted(new KeyValuePair<string, object>(MerchantInfoEntity.FieldCode, code));

                            // Unlike SetDeleted01, the entry is written after the marking
                            // succeeds, so a failed call leaves no service-log entry for the code.
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return num;
        }
        #endregion
        #endregion
        #endregion

        #region 公用方法

        #region string BatchAdd(BaseUserInfo userInfo, MerchantInfoEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">业务状态</param>
        /// <param name="statusMessage">业务状态信息</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, MerchantInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // Overwritten on each pass of the loop. After the loop it holds only the key of the
            // last inserted entity, and it stays string.Empty when entities is empty.
            string strValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // All inserts share one transaction. If any entity fails, the entities
                            // inserted before it are rolled back as well.
                            dbHelper.BeginTransaction();

                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);

                            foreach (MerchantInfoEntity entity in entities)
                            {
                                // Each entity is inserted in array order. For example, with three
                                // entities the method returns the Id of the third.
                                strValue = dbManager.AddEntity(entity);

                                // One service-log entry is written per new Id. These go through
                                // the user-center helper and stay in place if the business
                                // transaction is rolled back.
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + strValue + "）");
                            }

                            // Set even when entities is empty, so an empty batch still reports
                            // OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dbManager.GetStateMessage(statusCode);

                            // The commit comes after the status values are set. A failure in
                            // GetStateMessage therefore rolls back every insert.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strValue;
        }
        #endregion

        #region int BatchUpdate(BaseUserInfo userInfo, MerchantInfoEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">业务状态</param>
        /// <param name="statusMessage">业务状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, MerchantInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int num = 0;
            statusCode = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Every update in the batch shares this transaction. An exception for
                            // any entity undoes all earlier updates in it.
                            dbHelper.BeginTransaction();

                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            foreach (MerchantInfoEntity entity in entities)
                            {
                                var logOld = dbManager.GetUpdateLog(entity);
                                // The change log is built just before each update, and the counts
                                // reported by UpdateEntity are summed into num.
                                num += dbManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(),
                                                            "Id：" + entity.Id + "，" + logOld);
                            }

                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dbManager.GetStateMessage(statusCode);

                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return num;
        }
        #endregion

        #region int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="ids">要置删除状态的实体的主键数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int num = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    // The whole id list is service-logged once, before any business work. The
                    // entry stays even if the transaction that follows is rolled back.
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);

                            dbHelper.BeginTransaction();
                            // All ids go to the manager in one call inside the transaction, and
                            // num is the total it reports.
                            num = dbManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return num;
        }
        #endregion

        #region int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量置删除状态根据编号
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="codes">要置删除状态的实体的编号组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int num = 0;
            string[] ids = null;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so the
                            // lookup runs outside it. A code with no matching row simply
                            // contributes no Id.
                            ids = dbManager.GetProperties(MerchantInfoEntity.FieldCode, codes, MerchantInfoEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // Marks every resolved Id in one call. If no code matched, the manager
                            // receives an empty array.
                            num = dbManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();

                            // Logged after the commit, and it records the resolved Ids rather than
                            // the codes the caller sent.
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Reverses the batch marking when it or the commit fails, then records
                            // the failure and rethrows.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return num;
        }
        #endregion

        #region string AddWithCheck(BaseUserInfo userInfo, MerchantInfoEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增并检查名称是否存在，如果存在则返回空字符串
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="entity">业务实体</param>
        /// <param name="statusCode">业务状态</param>
        /// <param name="statusMessage">业务状态信息</param>
        /// <returns>主键</returns>
        public string AddWithCheck(BaseUserInfo userInfo, MerchantInfoEntity entity, out string statusCode, out string statusMessage)
        {
            // Returned as string.Empty when the name check rejects the entity. Unlike most methods
            // here, this one has no debug timer and no program log line.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Code generation, the name check and the insert all run inside one
                            // transaction, so an early return or a failure leaves the table as it
                            // was.
                            dbHelper.BeginTransaction();
                            // 自动生成编号
                            if (entity.Code == null || entity.Code.Length == 0)
                            {
                                // An entity with a null or empty Code receives the value from
                                // Common.GetValidMaxCodeUnDel for the "code" column of
                                // MerchantInfo, converted to a string. The entity object passed in
                                // is changed, so the caller sees the generated code.
                                entity.Code = Common.GetValidMaxCodeUnDel(dbHelper, "MerchantInfo", "code").ToString();
                            }

                            // Common.CheckName returns an id for the given name in the "name"
                            // column. Any value above zero is treated as a name already in use.
                            int id = Common.CheckName(dbHelper, "MerchantInfo", entity.Name, "name");
                            // On a clash the method rolls back, sets statusMessage, leaves
                            // statusCode empty and returns an empty key. The return inside the try
                            // still runs the finally blocks, so both helpers are closed.
                            if (id > 0)
                            {
                                statusMessage = "名称已存在";
                                dbHelper.RollbackTransaction();
                                return returnValue;
                            }
                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            returnValue = dbManager.AddEntity(entity);
                            // The commit happens before the status values are set and before the
                            // service log is written. A failure in either of those steps reaches
                            // the catch after the insert has already been committed.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dbManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            return returnValue;
        }
        #endregion

        #region int UpdateWithCheck(BaseUserInfo userInfo, MerchantInfoEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新并检查名称是否存在，如果存在则返回0
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="entity">业务实体</param>
        /// <param name="statusCode">业务状态</param>
        /// <param name="statusMessage">业务状态信息</param>
        /// <returns>影响行数</returns>
        public int UpdateWithCheck(BaseUserInfo userInfo, MerchantInfoEntity entity, out string statusCode, out string statusMessage)
        {
            // Stays 0 when the name check rejects the update. This 0 is returned together with an
            // empty statusCode.
            int iNum = 0;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The name check and the update share one transaction, and the early
                            // return rolls it back explicitly.
                            dbHelper.BeginTransaction();
                            // Looks up the id of a row that already uses the entity's new name.
                            int id = Common.CheckName(dbHelper, "MerchantInfo", entity.Name, "name");
                            // A match that is the entity itself is allowed. For example, if
                            // CheckName returns 12 and entity.Id is 12, the update goes ahead. If
                            // it returns 15 for an entity with Id 12, the name belongs to another
                            // row and the update is refused.
                            if ((id > 0) && (id != entity.Id))
                            {
                                statusMessage = "名称已存在";
                                dbHelper.RollbackTransaction();
                                return iNum;
                            }
                            var dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            iNum = dbManager.UpdateEntity(entity);
                            // As in AddWithCheck, the commit comes before the status and the
                            // service log, so the update stays applied if a later step throws.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dbManager.GetStateMessage(statusCode);
                            // Unlike Update, no change log is built, so the entry records only the
                            // entity Id.
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id + "），");
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }

            return iNum;
        }
        #endregion

        #region int SetDeletedNew(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">当前操作员信息</param>
        /// <param name="id">指定主键</param>
        /// <returns>影响行数</returns>
        public int SetDeletedNew(BaseUserInfo userInfo, String id)
        {
            // Holds only the merchant's own deletion count. Ticket rows marked below are not added
            // to it.
            int rev = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
               
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                      
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            //渠道券查询SQL
                            string sql = "select  a.id  from  Merchant_Ticket a  where a.Parentid=@ParentId  and ISNULL(a.DeletionStateCode,0)=0";
                            //本次删除 查询是否存在渠道数据
                            DataTable dt = dbHelper.Fill(sql, new IDbDataParameter[] { dbHelper.MakeParameter("ParentId", id) });
                            // The ticket ids are read before the transaction starts. The rows to
                            // mark are those in Merchant_Ticket with Parentid equal to this id and
                            // a DeletionStateCode that is null or 0, the two cases ISNULL folds
                            // into 0.
                            dbHelper.BeginTransaction();
                            MerchantInfoManager dbManager = new MerchantInfoManager(dbHelper, userInfo);
                            // A ticket manager is built on the same business helper, so its writes
                            // share the merchant's transaction.
                            Merchant_TicketManager ticketManager = new Merchant_TicketManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // The merchant row is marked first. Its ticket rows follow in the
                            // loop, all before the single commit.
                            rev = dbManager.SetDeleted(id);
                            // Each ticket found by the earlier query is marked by its own id. The
                            // return values of these calls are ignored.
                            foreach (DataRow dr in dt.Rows)
                            {
                                ticketManager.SetDeleted(dr["id"].ToString());
                            }
                            // The merchant and all of its tickets are committed together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            
                            // A rollback is attempted only while the helper reports an open
                            // transaction, so an exception from the ticket query, which runs
                            // before BeginTransaction, skips it. No exception log or service log
                            // is written in this method.
                            if (dbHelper.InTransaction) dbHelper.RollbackTransaction();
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
                    // Failures from opening the user-center connection or from the business work
                    // are rethrown here without being logged, and the finally below still closes
                    // the user-center helper.
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();

                }
              
            }

            return rev;
        }
        #endregion
        #endregion
    }
}
