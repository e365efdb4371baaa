/*
 * Serves queries and edits on the tTicketControlRole table. Every public method follows the same
 * pattern: start a debug timer, write a text log line, open a user-center connection for audit and
 * exception logging, then open a business-database connection and pass the real work to a
 * tTicketControlRoleManager built on it. Connection strings are read from BaseSystemInfo into
 * readonly fields when an instance is created, and the serviceName field tags every audit entry.
 * Read methods write their audit entry before touching business data, while most write methods add
 * it after the change. Batch writes and the key-array updates run their business-side work in a
 * transaction; single-record methods and the condition-list update do not. Exceptions inside the
 * connection blocks are logged through the user-center helper and rethrown, and the debug timer is
 * ended only on a normal return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DotNet.Utilities;
using DotNet.Business;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 门店权限表
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tTicketControlRoleService : MarshalByRefObject, ItTicketControlRoleService, ItTicketControlRoleServiceAuto
    {
        #region 构造函数
            /// <summary>
            /// The constructor does nothing itself. The connection-string fields get their values
            /// from their initializers when the instance is created, so each instance keeps the
            /// strings BaseSystemInfo held at that moment. The database types, by contrast, are
            /// read from BaseSystemInfo again on every call.
            /// </summary>
            public tTicketControlRoleService()
            {
            }
        #endregion

        #region 公共变量
            /// <summary>
	        /// UserCenter连接字符串
	        /// </summary>
	        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection; 
            /// <summary>
            /// 业务库连接字符串
            /// </summary>
            private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection; 
            /// <summary>
            /// 服务名称
            /// </summary>
            private string serviceName = "tTicketControlRole"; 
        #endregion
        #region ItTicketControlRoleServiceAuto 成员
            #region 数据表常用方法
                #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
                /// <summary>
				/// 按字段值数组查询表数据
				/// </summary>
				/// <param name="userInfo">操作用户</param>
				/// <param name="fieldName">条件字段名</param>
				/// <param name="values">条件字段值</param>
				public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
				{
					// StartDebug returns a start marker that must be handed back to EndDebug.
					// EndDebug sits after the using block, so an exception propagating out of the
					// method skips it and this call is never closed out.
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The value list is joined for the log text. For example, fieldName "Code"
					// with values {"A","B"} logs "Code in (A,B)". A null values array makes
					// string.Join throw here, before any connection is opened.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
					// The table is created with the entity's table name so there is a named result
					// object from the start; on success it is replaced by the manager's table.
					DataTable dataTable = new DataTable(tTicketControlRoleEntity.TableName);
				    // The user-center helper is created first and outlives the business helper,
				    // because the audit entry and every exception log in this method are written
				    // through it.
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    // Opening user-center before the business database means a failure to
						    // reach the log store stops the request before any business query
						    // runs.
						    userCenterDb.Open(UserCenterDbConnection);
						    // The audit entry is written before the query, so it is recorded even
						    // when the query itself later fails.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
				            // The business helper is nested inside the user-center block, so it is
				            // always disposed before the user-center helper.
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
				                try
                                {
                                    businessDb.Open(BusinessDbConnection);
									// A new manager is built for each call over the freshly opened
									// business helper; no manager is kept on the service between
									// calls.
									tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
									// FieldSortCode is passed as the sort, so this overload gives
									// the caller no control over ordering.
									dataTable = manager.GetDataTable(fieldName, values, tTicketControlRoleEntity.FieldSortCode);
									// TableName is reset after the manager returns, so the
									// returned table carries the entity's table name whatever name
									// the manager gave it.
									dataTable.TableName = tTicketControlRoleEntity.TableName;
                                }
                                catch (Exception ex)
                                {
                                    // The exception is logged through the user-center helper and
                                    // rethrown; the outer catch below then receives it and logs it
                                    // again before rethrowing.
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    // Closing in finally shuts the business connection on both
                                    // success and failure; the using statement then disposes the
                                    // helper.
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            // This catch sees failures from opening user-center, from the audit
                            // write, and from exceptions rethrown by the inner block.
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The user-center connection closes last, after the business
                            // connection, in reverse of the order they were opened.
                            userCenterDb.Close();                                
                        }    
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return dataTable;
				}
                #endregion
                #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
                /// <summary>
				/// 表数据列表查询方法
				/// </summary>
				/// <param name="userInfo">操作用户</param>
				/// <param name="selectField">选择字段</param>
				/// <param name="whereSql">查询条件</param>
				/// <param name="sort">排序表达式</param>
				public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
				{
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// selectField, whereSql and sort are logged as received, before the default
					// sort is applied, so a null sort appears as empty text in this line.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
					// A null or empty sort falls back to FieldSortCode; any non-empty expression
					// from the caller is passed on unchanged.
					if (string.IsNullOrEmpty(sort))
					{
						sort = tTicketControlRoleEntity.FieldSortCode;
					}
					DataTable dataTable = new DataTable(tTicketControlRoleEntity.TableName);
				    // The same two-connection nesting as the value-list overload: user-center
				    // outside for logging, business inside for the query.
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
							userCenterDb.Open(UserCenterDbConnection);
							// The audit entry is written before the business query, matching the
							// other read methods.
							BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
								{
									businessDb.Open(BusinessDbConnection);
									tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
									// whereSql reaches the manager as the caller's condition
									// string; this method adds nothing to it and does not inspect
									// it.
									dataTable = manager.GetDataTable(selectField, whereSql, sort);
									// The table name is forced back to the entity's name, as in
									// the other list queries.
									dataTable.TableName = tTicketControlRoleEntity.TableName;
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    // Inner failures are logged and rethrown to the outer catch,
                                    // which logs them a second time.
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // User-center stays open until here so that both catch blocks above
                            // can still write to it.
                            userCenterDb.Close();                                
                        }     
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return dataTable;
				}
                #endregion
                #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
                /// <summary>
				/// 表数据列表查询方法
				/// </summary>
				/// <param name="userInfo">操作用户</param>
				/// <param name="selectField">选择字段</param>
				/// <param name="parameters">查询字典参数</param>
				/// <param name="sort">排序表达式</param>
				public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
				{
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// ConvertUtil.ParametersToString renders the condition list only for the log
					// line; the list itself goes to the manager untouched.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
					// As in the string-condition overload, an empty sort becomes FieldSortCode
					// before the query.
					if (string.IsNullOrEmpty(sort))
					{
						sort = tTicketControlRoleEntity.FieldSortCode;
					}
					DataTable dataTable = new DataTable(tTicketControlRoleEntity.TableName);
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // This audit entry is written before the business query, so it exists
						    // even if the query fails.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
									tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
									// The manager takes selectField first, then the parameter
									// list, then sort, which is a different order from this
									// method's own signature.
									dataTable = manager.GetDataTable(selectField, parameters, sort);
									// Renaming the returned table keeps its name consistent with
									// the other list methods.
									dataTable.TableName = tTicketControlRoleEntity.TableName;
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    // The exception goes to the user-center log and is rethrown;
                                    // the enclosing catch repeats both steps.
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing user-center in finally covers both the success path and a
                            // rethrown exception.
                            userCenterDb.Close();                                
                        }     
				    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return dataTable;
				}
                #endregion
                #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
                /// <summary>
				/// 分页数据列表查询方法
				/// </summary>
				/// <param name="userInfo">操作用户</param>
				/// <param name="selectField">选择字段</param>
				/// <param name="whereSql">查询条件</param>
				/// <param name="sort">排序表达式</param>
                /// <param name="pageIndex">页码</param>
                /// <param name="pageSize">每页行数</param>
				public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
				{
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The log line includes pageIndex but not pageSize or group.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
					// recordCount is an out parameter assigned only inside the inner try. Every
					// path that reaches the return passes through that assignment, and every other
					// path throws, so the definite-assignment rule is met.
					DataTable dataTable = new DataTable(tTicketControlRoleEntity.TableName);
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The paging query is audited before it runs, like the other reads.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
								try
								{
									businessDb.Open(BusinessDbConnection);
									// Unlike the other list queries, this one bypasses the manager
									// and calls DbLogic directly with the table name and the Id
									// field name. sort is forwarded exactly as given, with no
									// FieldSortCode fallback, and group is passed through as well.
									dataTable = DbLogic.GetDataTableByPage(businessDb, out recordCount, tTicketControlRoleEntity.TableName, tTicketControlRoleEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
									// DbLogic's table is renamed to the entity table name so paged
									// and unpaged results look alike to callers.
									dataTable.TableName = tTicketControlRoleEntity.TableName;
								}
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    // A paging failure is logged to user-center and rethrown to
                                    // the outer catch.
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The user-center connection is closed after the business connection
                            // in every outcome.
                            userCenterDb.Close();                                
                        }    
				    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return dataTable;
				}
                #endregion
            #endregion  
            #region 实体

                #region public tTicketControlRoleEntity GetEntity(BaseUserInfo userInfo, string id)
                /// <summary>
                /// 根据ID，获取单个实体
                /// </summary>
                /// <param name="id">对象Id</param>
                public tTicketControlRoleEntity GetEntity(BaseUserInfo userInfo, string id)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                    // The requested id is written into the text log before any connection is
                    // opened.
                    LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
                    // entity starts as null and is replaced only by whatever manager.GetEntity
                    // returns.
                    tTicketControlRoleEntity entity = null;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The audit entry comes before the lookup, so a failed lookup is still
						    // recorded.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // The primary-key lookup is fully delegated; whatever the
                                    // manager returns for an unknown id is what the caller
                                    // receives.
                                    entity = manager.GetEntity(id);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    // A lookup failure is logged and rethrown, and logged again by
                                    // the outer catch.
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();                                
                        }    
				    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return entity;
                }
                #endregion

                #region public tTicketControlRoleEntity GetEntityByCode(BaseUserInfo userInfo, string code)
                /// <summary>
                /// 根据编号，获取单个实体
                /// </summary>
                /// <param name="code">对象Code</param>
                public tTicketControlRoleEntity GetEntityByCode(BaseUserInfo userInfo, string code)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                    // The code is logged as given; a null code is concatenated as empty text.
                    LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
                    tTicketControlRoleEntity entity = null;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // This audit entry is written before the lookup by code.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // Whether a code matching no row or several rows yields null
                                    // or an entity is up to the manager; this wrapper returns its
                                    // result unchanged.
                                    entity = manager.GetEntityByCode(code);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    // Lookup failures are logged through user-center before being
                                    // rethrown.
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();                                
                        }    
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    // On success the entity, or null, goes straight back to the caller.
                    return entity;
                }
                #endregion

            #endregion
            #region 属性

                #region public string GetIdByCode(BaseUserInfo userInfo, string code)
                /// <summary>
				/// 通过编码获取Id
				/// </summary>
				/// <param name="code">编码</param>
				/// <param name="userInfo">操作用户</param>
				public string GetIdByCode(BaseUserInfo userInfo, string code)
				{
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
					// recordValue has no initial value; the compiler accepts the return below
					// because only the assignment path inside the inner try reaches it.
					string recordValue;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The read is audited before the business lookup.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
									tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
									// This is a single-column read: the condition is Code equal to
									// code and the target column is FieldId. For example, code
									// "R01" asks for the Id stored on the row whose Code is "R01".
									recordValue = manager.GetProperty(new KeyValuePair<string, object>(tTicketControlRoleEntity.FieldCode, code), tTicketControlRoleEntity.FieldId);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    // A failed lookup is logged and rethrown; no value is returned
                                    // in that case.
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();                                
                        }    
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordValue;
				}
                #endregion

                #region public string GetNameByCode(BaseUserInfo userInfo, string code)
                /// <summary>
				/// 通过编码获取名称
				/// </summary>
				/// <param name="code">编码</param>
				/// <param name="userInfo">操作用户</param>
				public string GetNameByCode(BaseUserInfo userInfo, string code)
				{
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
					string recordValue;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The audit entry is written before the name lookup.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
									tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
									// This is the same code-keyed lookup as GetIdByCode, but the
									// target is FieldName, so the name column comes back as a
									// string.
									recordValue = manager.GetProperty(new KeyValuePair<string, object>(tTicketControlRoleEntity.FieldCode, code), tTicketControlRoleEntity.FieldName);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    // The error is logged through the still-open user-center
                                    // helper before it propagates.
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();                                
                        }  
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordValue;
				}
                #endregion

                #region public string GetNameById(BaseUserInfo userInfo, string Id)
                /// <summary>
				/// 通过Id获取名称
				/// </summary>
				/// <param name="Id">对象Id</param>
				/// <param name="userInfo">操作用户</param>
				public string GetNameById(BaseUserInfo userInfo, string Id)
				{
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The Id is logged as given before the lookup.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
					string recordValue;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // The condition is keyed on FieldId instead of FieldCode, and
                                    // the Id string is passed as the pair's object value without
                                    // conversion.
                                    recordValue = manager.GetProperty(new KeyValuePair<string, object>(tTicketControlRoleEntity.FieldId, Id), tTicketControlRoleEntity.FieldName);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    // Failures from the Id-keyed read follow the same
                                    // log-and-rethrow path as the other reads.
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();                                
                        }  
				    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordValue;
				}
                #endregion

                #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
                /// <summary>
                /// 获取单个列值
                /// </summary>
				/// <param name="userInfo">操作用户</param>
                /// <param name="id">对象Id</param>
				/// <param name="targetField">目标列名</param>
                public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// targetField is whatever column name the caller supplies; it is logged and
					// forwarded as given.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
					string recordValue;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The read is audited up front.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
									tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
									// The id is wrapped into a one-pair Id condition, which makes
									// this overload equal to calling the KeyValuePair overload
									// with FieldId as the key.
									recordValue = manager.GetProperty(new KeyValuePair<string, object>(tTicketControlRoleEntity.FieldId, id), targetField);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();                                
                        }    
                    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return recordValue;
                }
                #endregion

                #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
                /// <summary>
                /// 获取单个列值
                /// </summary>
				/// <param name="userInfo">操作用户</param>
				/// <param name="targetField">目标列名</param>
                /// <param name="parameter">查询条件</param>
                public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// parameter.Value.ToString() is used for the log text, so a null value throws
					// a NullReferenceException here, before any database work.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
					string recordValue;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The audit entry is written before the business read.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // The condition pair goes directly to the manager, which
                                    // returns one string for the target column.
                                    recordValue = manager.GetProperty(parameter, targetField);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();                                
                        }        
				    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return recordValue;
                }
                #endregion

                #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
                /// <summary>
                /// 获取单个列值
                /// </summary>
				/// <param name="userInfo">操作用户</param>
				/// <param name="targetField">目标列名</param>
                /// <param name="parameters">查询条件</param>
                public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The whole condition list is rendered into the log line through
					// ConvertUtil.ParametersToString.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
					string recordValue;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The audit entry is written before the business query runs.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
									tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
									// All pairs are handed to the manager together as one
									// condition; how they are combined is decided there.
									recordValue = manager.GetProperty(parameters, targetField);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();                                
                        }    
				    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return recordValue;
                }
                #endregion

                #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
                /// <summary>
				/// 按Id更新记录
				/// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="id">对象id</param>
                /// <param name="parameters">更新参数</param>
                public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The Id and the requested column changes are written to the text log before
					// any connection opens.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
                    // recordAffected stays 0 unless the manager's update returns a count.
                    int recordAffected = 0;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    // No audit entry is written before the update; it is added only once
						    // the update has succeeded.
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // GetUpdateLog is called before SetProperty, while the record
                                    // still holds its old values, so the description is taken
                                    // before the change is applied.
                                    string logInfo = manager.GetUpdateLog(id, parameters);
                                    // The update is a single manager call with no transaction
                                    // around it.
                                    recordAffected = manager.SetProperty(id, parameters);
                                    // The audit entry goes to user-center after the business
                                    // update. If this write fails, the update has already been
                                    // applied, and the exception is still rethrown to the caller.
                                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logInfo);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    // Errors from the change log, the update or the audit write
                                    // all arrive here and are logged and rethrown.
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();                                
                        }       
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return recordAffected;
                }
                #endregion

                #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
                /// <summary>
				/// 按条件更新记录
				/// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="whereParameter">条件参数</param>
                /// <param name="parameters">更新参数</param>
                public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The where pair and the update list are both rendered for the log line.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
                    int recordAffected = 0;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // The condition is first resolved to an Id through
                                    // GetProperty, which yields one string, so the update below is
                                    // issued for that single Id only. For example, Code="R01"
                                    // resolves to the Id of the returned row, and only that row is
                                    // changed.
                                    string Id = manager.GetProperty(whereParameter, tTicketControlRoleEntity.FieldId);
                                    // The resolved Id is used for both the change log and the
                                    // update, so the two always refer to the same record.
                                    string logInfo = manager.GetUpdateLog(Id, parameters);
                                    // No transaction is used; the update is one manager call keyed
                                    // by the resolved Id.
                                    recordAffected = manager.SetProperty(Id, parameters);
                                    // The audit text records the resolved Id rather than the
                                    // original condition.
                                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + Id + ")：" + logInfo);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return recordAffected;
                }
                #endregion

                #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
                /// <summary>
				/// 按条件更新记录
				/// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="whereParameters">条件参数</param>
                /// <param name="parameters">更新参数</param>
                public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
                    int recordAffected = 0;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // Every Id matching the condition list is fetched first and
                                    // then updated one at a time. An empty result leaves
                                    // recordAffected at 0 and writes no audit entry.
                                    string[] ids = manager.GetProperties(whereParameters, tTicketControlRoleEntity.FieldId);
                                    // No transaction surrounds this loop, so if an update in the
                                    // middle fails, the records already updated in earlier
                                    // iterations keep their changes.
                                    foreach (string id in ids)
                                    {
                                        string logInfo = manager.GetUpdateLog(id, parameters);
                                        // Counts are summed across records; for example, three
                                        // matching Ids that each update one row return 3.
                                        recordAffected += manager.SetProperty(id, parameters);
                                        // One audit entry is written per updated Id, each carrying
                                        // that record's change description.
                                        BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }
                    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return recordAffected;
                }
                #endregion

                #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
                /// <summary>
				/// 按键值数组更新记录
				/// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="name">条件参数</param>
                /// <param name="values">条件值</param>
                /// <param name="parameter">更新参数</param>
                public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// values is joined for the log text, so a null array throws here before any
					// database work.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
					int recordAffected = 0;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    // The transaction starts before the Id lookup, so the lookup
                                    // and every update run inside it, and a failure rolls back all
                                    // updates made in the loop.
                                    businessDb.BeginTransaction();
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // GetProperties maps the name/values condition to the matching
                                    // Ids. For example, name "Code" with values {"A","B"} returns
                                    // the Ids of the rows matched by Code against A and B.
                                    string[] ids = manager.GetProperties(name, values, tTicketControlRoleEntity.FieldId);
                                    foreach (string id in ids)
                                    {
                                        // The same update pair is applied to every Id; its change
                                        // description is built before the update runs.
                                        string logInfo = manager.GetUpdateLog(id, parameter);
                                        // Each Id's affected count is added to the running total.
                                        recordAffected += manager.SetProperty(id, parameter);
                                        // Audit entries are written to the user-center database,
                                        // outside the business transaction, so they remain even if
                                        // the transaction is later rolled back.
                                        BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                                    }
                                    // The commit happens only after every Id has been updated and
                                    // audited.
                                    businessDb.CommitTransaction();
                                }
                                catch (Exception ex)
                                {
                                    // Rolling back comes before logging, so the business changes
                                    // are undone whether or not the log write succeeds.
                                    businessDb.RollbackTransaction();
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }
                    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return recordAffected;
                }
                #endregion

                #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
                /// <summary>
				/// 按键值数组更新记录
				/// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="name">条件参数</param>
                /// <param name="values">条件值</param>
                /// <param name="parameters">更新参数</param>
                public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// Both the name/values condition and the update list go into the log line; a
					// null values array throws at the Join.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
					int recordAffected = 0;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    // As in the single-pair version, the transaction covers the Id
                                    // resolution and every update.
                                    businessDb.BeginTransaction();
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    string[] ids = null;
                                    // name must not be null because ToLower is called on it. A
                                    // name equal to "id" in any letter case skips the lookup and
                                    // treats values as the Ids themselves; any other name is
                                    // resolved to Ids through GetProperties.
                                    if (name.ToLower() != "id")
                                    {
                                        ids = manager.GetProperties(name, values, tTicketControlRoleEntity.FieldId);
                                    }
                                    else {
                                        // Array.ConvertAll keeps length and order. Each non-null
                                        // value goes through ToString, and a null entry becomes a
                                        // null Id that is still passed to the update. For example,
                                        // name "ID" with {5, "x"} yields the Ids "5" and "x".
                                        ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                                    }
                                    // Both branches meet here, so logging and counting are the
                                    // same whether the Ids were looked up or given directly.
                                    foreach (string id in ids)
                                    {
                                        string logInfo = manager.GetUpdateLog(id, parameters);
                                        // Each Id gets the whole update list in one manager call,
                                        // and the counts are summed.
                                        recordAffected += manager.SetProperty(id, parameters);
                                        BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                                    }
                                    // Nothing is committed until every Id has been processed.
                                    businessDb.CommitTransaction();
                                }
                                catch (Exception ex)
                                {
                                    // Rollback undoes all updates from this call; the audit
                                    // entries already written to user-center are not part of it.
                                    businessDb.RollbackTransaction();
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }
                    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return recordAffected;
                }
                #endregion

                #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
                /// <summary>
                /// 批量更新数据
                /// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="updateField">更新字段</param>
                /// <param name="updateValues">更新值数组，须和ids以一对一的次序对应</param>
                /// <param name="ids">源主键数组</param>
                public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// Both arrays are joined into the log line, so a null ids or updateValues
					// array throws before any connection opens.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
					int recordAffected = 0;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // A start entry is written to the audit log before any check, so even
						    // a rejected batch leaves this entry; per-record entries follow in the
						    // loop.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // The two arrays must be the same length because
                                    // updateValues[i] is paired with ids[i]. For example, ids
                                    // {"a","b"} with values {"1"} stops here before any row is
                                    // touched.
                                    if (ids.Length != updateValues.Length)
                                    {
                                        // The mismatch is logged here; because it is thrown inside
                                        // the try, the catch blocks below receive it as well.
                                        Exception ex1 = new Exception("源键值数组与更新键值数组数量不符");
                                        BaseExceptionManager.LogException(userCenterDb, userInfo, ex1);
                                        throw ex1;
                                    }
                                    // The transaction begins only after the length check has
                                    // passed.
                                    businessDb.BeginTransaction();
                                    // i walks updateValues in step with the foreach over ids. For
                                    // example, ids {"a","b"} with values {"x","y"} sets a to x and
                                    // then b to y, and recordAffected adds each count.
                                    int i = 0;
                                    foreach (string id in ids)
                                    {
                                        // The column/value pair is built separately for the change
                                        // log and for the update, with identical contents.
                                        string logInfo = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                        recordAffected += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                        // Each updated Id gets its own audit entry in user-center,
                                        // written outside the business transaction.
                                        BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                                        i++;
                                    }
                                    // The commit comes after the last pair has been applied.
                                    businessDb.CommitTransaction();
                                }
                                catch (Exception ex)
                                {
                                    businessDb.RollbackTransaction();
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }
                    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordAffected;
                }
                #endregion

                #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
                /// <summary>
                /// 按编号批量更新数据
                /// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="updateField">更新字段</param>
                /// <param name="updateValues">更新值数组，须和codes以一对一的次序对应</param>
                /// <param name="codes">源编号数组</param>
                public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// Codes, the target column and the new values all go into the log line before
					// any connection opens.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
                    int recordAffected = 0;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // The transaction starts after the manager is built and covers
                                    // every per-code update.
                                    businessDb.BeginTransaction();
                                    // updateValues[i] is read for the code at position i, so
                                    // updateValues needs at least as many entries as codes; the
                                    // loop walks codes, and any extra values are ignored.
                                    int i = 0;
                                    foreach (string code in codes)
                                    {
                                        // Unlike SetBatchProperties, codes are not resolved to Ids
                                        // first. The manager's SetProperty is called with a Code
                                        // condition pair and a single update pair, and no
                                        // GetUpdateLog description is built.
                                        recordAffected += manager.SetProperty(new KeyValuePair<string, object>(tTicketControlRoleEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                        // The audit text records the code, column and new value,
                                        // not a before/after description.
                                        BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                        i++;
                                    }
                                    // All code updates are committed together.
                                    businessDb.CommitTransaction();
                                }
                                catch (Exception ex)
                                {
                                    // A failure on any code rolls back the updates for the codes
                                    // before it in this call.
                                    businessDb.RollbackTransaction();
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }
                    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return recordAffected;
                }
                #endregion

            #endregion
            #region 实体常用方法
                #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
                /// <summary>
				/// 通过键值数组查询数据值组
				/// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="targetField">目标列名</param>
                /// <param name="fieldName">设置条件的字段名</param>
                /// <param name="values">设置条件的字段值可选值</param>
                public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The log line shows the condition as "field in (values)", followed by the
					// target column.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
					// recordValue is assigned only on the success path, which is the only path
					// that reaches the return.
					string[] recordValue;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The multi-value read is audited before it runs.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // The manager returns the target column for the rows matched
                                    // by fieldName against values, as a string array.
                                    recordValue = manager.GetProperties(fieldName, values, targetField);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }    
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return recordValue;
                }
                #endregion

                #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
                /// <summary>
                /// 获取列值数组
                /// </summary>
				/// <param name="userInfo">操作用户</param>
				/// <param name="targetField">目标列名</param>
                /// <param name="whereParameters">查询条件</param>
                public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The condition list is rendered for the log line only.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
					string[] recordValues;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The read is audited before the business query.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // The list of pairs is forwarded as the condition, and the
                                    // target column values come back as an array.
                                    recordValues = manager.GetProperties(whereParameters, targetField);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }    
				    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
                    return recordValues;
                }  
                #endregion

                #region public string Add(BaseUserInfo userInfo, tTicketControlRoleEntity entity, out string statusCode, out string statusMessage)
                /// <summary>
				/// 添加一条记录
				/// </summary>
				/// <param name="userInfo">操作用户</param>
                /// <param name="statusCode">业务状态代码</param>
                /// <param name="statusMessage">业务状态对应的消息</param>
				/// <param name="entity">操作实体</param>
				public string Add(BaseUserInfo userInfo, tTicketControlRoleEntity entity, out string statusCode, out string statusMessage)
				{
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// Only the method name is logged here; the entity's contents are not written
					// to the text log.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
					// recordId starts empty and is replaced by the Id that AddEntity returns.
					string recordId = string.Empty;
					// statusCode gets a value up front, but statusMessage is assigned only inside
					// the try; the compiler accepts this because every returning path passes
					// through that assignment.
					statusCode = string.Empty;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // AddEntity runs without a transaction, and the Id it returns
                                    // is both the method's result and part of the audit text.
                                    recordId = manager.AddEntity(entity);
                                    // The status code is the OKAdd enum name as text, and
                                    // GetStateMessage turns it into the matching message, so both
                                    // out values describe success.
                                    statusCode = StatusCode.OKAdd.ToString();
                                    statusMessage = manager.GetStateMessage(statusCode);
                                    // The insert is audited after it has happened, with the new Id
                                    // in the entry.
                                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + recordId + ")");
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }       
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordId;
				}
                #endregion

                #region public int Update(BaseUserInfo userInfo, tTicketControlRoleEntity entity, out string statusCode, out string statusMessage)
                /// <summary>
				/// 更新一条记录
				/// </summary>
				/// <param name="userInfo">操作用户</param>
                /// <param name="statusCode">业务状态代码</param>
                /// <param name="statusMessage">业务状态对应的消息</param>
				/// <param name="entity">操作实体</param>
				public int Update(BaseUserInfo userInfo, tTicketControlRoleEntity entity, out string statusCode, out string statusMessage)
				{
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
					int recordAffected = 0;
					// statusCode starts empty and is set to OKUpdate only after the update call
					// returns.
					statusCode = string.Empty;
                    string logInfo = string.Empty;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // The change description is built before UpdateEntity runs,
                                    // while the stored record is still unchanged.
                                    logInfo = manager.GetUpdateLog(entity);
                                    // recordAffected is the count from UpdateEntity. The status is
                                    // set to OKUpdate whatever that count is, so an update that
                                    // changes zero rows still reports OKUpdate.
                                    recordAffected = manager.UpdateEntity(entity);
                                    statusCode = StatusCode.OKUpdate.ToString();
                                    statusMessage = manager.GetStateMessage(statusCode);
                                    // The audit text combines the entity's Id with the change
                                    // description built above.
                                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logInfo);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    // Any failure in building the log, updating or auditing is
                                    // logged and rethrown.
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }       
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordAffected;
				}
                #endregion

                #region public int SetDeleted(BaseUserInfo userInfo, string id)
                /// <summary>
				/// 软删除 - 根据Id设置数据库删除标志位 - （将删除标志位置为1）
				/// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="id">对象Id</param>
                public int SetDeleted(BaseUserInfo userInfo, string id)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The Id to soft-delete is logged before any connection opens.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
					int recordAffected = 0;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The audit entry with the Id is written before the delete flag is
						    // set, so it exists even if the update fails.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
							        // The soft delete by Id is delegated to the manager, and its
							        // return value becomes the affected count.
							        recordAffected = manager.SetDeleted(id);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }       
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordAffected;
                }
                #endregion

                #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
                /// <summary>
				/// 软删除 - 根据条件设置数据库删除标志位 - （将删除标志位置为1）
				/// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="parameter">查询参数</param>
                public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// parameter.Value.ToString() is used in the log text, so a null value throws
					// here before any database work.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
					int recordAffected = 0;
                    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The condition is audited before the flag is set, using the same
						    // Key=Value text as the log line.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // The manager decides how many rows this condition flags; its
                                    // count is returned unchanged.
                                    recordAffected = manager.SetDeleted(parameter);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }       
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordAffected;
                }
                #endregion

                #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
                /// <summary>
				/// 根据条件软删除
				/// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="parameters">查询参数</param>
                public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The condition list is rendered once for the text log and again for the audit
					// entry.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
					int recordAffected = 0;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The audit entry is written before the soft delete runs.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // The whole list is passed to the manager as one condition for
                                    // the soft delete.
                                    recordAffected = manager.SetDeleted(parameters);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }       
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordAffected;
                }
                #endregion

                #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
                /// <summary>
				/// 软删除 - 根据编号设置数据库删除标志位 - （将删除标志位置为1）
				/// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="code">Code</param>
                public int SetDeletedByCode(BaseUserInfo userInfo, string code)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The code is logged as given before any connection opens.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
					int recordAffected = 0;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                    // A Code condition pair is built and sent to the same manager
                                    // overload that SetDeleted uses with a KeyValuePair, so rows
                                    // are flagged by Code without looking up Ids first.
                                    recordAffected = manager.SetDeleted(new KeyValuePair<string, object>(tTicketControlRoleEntity.FieldCode, code));
                                    // Unlike the other SetDeleted methods, the audit entry here is
                                    // written after the flag is set, so a failed delete leaves no
                                    // audit entry.
                                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                                }
                                catch (Exception ex)
                                {
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }       
                    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordAffected;
                }
                #endregion

                #region public string BatchAdd(BaseUserInfo userInfo, tTicketControlRoleEntity[] entities, out string statusCode, out string statusMessage)
                /// <summary>
                /// 批量添加
                /// </summary>
                /// <param name="userInfo">操作用户</param>
                /// <param name="entities">数据对象数组</param>
                /// <param name="statusCode">业务状态代码</param>
                /// <param name="statusMessage">业务状态对应的消息</param>
                public string BatchAdd(BaseUserInfo userInfo, tTicketControlRoleEntity[] entities, out string statusCode, out string statusMessage)
                {
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
					// recordId ends up holding the Id of the last entity added. With an empty
					// array it stays empty, yet OKAdd is still reported.
					string recordId = string.Empty;
					statusCode = string.Empty;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                        // All inserts run inside one transaction, so a failure on
                                        // any entity rolls back the entities inserted before it.
                                        businessDb.BeginTransaction();
                                        tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                        foreach (tTicketControlRoleEntity entity in entities)
                                        {
                                            // Each entity is inserted in array order, and each
                                            // insert overwrites recordId.
                                            recordId = manager.AddEntity(entity);
                                            // Audit entries are written to user-center as each
                                            // insert happens, outside the business transaction, so
                                            // they survive a rollback.
                                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + recordId + "）");
                                        }
                                        // The status code and message are set once, after every
                                        // entity has been inserted.
                                        statusCode = StatusCode.OKAdd.ToString();
                                        statusMessage = manager.GetStateMessage(statusCode);
                                        // The commit comes last, after the status message is
                                        // built, so a failure while building it also rolls back
                                        // the inserts.
                                        businessDb.CommitTransaction();
                                    }
                                catch (Exception ex)
                                {
                                    // On failure the whole batch is undone before the error is
                                    // logged and rethrown.
                                    businessDb.RollbackTransaction();
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }       
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordId;
                }
                #endregion

                #region public int BatchUpdate(BaseUserInfo userInfo, tTicketControlRoleEntity[] entities, out string statusCode, out string statusMessage)
                /// <summary>
				/// 批量更新多行
				/// </summary>
				/// <param name="userInfo">操作用户</param>
                /// <param name="statusCode">业务状态代码</param>
                /// <param name="statusMessage">业务状态对应的消息</param>
				/// <param name="entities">数据对象数组</param>
				public int BatchUpdate(BaseUserInfo userInfo, tTicketControlRoleEntity[] entities, out string statusCode, out string statusMessage)
				{
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
					// recordAffected accumulates the counts from every entity's update.
					int recordAffected = 0;
					statusCode = string.Empty;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                        // One transaction spans every entity's update.
                                        businessDb.BeginTransaction();
                                        tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo); ;
                                        foreach (tTicketControlRoleEntity entity in entities)
                                        {
                                            // Each entity's change description is built before its
                                            // update, while the stored record still holds the old
                                            // values.
                                            string logInfo = manager.GetUpdateLog(entity);
                                            // Counts are summed; for example, two entities that
                                            // each update one row return 2.
                                            recordAffected += manager.UpdateEntity(entity);
                                            // The audit text pairs each entity's Id with its
                                            // change description.
                                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logInfo);
                                        }
                                        // OKUpdate is reported once after the loop, whatever the
                                        // summed count is.
                                        statusCode = StatusCode.OKUpdate.ToString();
                                        statusMessage = manager.GetStateMessage(statusCode);
                                        // Nothing is committed until all entities have been
                                        // updated.
                                        businessDb.CommitTransaction();
                                    }
                                catch (Exception ex)
                                {
                                    // Rollback covers every entity updated in this call.
                                    businessDb.RollbackTransaction();
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }       
				    }
					BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordAffected;
				}
                #endregion

                #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
				/// <summary>
				/// 批量删除
				/// </summary>
				/// <param name="userInfo">操作用户</param>
				/// <param name="ids">Id数组</param>
				public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
				{
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The Id list is joined for the log line, so a null ids array throws here
					// before any connection opens.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
					int recordAffected = 0;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
						    // The audit entry lists all the Ids and is written before the delete,
						    // so it remains even if the delete is rolled back.
						    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                        // The transaction wraps a single manager call that
                                        // receives the whole Id array at once.
                                        businessDb.BeginTransaction();
                                        // The manager's count for the batch soft delete is
                                        // returned as is.
                                        recordAffected = manager.SetDeleted(ids);
                                        // The commit follows directly after the one delete call.
                                        businessDb.CommitTransaction();
                                    }
                                catch (Exception ex)
                                {
                                    businessDb.RollbackTransaction();
                                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                    throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }       
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					return recordAffected;
				}
                #endregion
               
                #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
				/// <summary>
				/// 按编号批量删除
				/// </summary>
				/// <param name="userInfo">操作用户</param>
				/// <param name="codes">编号数组</param>
				public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
				{
					int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
					// The codes are joined for the log line before any connection opens.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
					int recordAffected = 0;
					string[] ids = null;
				    using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				    {
                        try
                        {
						    userCenterDb.Open(UserCenterDbConnection);
				            using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                            {
                                try
                                {
                                    businessDb.Open(BusinessDbConnection);
                                    tTicketControlRoleManager manager = new tTicketControlRoleManager(businessDb, userInfo);
                                        // Codes are resolved to Ids before the transaction starts,
                                        // so the lookup runs outside it.
                                        ids = manager.GetProperties(tTicketControlRoleEntity.FieldCode, codes, tTicketControlRoleEntity.FieldId);
                                        businessDb.BeginTransaction();
							            // The resolved Id array is soft-deleted in one manager
							            // call inside the transaction.
							            recordAffected = manager.SetDeleted(ids);
                                        businessDb.CommitTransaction();
                                        // The audit entry is added after the commit and lists the
                                        // resolved Ids, not the codes, so the business change is
                                        // already committed when this entry is written.
                                        BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                                    }
                                catch (Exception ex)
                                {
                                    businessDb.RollbackTransaction();
									BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
									// Failures from the lookup, the delete or the audit write are
									// logged and rethrown here, and again by the outer catch.
									throw ex;
                                }
                                finally
                                {
                                    businessDb.Close();
                                }
				            }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
						    throw ex;
                        }
                        finally
                        {
                            userCenterDb.Close();
                        }       
				    }
				    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
					// On success the count from the single batch delete is returned.
					return recordAffected;
				}
                #endregion
            #endregion
        #endregion
    }
}
