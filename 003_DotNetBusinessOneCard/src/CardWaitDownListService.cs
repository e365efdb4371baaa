/*
 * Serves read, update, soft-delete and batch operations on one business table. Each public method
 * follows the same pattern: it times the call, writes a text log line, opens a user-center
 * database helper, and opens a business database helper nested inside it. The work itself is
 * handed to a CardWaitDownListManager bound to the business helper, or to DbLogic for paging, and
 * finally blocks close both helpers. The user-center helper carries only access-log entries
 * (BaseLogManager) and exception records (BaseExceptionManager), while the table itself is read
 * and written only through the business helper. Several batch methods begin a transaction on the
 * business helper, commit it after their loop and roll it back in the catch block. Exceptions are
 * logged and rethrown, and the service behaviour includes exception details in faults, so callers
 * receive the failure instead of an empty result.
 */
using System;
using System.Data;
using System.Collections.Generic;

using System.Reflection;
using System.ServiceModel;

using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// CardWaitDownList
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults=true)]
	public class CardWaitDownListService : MarshalByRefObject, ICardWaitDownListService, ICardWaitDownListServiceAuto
    {
        #region 属性

        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "CardWaitDownList";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接
        /// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion 属性

        #region 构造函数
        /// <summary>
        /// CardWaitDownList 构造函数
        /// </summary>
        public CardWaitDownListService()
        {

        }
        #endregion 构造函数

		#region 得到数据表 GetDataTable...
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
		/// <param name="fieldName">数据字段名，不允许为空</param>
		/// <param name="values">值数组，不允许为空</param>
		/// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that is handed back to EndDebug at the end of the
            // method. Exceptions are rethrown below, so EndDebug runs only when the method returns
            // normally.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// values is joined into the log text before any database work. A null values array
			// therefore makes string.Join throw ArgumentNullException before a connection is
			// opened, and a null userInfo fails the same way on RealName. For example, fieldName
			// Code with values {A1, B2} is logged as Code in (A1,B2).
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // This empty table only carries the entity table name until the manager's table
            // replaces it on the success path.
            DataTable dt = new DataTable(CardWaitDownListEntity.TableName);
            // The outer helper targets the user-center database, whose type and connection string
            // are configured separately from the business database. In this method it is used only
            // for the access log and for exception logging, not for reading this table.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // UserCenterDbConnection was copied from BaseSystemInfo by a field initializer
                    // when this service instance was constructed. A later change to BaseSystemInfo
                    // does not reach an instance that already exists.
                    dbHelper.Open(UserCenterDbConnection);
                    // The access log entry is written before the business query runs, so the call
                    // is recorded even when the query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the open user-center helper, so both
                    // connections are open at once during the query. The two finally blocks close
                    // them in reverse order, business first.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // A new manager is created on every request, bound to this call's
                            // business helper and calling user, and is dropped when the method
                            // returns.
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
							// This overload fixes the sort order to the entity's sort-code column;
							// a caller cannot choose another order here.
							dt = entityManager.GetDataTable(fieldName, values, CardWaitDownListEntity.FieldSortCode);
                            // The table name is set again after the query so that the returned
                            // table carries the entity table name, whatever name the manager gave
                            // it. A null result from the manager would throw
                            // NullReferenceException on this assignment.
                            dt.TableName =CardWaitDownListEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from the business side are recorded through the
                            // user-center helper, which is still open at this point, and then
                            // rethrown to the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query succeeded or threw.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch also receives exceptions that the inner catch has already
                    // logged and rethrown. A business failure therefore passes through
                    // LogException here a second time before it reaches the caller.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last because the inner catch needs it
                    // open to record exceptions.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件，注意参数化</param>
        /// <param name="sort">排序字段</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // This overload uses the same two-connection flow as the field/values overload, but
            // the caller supplies the column list, the condition and the order, and they are
            // passed straight through to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// whereSql is written verbatim into the text log, so any values embedded in the SQL
			// fragment appear there exactly as typed.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

			// A null or empty sort falls back to the sort-code column. For example, sort ""
			// becomes FieldSortCode, while a non-empty sort such as "Id DESC" is passed on
			// unchanged.
			if( string.IsNullOrEmpty(sort))
			{
					sort = CardWaitDownListEntity.FieldSortCode;
			}

            DataTable dt = new DataTable(CardWaitDownListEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first because both the access log entry
                    // below and any exception record need it.
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // Only sort is defaulted; selectField and whereSql are forwarded
                            // exactly as received, including null.
                            dt = entityManager.GetDataTable(selectField, whereSql, sort);
                            // The table is renamed as in the first overload so that clients can
                            // rely on the table name in every result.
                            dt.TableName =CardWaitDownListEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side failures are recorded on the user-center connection
                            // and rethrown; the business connection is still released by the
                            // finally block below.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo , ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表，带参数
        /// </summary>
        /// <param name="selectField">选择字段</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // This variant takes the conditions as name/value pairs instead of a SQL fragment and
            // hands them to the manager's parameterised GetDataTable overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ConvertUtil.ParametersToString renders the pairs for the text log only; the manager
			// receives the original list.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			
			// The sort default is the same as in the whereSql overload: null or empty becomes the
			// sort-code column.
			if( string.IsNullOrEmpty(sort))
			{
					sort = CardWaitDownListEntity.FieldSortCode;
			}

            DataTable dt = new DataTable(CardWaitDownListEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // The manager's argument order differs from this method's signature:
                            // it takes selectField first, then parameters, then sort.
                            dt = entityManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName =CardWaitDownListEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo , ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo , ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
		
		/// <summary>
        /// 获取数据表，带分页，带总记录数
        /// </summary>
		/// <param name="recordCount">记录数</param>
        /// <param name="sort">排序，不带Order By</param>
		/// <param name="pageIndex">页码从0开始</param>
        /// <param name="pageSize">每页数</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件语句，不带Where</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging bypasses CardWaitDownListManager and calls DbLogic.GetDataTableByPage
            // directly on the business helper. The table name and Id column are passed so that the
            // paging query is built for this table.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unlike the other table queries, this method does not default sort; a null or empty
            // sort reaches DbLogic as received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(CardWaitDownListEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access log entry is written before the page query runs, so failed page
                    // requests are recorded too.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // recordCount is an out parameter filled by DbLogic. The method
                            // returns normally only after this call completes, so the caller
                            // receives the value DbLogic set. The group argument is forwarded
                            // unchanged after whereSql.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount,
                                CardWaitDownListEntity.TableName, CardWaitDownListEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The paged table is renamed to the entity table name just as the
                            // non-paged queries rename theirs.
                            dt.TableName = CardWaitDownListEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
		#endregion 得到数据表 GetDataTable...

		#region 得到实体 GetEntity...
        /// <summary>
        /// 获得记录实体
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public CardWaitDownListEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Reads one entity by its Id through the manager and returns whatever the manager
            // produced for that id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // entity starts as null so that it is definitely assigned. On a normal return it holds
            // the manager's result, because exceptions are rethrown rather than falling through.
            CardWaitDownListEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // The lookup runs on the business connection; the user-center
                            // connection opened above serves only the log entry and exception
                            // records.
                            entity = entityManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }

        

        /// <summary>
        /// 获得记录实体
		/// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public CardWaitDownListEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // This method has the same shape as GetEntity but looks the record up by its code
            // value through the manager's GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            CardWaitDownListEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // The code is passed to the manager as received; the text log above
                            // already recorded it, including when it is null.
                            entity = entityManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }

        /// <summary>
        /// 按编号获取Id
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to an Id by asking the manager for the Id column of the record whose
            // code column equals code. It reads one column instead of loading a whole entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string id = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // A single field/value pair forms the condition FieldCode = code, and
                            // FieldId is the column read back. For example, code "C01" yields the
                            // Id stored alongside C01, returned as a string.
                            id = entityManager.GetProperty(new KeyValuePair<string, object>(CardWaitDownListEntity.FieldCode, code), CardWaitDownListEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        /// <summary>
        /// 按编号获取名称
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Works like GetIdByCode but returns the name column of the record matching code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // The condition is FieldCode = code and the target column is
                            // FieldName, so only the condition column differs from GetNameById
                            // below.
                            name = entityManager.GetProperty(new KeyValuePair<string, object>(CardWaitDownListEntity.FieldCode, code), CardWaitDownListEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        /// <summary>
        /// 按Id获取名称
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="Id">Id</param>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Looks up the name column by Id instead of by code; the condition pair is FieldId =
            // Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            name = entityManager.GetProperty(new KeyValuePair<string, object>(CardWaitDownListEntity.FieldId, Id), CardWaitDownListEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
		#endregion 得到实体 GetEntity...

		#region GetProperty...
        /// <summary>
        /// 获取一个属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">列名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General single-column read by Id: targetField names the column to return, and the
            // condition is always FieldId = id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // targetField is a column name chosen by the caller and is forwarded to the manager
            // unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string value = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
							// This call is equivalent to calling the KeyValuePair overload below
							// with new KeyValuePair(FieldId, id).
							value = entityManager.GetProperty(new KeyValuePair<string, object>(CardWaitDownListEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 获取一个属性值
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Single-column read with one field/value condition supplied by the caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated while the log text is built, so a null Value
            // throws NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            value = entityManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 获取一个属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Single-column read with a list of field/value conditions. The list is passed to the
            // manager unchanged and is also rendered into the text log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            value = entityManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 设置指定记录的列值，缺省会设置修改时间 变更日志会自动记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">标识</param>
        /// <param name="parameters">参数值对</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the given columns of one record by Id and records the change set in the
            // access log. Unlike the read methods, this method writes its access log entry only
            // after the update, and the entry carries the change description.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			// result holds the manager's SetProperty return value and stays 0 only until that call
			// returns.
			int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access log entry is written at this point; the entry is written after the
                    // update so that it can include the change description.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // The change description is built before SetProperty runs, so any
                            // values it reads from the record are read before this update is
                            // applied.
                            string updateLog = entityManager.GetUpdateLog(id, parameters);
                            result = entityManager.SetProperty(id, parameters);
                            // The log write goes through the user-center helper after the business
                            // write. This overload begins no transaction, so the update has
                            // already been issued by the time this log write runs.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置指定记录的列值，缺省会设置修改时间 变更日志会自动记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">值参数对</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates one record chosen by a single field/value condition. The Id is resolved
            // first, and the update and its log then go through the Id-based path.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // Only the single Id returned by GetProperty is updated, even if
                            // several records match whereParameter. The list overload below
                            // resolves every matching Id with GetProperties instead.
                            string id = entityManager.GetProperty(whereParameter, CardWaitDownListEntity.FieldId);

                            // As in the Id overload, the change description is computed before the
                            // write for the resolved Id.
                            string updateLog = entityManager.GetUpdateLog(id, parameters);
                            result = entityManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置指定记录的列值，缺省会设置修改时间 变更日志会自动记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">值参数对</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every record that matches a list of conditions, one Id at a time, and
            // returns the sum of the per-record results.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // All matching Ids are fetched before any update, so the updates in
                            // the loop cannot change which records were selected.
                            string[] ids = entityManager.GetProperties(whereParameters, CardWaitDownListEntity.FieldId);
                            // This overload begins no transaction, unlike the name/values
                            // overloads that follow, so each record is updated and logged on its
                            // own. With no matching Ids the loop does nothing and result stays 0.
                            foreach (string id in ids)
                            {
                                string updateLog = entityManager.GetUpdateLog(id, parameters);
                                // result is a running sum. For example, three matching Ids whose
                                // updates each return 1 give a result of 3.
                                result += entityManager.SetProperty(id, parameters);
                                // Each record gets its own access log entry carrying its Id and
                                // its change description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置指定记录的列值，缺省会设置修改时间 变更日志会自动记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">左侧条件参数</param>
        /// <param name="values">右侧条件参数</param>
        /// <param name="parameter">值参数对</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Writes one column/value pair into every record whose name column holds any of the
            // given values, all inside a single business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined into the log text before any connection is opened, so a null values
            // array throws ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and all
                            // updates run in the same transaction on the business connection. The
                            // access log writes go through the separate user-center helper, on
                            // which no transaction is begun.
                            businessDbHelper.BeginTransaction();
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // Ids are resolved by matching the name column against values, with
                            // FieldId as the column read back.
                            string[] ids = entityManager.GetProperties(name, values, CardWaitDownListEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = entityManager.GetUpdateLog(id, parameter);
                                // A single pair is applied to each record, using the manager's
                                // SetProperty overload that takes one KeyValuePair.
                                result += entityManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit happens only after every record has been updated and
                            // logged. Any exception before this point reaches the catch block,
                            // which rolls back all updates made in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback comes before the exception log, so the business
                            // transaction is ended first. Log rows already written for earlier
                            // records through the user-center helper are not undone by it.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置指定记录的列值，缺省会设置修改时间 变更日志会自动记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">左侧条件参数</param>
        /// <param name="values">右侧条件参数</param>
        /// <param name="parameters">值参数对</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Works like the single-pair overload but applies a list of column/value pairs, and it
            // skips the Id lookup when the condition field is the Id itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            string[] ids = null;
							// When name is "id" in any letter case, values are taken as Ids and
							// converted directly; otherwise the matching Ids are looked up. For
							// example, name "ID" with values {12, null} gives ids {"12", null}
							// without a query, while name "Code" triggers GetProperties. A null
							// name throws inside the try, which rolls the transaction back.
							if (name.ToLower() != "id") ids = entityManager.GetProperties(name, values, CardWaitDownListEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Ids taken straight from values are not checked against the table.
                            // Every such Id is still passed to GetUpdateLog and SetProperty, and
                            // result adds whatever SetProperty returns for it.
                            foreach (string id in ids)
                            {
                                string updateLog = entityManager.GetUpdateLog(id, parameters);
                                result += entityManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committing after the loop makes the lookup and every per-record
                            // update succeed or fail together on the business connection.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // A failure for any record, including an error in the Id lookup or a
                            // null name, ends here and rolls back every update made in this call.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量修改列值
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ids"></param>
        /// <param name="updateField"></param>
        /// <param name="updateValues"></param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs each Id with the value at the same index and writes that value into
            // updateField, all in one transaction, so that ids[i] receives updateValues[i].
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log text first, so either one being null throws
            // ArgumentNullException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the other update methods, this one writes an access log entry at the
                    // start of the batch as well as one per record below.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);

                            // The lengths are checked before the transaction starts, and a
                            // mismatch is logged and thrown. For example, three Ids with two
                            // values stop here without updating anything; the exception then also
                            // passes through both catch blocks below.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exMatchNoPass = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exMatchNoPass);
                                throw exMatchNoPass;
                            }

                            // The transaction begins only after the two arrays are known to have
                            // the same length.
                            businessDbHelper.BeginTransaction();
                            // index walks updateValues in step with the foreach over ids. For
                            // example, ids {a, b} with values {x, y} set updateField to x on a and
                            // to y on b.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // Each record's change description is built before its update, as
                                // in the single-record SetProperty methods.
                                string updateLog = entityManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                result += entityManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                index++;
                            }
                            // The commit follows the whole array, so one failing record rolls back
                            // all earlier records in the batch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号批量修改列
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="codes"></param>
        /// <param name="updateField"></param>
        /// <param name="updateValues"></param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Uses the same index pairing as SetBatchProperties, but selects records by code
            // instead of by Id. It calls the manager's condition-based SetProperty, so no Id
            // lookup or change-description step runs per record.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // The transaction starts before the loop, and the lengths are not
                            // compared here. If updateValues has fewer entries than codes,
                            // updateValues[index] throws IndexOutOfRangeException inside the try
                            // and the whole batch is rolled back; values beyond codes.Length are
                            // ignored.
                            businessDbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Each code is used as a condition and may match any number of
                                // records; result adds whatever SetProperty reports for that code.
                                result += entityManager.SetProperty(new KeyValuePair<string, object>(CardWaitDownListEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The log entry records the code, the column and the new value
                                // directly, not a change description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
		#endregion GetProperty...

		#region GetProperties...
        /// <summary>
        /// 取多个属性值
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">条件控制参数</param>
        /// <param name="values">条件控制参数值集</param>
		/// <param name="targetField">需要返回的列</param>
        /// <returns>属性值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of the records whose fieldName matches any of values,
            // as the array the manager's GetProperties builds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined into the log text first, so a null values array throws
            // ArgumentNullException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // returnValues starts as null. Exceptions are rethrown, so a failed lookup reaches the
            // caller as an exception, not as a null array.
            string[] returnValues = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
							returnValues = entityManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValues;
        }

        /// <summary>
        /// 取多个属性值
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">需要返回的列</param>
        /// <returns>属性值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Works like the field/values overload, but the condition is a list of field/value
            // pairs forwarded to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValues = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
							returnValues = entityManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValues;
        }
		#endregion GetProperties...

		#region 增、删、改对象方法
        /// <summary>
        /// 新增记录
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        public string Add(BaseUserInfo userInfo, CardWaitDownListEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity, returns the Id that AddEntity produces, and reports success
            // through the out status code and message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // id starts as string.Empty and is replaced only by AddEntity's result. A failed
            // insert rethrows, so callers do not receive the empty value from a failure.
            string id = string.Empty;
            // statusCode is cleared first; on a normal return it holds the OKAdd name.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            id = entityManager.AddEntity(entity);
                            // The status code is the enum member's name as a string, and the
                            // manager looks up the message from that name.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = entityManager.GetStateMessage(statusCode);
                            // The access log is written after the insert so that it can include
                            // the new Id. No transaction is begun, so the insert has already been
                            // issued when this log write runs.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        public int Update(BaseUserInfo userInfo, CardWaitDownListEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates a whole entity by its Id and returns the manager's UpdateEntity result
            // together with an OKUpdate status and its message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // The change description is computed from the entity before
                            // UpdateEntity runs, so any stored values it compares against are read
                            // before they are overwritten.
                            updateLog = entityManager.GetUpdateLog(entity);
                            result = entityManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = entityManager.GetStateMessage(statusCode);
                            // The log text combines the entity's Id with the change description
                            // captured before the update.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
		#endregion 增、删、改对象方法

		#region 删除状态方法...
        /// <summary>
		/// 融合的删除动作
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="id">Id</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one record as deleted by Id through the manager's SetDeleted, passing false as
            // its second argument. The meaning of that flag is decided inside the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access log entry, including the Id, is written before the deletion, so
                    // it is recorded even if the deletion then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
							// Nothing is deleted from the user-center side; only the business
							// helper's manager acts on the record.
							result = entityManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

		/// <summary>
        /// 融合的删除动作，用某个条件设置删除状态
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="parameter">字段-值</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks the records matching a single field/value condition. The pair goes straight to
            // the manager, which decides how many records are affected.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() runs while the log text is built, so a null Value throws
			// before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is logged to the access log before the deletion runs, so the
                    // entry exists even when the deletion fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
							result = entityManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

		/// <summary>
        /// 融合的删除动作，用某个条件设置删除状态
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="parameters">字段-值</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // List-of-conditions version. Unlike the single-pair overload, it passes false as an
            // extra argument to the manager's SetDeleted, as the Id overload does.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
			int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The rendered condition list is stored in the access log before any record is
                    // touched.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
							result = entityManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号标记删除
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks records by code using the single-pair SetDeleted with FieldCode = code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
							result = entityManager.SetDeleted(new KeyValuePair<string, object>(CardWaitDownListEntity.FieldCode, code));
                            // Here the access log is written after the deletion, not before it as
                            // in the other SetDeleted overloads, so the entry appears only when
                            // the deletion returns normally.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
		#endregion 删除状态方法...

        #region 批量操作
        /// <summary>
        /// 批量新增记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体集</param>
        public string BatchAdd(BaseUserInfo userInfo, CardWaitDownListEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts each entity in order inside one business transaction and returns only the Id
            // of the last one inserted. For example, entities inserted as Ids a, b and c return c,
            // and an empty array returns string.Empty with an OKAdd status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is created, so every
                            // AddEntity call in the loop runs within it.
                            businessDbHelper.BeginTransaction();
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            foreach (CardWaitDownListEntity entity in entities)
                            {
                                id = entityManager.AddEntity(entity);
                                // One access log entry is written per inserted entity. These go
                                // through the user-center helper and stay in place if the business
                                // transaction is rolled back later.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            // The status is set after the loop, so an empty array still produces
                            // OKAdd and its message.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = entityManager.GetStateMessage(statusCode);

                            // The commit follows the status assignment. A failure on any entity
                            // rolls back every insert from this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 批量更新记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体集</param>
        public int BatchUpdate(BaseUserInfo userInfo, CardWaitDownListEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in one transaction and returns the sum of the UpdateEntity
            // results. An empty array changes nothing and returns 0 with an OKUpdate status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            foreach (CardWaitDownListEntity entity in entities)
                            {
                                // updateLog is overwritten for every entity and is captured before
                                // that entity's update, as in Update.
                                updateLog = entityManager.GetUpdateLog(entity);
                                // result accumulates across the batch. For example, three entities
                                // whose updates each return 1 give 3.
                                result += entityManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = entityManager.GetStateMessage(statusCode);
                            // All updates commit together here; an exception for any entity leads
                            // to the rollback in the catch below.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">ids</param>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all given Ids as deleted with a single call to the manager's array overload of
            // SetDeleted inside a transaction, instead of one call per Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids is joined into the log text before any connection is opened, so a null array
            // throws ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access log lists all the Ids and is written before the deletion starts.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // result is whatever the array overload returns for the whole set; it
                            // is not summed per Id here.
                            result = entityManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量置删除状态按编号
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编号集</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves the codes to Ids first and then marks those Ids deleted in one transaction.
            // The access log records the resolved Ids, not the codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // ids is declared outside the helpers but is read only inside the try, after the
            // lookup.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CardWaitDownListManager entityManager = new CardWaitDownListManager(businessDbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it sits outside the
                            // transaction that covers the deletion.
                            ids = entityManager.GetProperties(CardWaitDownListEntity.FieldCode, codes, CardWaitDownListEntity.FieldId);

                            // Only the deletion is covered by the transaction that starts here.
                            businessDbHelper.BeginTransaction();
                            result = entityManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();

                            // This entry is logged after the commit, so it appears only when the
                            // deletion was committed. For example, codes {C1, C2} resolving to Ids
                            // {7, 9} are logged as Id：7,9.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion 批量操作
    }
}
