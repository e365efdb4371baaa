/*
 * Serves the card price records in the business database through a set of service calls, each
 * wrapped in the same envelope of tracing, audit logging and exception logging. Every public
 * method opens two helpers in nested using blocks: a user-center helper that receives the audit
 * rows and exception logs, and a business helper that does the actual query or write, usually
 * through a tcardpriceManager built for that call (the paged query uses DbLogic instead).
 * StartDebug and a LogUtil trace run first, and EndDebug runs last, only when no exception
 * escaped. Failures are passed to BaseExceptionManager on the user-center helper and rethrown.
 * Explicit transactions are opened only in SetProperty overloads 04 and 05, SetBatchProperties,
 * SetBatchPropertiesByCode, BatchAdd, BatchUpdate, BatchSetDelete and BatchSetDeleteByCodes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 业务逻辑类tcardpriceService 的摘要说明。
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]	//设置为true可以传递异常明细，方便调试
	public class tcardpriceService : MarshalByRefObject, ItcardpriceService, ItcardpriceServiceAuto
	{
        /// <summary>
        /// Service label passed to every BaseLogManager.Instance.Add call and into most text
        /// traces, so changing it changes the service name recorded in those rows. Nothing in this
        /// class reassigns it. The two connection-string fields below are field initializers, so
        /// each instance reads BaseSystemInfo once when it is constructed and keeps those values; a
        /// later change to BaseSystemInfo is not seen by an existing instance.
        /// </summary>
        private string serviceName = "tcardprice";

        //用户中心库连接字符串
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        //业务单元库连接字符串
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region ItcardpriceService

        #region 获取数据表

        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">匹配值数组</param>
        /// <returns>tcardprice数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo,
            string fieldName, string[] values)
        {
            // Returns the rows whose fieldName column matches one of values. The start time
            // returned by StartDebug is kept so that EndDebug can pair with it at the end. Because
            // EndDebug sits after the outer using block, a call that throws never reaches it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join runs before any connection is opened, so a null values array throws
            // ArgumentNullException here. userInfo must also be non-null by this point for
            // RealName to be read.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，方法：获取数据表01， 返回数据：*，条件："
                + fieldName + " in (" + string.Join(",", values) + ")");
            // This empty table named after the entity is only a starting value. On success it is
            // replaced by the manager's table. On failure the method throws, so a caller never
            // receives this empty instance.
            DataTable result = new DataTable(tcardpriceEntity.TableName);
            // The user-center helper is created first and closed last. It carries the audit row
            // and every exception log, so it has to stay open across the whole business step,
            // including the inner catch block.
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // Read calls write their audit row before they touch the business database, so
                    // the row exists even if the query that follows fails.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper belongs to this call alone. It is opened inside its own
                    // try so that its close in finally runs whatever the manager does.
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            // A new manager is built on each call and bound to the open business
                            // helper and the caller's user info. No manager instance is shared
                            // between calls or kept in a field.
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // This overload always sorts by the entity's sort-code field, and the
                            // caller has no way to pass another order. The other GetDataTable
                            // overloads accept a sort argument.
                            result = tcardpriceManager.GetDataTable(fieldName, values, tcardpriceEntity.FieldSortCode);
                            // The table name is set again after the call, so the returned table
                            // carries the entity's table name whatever name the manager gave it.
                            result.TableName = tcardpriceEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Errors from the business step are logged through the user-center
                            // helper, which is still open at this point, before the exception is
                            // rethrown.
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs on both success and failure, releasing the business
                            // connection before the using block disposes the helper.
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This outer handler covers failures in opening the user-center connection, in
                    // writing the audit row and in creating the business helper, none of which sit
                    // inside the inner try.
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed after the business helper, so every audit and exception log above had
                    // an open connection to write to.
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            // Whatever the manager returned is handed back as is. How an empty or duplicated
            // values array is matched is decided inside tcardpriceManager.GetDataTable.
            return result;
        }


        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">其他条件</param>
        /// <param name="sort">排序</param>
        /// <returns>tcardprice数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Free-form variant of the table query. selectField, whereSql and sort are all
            // optional text arguments and are passed on to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Optional arguments that are null are concatenated as empty text, so the trace never
            // fails because one of them is missing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：获取数据表02，返回DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort is replaced by the entity's sort-code field. For example, sort
            // = "" becomes tcardpriceEntity.FieldSortCode, so the manager always receives a sort
            // value.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tcardpriceEntity.FieldSortCode;
            }
            DataTable result = new DataTable(tcardpriceEntity.TableName);
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // Read call: the audit row is written before the query, under the label of
                    // this overload.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // whereSql is forwarded unchanged as condition text. A null
                            // selectField is passed on as null, and the manager decides which
                            // columns that means.
                            result = tcardpriceManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in overload 01: callers can rely on
                            // the entity's table name.
                            result.TableName = tcardpriceEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">返回列</param>
        /// <param name="sort">排序</param>
        /// <returns>tcardprice数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Parameterised variant of the table query: conditions arrive as column/value pairs
            // instead of SQL text, while selectField and sort stay optional.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pairs for the trace only. The list object
            // itself is what goes to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：获取数据表03，返回DT："
                + selectField + "，条件："
                + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as overload 02: an empty or null sort becomes the sort-code field
            // before the query runs.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tcardpriceEntity.FieldSortCode;
            }
            DataTable result = new DataTable(tcardpriceEntity.TableName);
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The manager takes its arguments in the order selectField, pairs,
                            // sort. This differs from the order of this method's own parameters,
                            // so take care when editing the call.
                            result = tcardpriceManager.GetDataTable(selectField, parameters, sort);
                            result.TableName = tcardpriceEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion

        #region 分页获取数据表（GetDataTableByPage）

        /// <summary>
        /// 分页获取数据表01
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="recordCount">总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageSize">每页显示数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="selectField">列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>结果数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paged query that skips tcardpriceManager and calls DbLogic.GetDataTableByPage
            // directly, passing the entity's table name and its id field along with the paging
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The trace records the page index but not the page size or group.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：取分页数据表01，分页取DT："
                + selectField + "，条件："
                + whereSql + "，排序："
                + sort + "，页：" + pageIndex);
            // Starting value that is replaced on success. It is never returned on failure, because
            // failure rethrows.
            DataTable result = new DataTable(tcardpriceEntity.TableName);
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // Read call: the audit row is written before the page is fetched.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            // recordCount is assigned only by this out argument. The compiler
                            // accepts the method because every path that skips this line ends in a
                            // throw. Unlike GetDataTable 02 and 03, sort is not defaulted here, so
                            // an empty sort reaches DbLogic as given. The id field is supplied as
                            // the key column, together with the optional selectField, whereSql and
                            // group.
                            result = DbLogic.GetDataTableByPage(dataBaseBusiness, out recordCount, tcardpriceEntity.TableName, tcardpriceEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table name is set again so that paged results carry the same
                            // name as the other table queries.
                            result.TableName = tcardpriceEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 取得按主键获取tcardprice实体(GetEntity)
        /// <summary>
        /// 取得tcardprice实体01
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="id">主键</param>
        /// <returns>tcardprice实体</returns>
        public tcardpriceEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by its primary key through the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：取实体01，获取实体 Id："
                + id);

            // Starts as null and takes the manager's result. No null check follows, so whatever
            // the manager returns for an id that has no row reaches the caller unchanged.
            tcardpriceEntity entity = null;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // Read call: the audit row comes before the lookup.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The id is passed through without trimming or validation.
                            entity = tcardpriceManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }
        #endregion

        #region 取得按编码获取tcardprice实体(GetEntityByCode)
        /// <summary>
        /// 按编号取得tcardprice实体
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="code">编号</param>
        /// <returns>tcardprice实体</returns>
        public tcardpriceEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Loads one entity by its code column instead of its key. The trace labels the method
            // by name, while the audit row uses the label passed below.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetEntityByCode，获取实体 Code："
                + code);

            // null until the manager answers. This method adds no check for a code that matches
            // nothing.
            tcardpriceEntity entity = null;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // If several rows share the code, the manager decides which entity
                            // comes back.
                            entity = tcardpriceManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }
        #endregion

        #region 取得编号相关函数(GetIdByCode,GetNameById)

        /// <summary>
        /// 获取ID根据编号
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="code">编号</param>
        /// <returns>string</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its primary key by reading a single property. The condition is
            // FieldCode = code and the target column is FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetIdByCode，根据 Code："
                + code
                + "，获取 Id");

            // Declared without a value. This compiles because every path that skips the assignment
            // below ends in a throw.
            string result;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // Worked case: for code "A01", this asks for the FieldId value of the
                            // row where FieldCode = "A01". GetNameByCode and GetNameById below
                            // make the same call with FieldName as the target.
                            result = tcardpriceManager.GetProperty(new KeyValuePair<string, object>(tcardpriceEntity.FieldCode, code), tcardpriceEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            // Returns the manager's string directly, so a code with no row gives whatever
            // GetProperty yields for no match.
            return result;
        }

        /// <summary>
        /// 获取Name根据编号
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="code">编号</param>
        /// <returns>string</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to the name column, using the same single-property lookup as
            // GetIdByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetNameByCode，根据 Code："
                + code
                + "，获取 Name");

            // Assigned only on the success path. Every other path throws.
            string result;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The condition is FieldCode = code and the target is FieldName. For
                            // code "A01" this returns the name stored on that row.
                            result = tcardpriceManager.GetProperty(new KeyValuePair<string, object>(tcardpriceEntity.FieldCode, code), tcardpriceEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 获取Name根据Id
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="Id">Id</param>
        /// <returns>string</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Resolves a key to the name column. The parameter is spelled Id here, and it is used
            // under that spelling throughout the method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetNameById，根据 Id："
                + Id
                + "，获取 Name");

            // Assigned only inside the inner try. Failure paths rethrow.
            string result;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The condition is FieldId = Id and the target is FieldName, the same
                            // shape as GetNameByCode but keyed by the primary key.
                            result = tcardpriceManager.GetProperty(new KeyValuePair<string, object>(tcardpriceEntity.FieldId, Id), tcardpriceEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion

        #region 获取tcardprice属性值(GetProperty)
        /// <summary>
        /// 获取属性值01
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any column named by targetField from the row with the given key. It is a
            // shortcut over the pair-based overload 02, using FieldId as the condition column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id
                + " ，获取数据列：" + targetField);

            // Assigned only on success, like the other single-value getters.
            string result;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The key is wrapped into a FieldId pair. targetField goes through as
                            // the caller wrote it, so the caller must name a real column.
                            result = tcardpriceManager.GetProperty(new KeyValuePair<string, object>(tcardpriceEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 获取属性值02
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="parameter">匹配属性</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads targetField from the row that matches one condition pair supplied by the
            // caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called while the trace is built, so a null Value
            // throws NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件："
                + parameter.Key + "=" + parameter.Value.ToString()
                + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // Read call: the audit row is written before the lookup.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The pair is passed to the manager unchanged. Which row answers when
                            // several match is decided there.
                            result = tcardpriceManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 获取属性值03
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="parameters">匹配属性</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads targetField from the row that matches a list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The whole list is rendered into the trace, so a long list produces a long trace
            // line.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件："
                + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // All pairs go to the manager together, and the manager decides how
                            // they combine into a condition.
                            result = tcardpriceManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 设置tcardprice属性(SetProperty)
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">属性列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates columns of the row with the given key. Unlike the read calls, the audit row
            // is written only after the update succeeds, and it carries the change description
            // built by GetUpdateLog.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")："
                + ConvertUtil.ParametersToString(parameters));

            // Holds the manager's affected-row count, and stays 0 only if the manager reports 0.
            int result = 0;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit row is written at this point. For writes, the entry is added after
                    // the business step succeeds.
                    dataBaseUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The change description is built before SetProperty runs, so anything
                            // it reads from the stored row still shows the values from before the
                            // change. Moving this line below the write would change what the audit
                            // row records.
                            string logstring = tcardpriceManager.GetUpdateLog(id, parameters);
                            // The count comes from the manager. An id that matches no row is left
                            // to the manager to report.
                            result = tcardpriceManager.SetProperty(id, parameters);
                            // This line is reached only when SetProperty did not throw, so a
                            // failed update leaves no audit entry from this method.
                            BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(),
                                "更新 (Id:"
                                + id + ")：" + logstring);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性值(要求parameters中包含主键)
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="parameters">属性列表</param>
        /// <param name="whereParameter">目标对象条件参数项</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds the target row through one condition pair, then updates it by id in the same
            // way as overload 01.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Count of affected rows from the single update below.
            int result = 0;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // GetProperty returns a single string, so only that one id is updated
                            // even if the condition matches several rows. Overload 03 fetches
                            // every matching id instead.
                            string id = tcardpriceManager.GetProperty(whereParameter, tcardpriceEntity.FieldId);

                            // The description is built before the write, for the same reason as in
                            // overload 01.
                            string logstring = tcardpriceManager.GetUpdateLog(id, parameters);
                            // The update is made by the resolved id, not by the original
                            // condition.
                            result = tcardpriceManager.SetProperty(id, parameters);
                            // The audit row names the resolved id rather than the condition pair.
                            BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(),
                                "更新(Id:"
                                + id + ")：" + logstring);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性值(要求parameters中包含主键)
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="parameters">属性列表</param>
        /// <param name="whereParameters">目标对象条件参数项</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row that matches a list of condition pairs: it fetches all matching
            // ids first, then updates each row on its own.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");

            // The total is summed across ids in the loop below.
            int result = 0;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // Every id whose row matches the whole set of condition pairs is
                            // fetched before any write takes place.
                            string[] ids = tcardpriceManager.GetProperties(whereParameters, tcardpriceEntity.FieldId);

                            // Each id gets its own change description, update and audit row. For
                            // example, two matched ids that each update one row give a result of
                            // 2. With no matches, the loop writes nothing, adds no audit rows and
                            // returns 0. No transaction wraps this loop, unlike overloads 04 and
                            // 05.
                            foreach (string id in ids)
                            {
                                string logstring = tcardpriceManager.GetUpdateLog(id, parameters);
                                // The += accumulates the affected counts, so result is the sum
                                // over all ids.
                                result += tcardpriceManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新(id:"
                                    + id + ")：" + logstring);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性值(要求parameters中包含主键)
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值列表</param>
        /// <param name="parameter">属性参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column pair on every row whose name column holds any of values, with all
            // the work done inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over object[] is used here, so a null values array throws
            // ArgumentNullException before any work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values)
                + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            // The transaction starts before the id lookup, so the lookup and every
                            // update run on the same transaction of the business helper.
                            dataBaseBusiness.BeginTransaction();

                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);

                            // The ids are resolved with an IN-style match of name against values,
                            // and FieldId is the returned column.
                            string[] ids = tcardpriceManager.GetProperties(name, values, tcardpriceEntity.FieldId);

                            foreach (string id in ids)
                            {
                                // Uses the single-pair overload of GetUpdateLog to match the
                                // single pair written next.
                                string logstring = tcardpriceManager.GetUpdateLog(id, parameter);
                                result += tcardpriceManager.SetProperty(id, parameter);
                                // Audit rows go through the user-center helper, which is not part
                                // of the business transaction.
                                BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新(id:"
                                    + id + ")：" + logstring);
                            }

                            // The commit comes only after every id was updated. An exception
                            // inside the loop jumps to the catch, which rolls back every update
                            // made in this call.
                            dataBaseBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before the exception is logged, so the business
                            // rows are restored whether or not the logging that follows succeeds.
                            dataBaseBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性值(要求parameters中包含主键)
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值列表</param>
        /// <param name="parameters">属性参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like overload 04, but it writes a list of pairs per row, and it can take ids
            // directly instead of looking them up.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            // The transaction covers both the optional lookup and all the updates.
                            dataBaseBusiness.BeginTransaction();

                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);

                            // 仅存在主键是可以直接批量内部执行
                            string[] ids = null;
                            // The check is case-insensitive through ToLower, so name must not be
                            // null here. "ID" or "Id" takes the else branch and treats values as
                            // ids, skipping the lookup. Any other name, such as "Code", first
                            // resolves matching ids with GetProperties. In the direct branch each
                            // value is turned into text and a null value becomes a null id: values
                            // {5, "7", null} give ids {"5", "7", null}.
                            if (name.ToLower() != "id")
                                ids = tcardpriceManager.GetProperties(name, values, tcardpriceEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());


                            // Duplicates are not removed. In the direct branch, values {5, 5}
                            // update id "5" twice, and both counts are added to result.
                            foreach (string id in ids)
                            {
                                string logstring = tcardpriceManager.GetUpdateLog(id, parameters);
                                // Each update applies the full pair list to one id, and the counts
                                // are summed.
                                result += tcardpriceManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新(id:"
                                    + id + ")：" + logstring);
                            }

                            // The commit happens only after every id succeeded. Any failure falls
                            // through to the rollback below.
                            dataBaseBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes all updates made in this call before the error is
                            // logged and rethrown.
                            dataBaseBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 批量设置属性值
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">目标项数组</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo,
            string[] ids, string updateField, string[] updateValues)
        {
            // Sets updateField on each row to its own value, pairing ids with updateValues by
            // position, all inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the trace, so a null array throws ArgumentNullException
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("
                + string.Join(",", ids) + "），对应更新（列"
                + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // A start-marker audit row is written before any business work. One further
                    // row per updated id follows later.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);

                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // Worked case: ids {"a","b"} with values {"1","2","3"} gives lengths 2
                            // and 3, so the call fails with this message and no update is made.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                                throw ex;
                            }

                            // The transaction begins only after the lengths are known to match.
                            dataBaseBusiness.BeginTransaction();

                            // i walks updateValues in step with the foreach over ids. In the
                            // example with values {"1","2"}, id "a" gets "1" and id "b" gets "2".
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // A single pair is built per id from updateField and that id's own
                                // value, and the same pair is used for the description and for the
                                // write.
                                string logstring = tcardpriceManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += tcardpriceManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "设置批量属性",
                                    System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:"
                                    + id + ")：" + logstring);
                                // Must stay at the end of the loop body so that the description,
                                // the write and the audit row all use the same index.
                                i++;
                            }

                            // The commit comes after the last id, so either every paired update
                            // stays or the catch rolls them all back.
                            dataBaseBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dataBaseBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按编码批量对应更新
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="codes">编码字符串数组</param>
        /// <param name="updateField">目标字段</param>
        /// <param name="updateValues">目标值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo,
            string[] codes, string updateField, string[] updateValues)
        {
            // Keyed by code rather than id: the rows for each code get updateField set to the
            // value at the same index, inside one transaction. There is no length check. If
            // updateValues is shorter than codes, updateValues[i] throws IndexOutOfRangeException
            // and everything rolls back. If it is longer, the extra values are ignored.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                + string.Join(",", codes) + "），对应更新（列"
                + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Sum of the affected counts over all codes.
            int result = 0;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // No start-marker audit row is written here. Audit rows are added only per
                    // code, inside the loop.
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);

                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);

                            // The transaction begins after the manager is built and before the
                            // first update.
                            dataBaseBusiness.BeginTransaction();

                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Uses the manager's pair-to-pair SetProperty, so the update is
                                // made by the code condition directly. No id lookup takes place
                                // and no GetUpdateLog description is built.
                                result += tcardpriceManager.SetProperty(new KeyValuePair<string, object>(tcardpriceEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit row records the code, the field and the new value,
                                // because no change description was built for this path.
                                BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, this.serviceName, "按编号设置批量属性",
                                    System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Advances the index in step with codes, so code k is always
                                // paired with updateValues[k].
                                i++;
                            }

                            // Commits only after all codes were processed.
                            dataBaseBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dataBaseBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 取得tcardprice列数组(GetProperties)

        /// <summary>
        /// 获取符合条件的指定列数组表
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件列值数组</param>
        /// <param name="targetField">返回数组指定列</param>
        /// <returns>string[]</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField value of every row whose fieldName column holds one of
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The values array is joined for the trace, so a null array throws
            // ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperties01，根据条件：" + fieldName
                + " in (" + string.Join(",", values) + ")，获取列数组："
                + targetField);

            string[] result;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // Read call: the audit row comes before the lookup.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The manager decides how an empty values array or duplicate values
                            // are handled and in what order the results come.
                            result = tcardpriceManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 获取符合条件的指定列数组表
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="whereParameters">匹配列值对</param>
        /// <param name="targetField">返回数组指定列</param>
        /// <returns>string[]</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns the targetField value of every row that matches all the given condition
            // pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters)
                + "，获取列值数组："
                + targetField);

            string[] result;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // Read call: the audit row comes before the lookup.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The condition list goes to the manager as one unit. The SetProperty
                            // overload 03 update path resolves its ids through this same manager
                            // method.
                            result = tcardpriceManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 设置tcardprice(Add&Update)

        #region 增加tcardprice(Add)
        /// <summary>
        /// 增加tcardprice
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态码描述</param>
        /// <returns>新增主键</returns>
        public string Add(BaseUserInfo userInfo, tcardpriceEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key produced by AddEntity. No transaction is
            // opened, and the audit row is written after the insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：Add");

            // Empty until AddEntity returns. Failure rethrows, so the empty string is never
            // returned.
            string result = string.Empty;
            // statusCode starts empty, while statusMessage is assigned only on success. This
            // compiles because every failure path rethrows and never returns normally.
            statusCode = string.Empty;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                           
                            // The returned key is kept both for the caller and for the audit text
                            // below.
                            result = tcardpriceManager.AddEntity(entity);
                            // The status value is passed around in its string form, and
                            // GetStateMessage turns that string into the message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tcardpriceManager.GetStateMessage(statusCode);
                            // Written only after a successful insert, and it records the new key.
                            BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion

        #region 更新tcardprice(Update)
        /// <summary>
        /// 更新tcardprice
        /// 更新数据类型中的所有项
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态码描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tcardpriceEntity entity, out string statusCode, out string statusMessage)
        {
            // Rewrites a stored row from the given entity and returns the affected count. The
            // change description is captured before the write.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // Holds the change description between its creation before the update and its use in
            // the audit row after it.
            string updateLogString = string.Empty;

            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);

                            // Built before UpdateEntity runs, so anything it reads from the stored
                            // row still reflects the values from before the update.
                            updateLogString = tcardpriceManager.GetUpdateLog(entity);

                            // The row count comes from the manager. How the row is found from the
                            // entity is decided there.
                            result = tcardpriceManager.UpdateEntity(entity);

                            // The status is set only after the update call returned without
                            // throwing.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tcardpriceManager.GetStateMessage(statusCode);

                            // The audit row joins the entity's id with the description captured
                            // earlier.
                            BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(),
                                "更新：Id（" + entity.Id.ToString() + "），" + updateLogString);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion

        #endregion

        #region 设置标记删除状态

        #region 按主键设置删除状态(SetDeleted)
        /// <summary>
        /// 按主键设置删除状态01
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Sets the deletion state of the row with the given key through the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetDeleted01，Id（"
                + id + "）");

            // Holds the manager's affected-row count.
            int result = 0;

            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // The audit row is written before the business step, so a failed call still
                    // leaves this entry.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // Passes false as the manager's second argument. What that flag
                            // controls is decided inside tcardpriceManager.SetDeleted.
                            result = tcardpriceManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按条件设置tcardprice删除状态02
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Sets the deletion state of the rows that match one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called while the trace is built, so a null Value
            // throws NullReferenceException before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" +
                parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // The same condition text goes into the audit row, and it is written before
                    // the business step.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // Calls the single-argument overload of the manager's SetDeleted,
                            // which takes no flag.
                            result = tcardpriceManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按条件设置tcardprice删除状态03
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Sets the deletion state of the rows that match a list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetDeleted03，参数："
                + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // The audit row records the rendered conditions and is written before the
                    // business step.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // Passes false as the flag, as the key-based overload does.
                            result = tcardpriceManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 按编号设置删除状态(SetDeletedByCode)

        /// <summary>
        /// 按编号删除实体
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Sets the deletion state of the rows whose code matches. Unlike the key-based and
            // condition-based calls, its audit row is written after the business step.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetDeletedByCode，Code（"
                + code + "）");

            // Holds the manager's affected-row count.
            int result = 0;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The code is wrapped into a FieldCode pair and handled by the
                            // manager's single-pair SetDeleted overload.
                            result = tcardpriceManager.SetDeleted(new KeyValuePair<string, object>(tcardpriceEntity.FieldCode, code));

                            // Reached only after SetDeleted returned, so a failure leaves no audit
                            // row from this method.
                            BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion

        #endregion

        #region 批处理（BatchXXXX）

        #region 批量新增(BatchAdd)

        /// <summary>
        /// 批量增加tcardprice
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态码描述</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tcardpriceEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity inside one transaction and returns only the key of the last
            // inserted entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName + "，方法：BatchAdd");

            // An empty entities array leaves this as string.Empty, but the status below is still
            // set to the add-success value.
            string result = string.Empty;
            // Initialised so that the out argument has a value. statusMessage gets its value only
            // after the loop.
            statusCode = string.Empty;

            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            // The transaction begins before the manager is built, so every
                            // AddEntity call runs inside it.
                            dataBaseBusiness.BeginTransaction();
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);

                            foreach (tcardpriceEntity entity in entities)
                            {
                                // Each loop overwrites result. For three entities returning "11",
                                // "12" and "13", the method returns "13".
                                result = tcardpriceManager.AddEntity(entity);

                                // One audit row per inserted key, written through the user-center
                                // helper outside the business transaction.
                                BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }

                            // The status is set once after the loop, not per entity.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tcardpriceManager.GetStateMessage(statusCode);
                            // The commit happens after the status is set. Any failure before this
                            // point rolls back every insert made in this call.
                            dataBaseBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes the whole batch before the exception is logged and
                            // rethrown.
                            dataBaseBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion

        #region 批量更新(BatchUpdate)

        /// <summary>
        /// 批量更新tcardprice
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态码描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tcardpriceEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity inside one transaction and returns the summed affected counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：BatchUpdate");

            // Accumulates the counts, so with an empty entities array the method returns 0.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            // The transaction begins before the first update and covers all of
                            // them.
                            dataBaseBusiness.BeginTransaction();
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);

                            foreach (tcardpriceEntity entity in entities)
                            {

                                // Each entity's change description is built before that entity's
                                // write, so it reflects the values stored before the update.
                                string logstring = tcardpriceManager.GetUpdateLog(entity);
                                // For example, three entities that each update one row give a
                                // result of 3.
                                result += tcardpriceManager.UpdateEntity(entity);

                                // One audit row per entity, combining its id with the captured
                                // description.
                                BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id："
                                   + entity.Id + "，" + logstring);
                            }

                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tcardpriceManager.GetStateMessage(statusCode);
                            // The commit comes only after every entity was updated.
                            dataBaseBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure rolls back every update in the batch.
                            dataBaseBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion

        #region 设置删除状态(BatchSetDelete)
        /// <summary>
        /// 批量设置tcardprice删除状态
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Sets the deletion state of all given ids with a single manager call inside a
            // transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // ids is joined for the trace, so a null array throws ArgumentNullException before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：BatchSetDelete，批量设置删除标志 ids："
                + string.Join(",", ids));

            int result = 0;

            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);

                    // The audit row lists the ids and is written before the business step, so it
                    // exists even when the deletion then fails.
                    BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The transaction begins after the manager is built and wraps only the
                            // one SetDeleted call.
                            dataBaseBusiness.BeginTransaction();
                            // The whole array goes to the manager in one call, with false as the
                            // flag, matching the single-id overload.
                            result = tcardpriceManager.SetDeleted(ids, false);
                            // The commit follows directly. The result is the count reported by the
                            // manager.
                            dataBaseBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dataBaseBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 按编号批量设置删除状态(BatchSetDeleteByCodes)
        /// <summary>
        /// 按照编号批量删除返回信息
        /// </summary>
        /// <param name="userInfo">登陆者信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to ids, then sets the deletion state of those ids inside a
            // transaction. The audit row comes last.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code："
                + string.Join(",", codes));

            int result = 0;
            // Declared outside the using blocks and filled by the lookup below. It is used later
            // in the same try block.
            string[] ids = null;
            using (IDbHelper dataBaseUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dataBaseUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dataBaseBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dataBaseBusiness.Open(BusinessDbConnection);
                            tcardpriceManager tcardpriceManager = new tcardpriceManager(dataBaseBusiness, userInfo);
                            // The lookup runs before the transaction begins. For example, codes
                            // {"A","B"} become the FieldId values of the rows whose code is A or
                            // B.
                            ids = tcardpriceManager.GetProperties(tcardpriceEntity.FieldCode, codes, tcardpriceEntity.FieldId);
                            // Only the deletion itself runs inside the transaction.
                            dataBaseBusiness.BeginTransaction();
                            // The resolved ids are passed with false as the flag, the same call
                            // BatchSetDelete makes.
                            result = tcardpriceManager.SetDeleted(ids, false);
                            dataBaseBusiness.CommitTransaction();

                            // Written only after the commit. It lists the resolved ids, not the
                            // codes the caller passed.
                            BaseLogManager.Instance.Add(dataBaseUserCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dataBaseBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dataBaseBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dataBaseUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dataBaseUserCenter.Close();
                }
            }

            // EndDebug is reached only on success, so a failed call records a start time without a
            // matching end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #endregion

        #endregion
    }
}
