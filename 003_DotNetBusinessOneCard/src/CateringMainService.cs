/*
 * Serves the catering main records over WCF and remoting. Most calls follow one shape: start a
 * debug timer, write a text log line, open the user-center database for operation and exception
 * logs, then open the business database. The work runs through CateringMainManager or, for paging,
 * DbLogic, and then both connections are closed and the timer stopped. Catering data is read and
 * written only through the business connection. The only state shared between calls is the service
 * name and the two connection strings, copied from BaseSystemInfo when the instance is built. The
 * batch writes and the compound saves at the end wrap their work in one business transaction, and
 * every caught exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// CateringMain服务类
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CateringMainService : MarshalByRefObject, ICateringMainService, ICateringMainServiceAuto
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "CateringMain";
        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 取得数据表

        /// <summary>
        /// 取表，根据条件语句
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段</param>
        /// <param name="values">字段值</param>
        /// <returns>返回CateringMain数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Matches rows whose fieldName column equals one of values, and always sorts by
            // FieldSortCode, because this overload has no sort argument. StartDebug returns a
            // start marker that EndDebug uses at the bottom for timing. Every catch below
            // rethrows, so EndDebug runs only when the call succeeds and a failed call leaves no
            // end timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log renders the match in SQL-like form: fieldName "Code" with values
            // {"A","B"} logs "Code in (A,B)". A null values array makes string.Join throw
            // ArgumentNullException, and a null userInfo throws at RealName. Both happen before
            // either database connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，方法：获取数据表01， 返回数据：*，条件："
                + fieldName + " in (" + string.Join(",", values) + ")");

            // Starts as an empty table carrying the entity table name, but is replaced by whatever
            // the manager returns. The name is therefore set again after the call.
            DataTable dtCateringMain = new DataTable(CateringMainEntity.TableName);
            // The user-center helper is built from UserCenterDbType and opened with the connection
            // string copied into this instance when it was constructed. It carries only operation
            // log entries and exception records, never catering data. The using block disposes it
            // on every exit path, after the finally below has closed it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        // This read is logged before the business query runs, so a read attempt is
                        // recorded in the operation log even when the query itself later fails.
                        // The label and the MethodBase of this overload identify the entry.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01",
                            MethodBase.GetCurrentMethod());

                        // A second helper, built from BusinessDbType and opened with
                        // BusinessDbConnection, holds the catering tables. It is nested inside the
                        // user-center block, so the logging connection is still open when the
                        // catch below records a business failure.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                // The manager is bound to the business helper and to the calling
                                // user, so every query it issues goes over the connection opened
                                // just above.
                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                dtCateringMain = cateringMainManager.GetDataTable(fieldName, values, CateringMainEntity.FieldSortCode);
                                // The name is set again because the returned table replaces the
                                // one created above. A DataTable without a TableName cannot be
                                // serialized, and this table is sent back to the client over WCF.
                                dtCateringMain.TableName = CateringMainEntity.TableName;
                            }
                            catch (Exception ex)
                            {
                                // The business failure is recorded through the user-center helper,
                                // not the business one, so the record goes over the connection
                                // that is still working. After the rethrow, the outer catch
                                // receives the same exception and records it a second time.
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // Runs whether the query succeeded or threw, and before the using
                                // block disposes the business helper.
                                businessDbHelper.Close();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Receives failures from opening the user-center connection or writing the
                        // operation log, and also the business exceptions already recorded in the
                        // inner catch.
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        dbHelper.Close();
                    }
                }

            // Pairs with the StartDebug marker taken at the top. The table is returned with its
            // name already set.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dtCateringMain;
        }

        /// <summary>
        /// 取表，无分页
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择字段，可为空</param>
        /// <param name="whereSql">过滤条件语句，可空</param>
        /// <param name="sort">排序字段，可空</param>
        /// <returns>符合要求的CateringMain数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns rows filtered by a caller-supplied where clause, with an optional column
            // list and sort. Only the sort gets a default. selectField and whereSql go to the
            // manager unchanged, including when they are null or empty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：获取数据表02，返回DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort becomes FieldSortCode: sort "" orders by the sort-code column,
            // while sort "Id desc" is kept as given. The text log above was written before this
            // substitution, so it shows the caller's original, possibly empty, sort.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CateringMainEntity.FieldSortCode;
            }
            DataTable dtCateringMain = new DataTable(CateringMainEntity.TableName);

            // Same two-connection shape as the first overload: the user-center helper for logs,
            // then the nested business helper for the query.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        // Logged before the query, with its own label, so this overload's reads
                        // can be told apart from the other two in the operation log.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02",
                            MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The manager receives selectField, whereSql and sort in the same
                                // order as this method's own parameters after userInfo.
                                dtCateringMain = cateringMainManager.GetDataTable(selectField, whereSql, sort);
                                dtCateringMain.TableName = CateringMainEntity.TableName;
                            }
                            catch (Exception ex)
                            {
                                // A query failure is recorded here against the user-center
                                // connection and then again by the outer catch after the rethrow.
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
            // A successful call always returns a table named after the entity table, because of
            // the rename just after the manager call.
            return dtCateringMain;
        }

        /// <summary>
        /// 取表，无分页
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">选择字段，可为空</param>
        /// <param name="sort">排序字段，可空</param>
        /// <returns>符合要求的CateringMain数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Filters by a list of field-value pairs instead of a where string.
            // ConvertUtil.ParametersToString renders the list only for the text log. The list
            // itself is passed to the manager as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：获取数据表03，返回DT："
                + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as the where-string overload: a null sort becomes FieldSortCode before
            // the query, although the log line above still shows it empty.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CateringMainEntity.FieldSortCode;
            }
            DataTable dtCateringMain = new DataTable(CateringMainEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        // The user-center connection is opened before the business one, so the
                        // operation log entry is written even if the business database cannot be
                        // reached.
                        dbHelper.Open(UserCenterDbConnection);
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03",
                            MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The manager takes selectField first and the pairs second, which
                                // is the reverse of this method's own parameter order. Keep that
                                // order when editing the call.
                                dtCateringMain = cateringMainManager.GetDataTable(selectField, parameters, sort);
                                // Renamed for the same serialization reason as in the other
                                // readers.
                                dtCateringMain.TableName = CateringMainEntity.TableName;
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
            return dtCateringMain;
        }

        /// <summary>
        /// 取表(分页)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总条数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">选择字段，可为空</param>
        /// <param name="whereSql">过滤条件语句，可空</param>
        /// <param name="group">group</param>
        /// <returns>返回符合要求的CateringMain数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows and, through recordCount, the total row count, which
            // DbLogic.GetDataTableByPage assigns. Unlike the other readers, this one bypasses
            // CateringMainManager and passes the table name and FieldId straight to DbLogic. sort
            // gets no default here, so a null or empty sort reaches DbLogic as the caller sent it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageIndex is written to the log, but pageSize and group are not, so two calls for
            // different page sizes log the same text.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Replaced by DbLogic's result on success; the initial empty table is never returned,
            // because every failure path throws.
            DataTable dtCateringMain = new DataTable(CateringMainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01",
                            MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                // recordCount is an out parameter, so the compiler requires this
                                // call to run on every path that returns. The paths that skip it
                                // all rethrow, which is why the method compiles without a default
                                // count. selectField, whereSql and group are passed through
                                // unchanged.
                                dtCateringMain = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, CateringMainEntity.TableName, CateringMainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                                // Renamed like the other readers, because the table comes from
                                // DbLogic rather than from this method.
                                dtCateringMain.TableName = CateringMainEntity.TableName;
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
            return dtCateringMain;
        }
        #endregion

        #region 取得实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键值</param>
        /// <returns>CateringMainEntity实体</returns>
        public CateringMainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key and returns whatever the manager's GetEntity gives
            // back. This method adds no check of its own on the result, and passes id to the
            // manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null only if the manager call is never reached, and every such path throws
            // instead of returning.
            CateringMainEntity cateringMainEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        // The read is logged under its label before the lookup, so a lookup that
                        // later throws is still in the operation log.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The only business work in this method: one manager call over the
                                // business connection, with no transaction.
                                cateringMainEntity = cateringMainManager.GetEntity(id);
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
            return cateringMainEntity;
        }

        /// <summary>
        /// 获取实体，根据编码
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编码</param>
        /// <returns>实体</returns>
        public CateringMainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but keyed on the code column through the manager's
            // GetEntityByCode. code is passed unchanged, so null or empty codes reach the manager
            // as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // Returned as null only if the manager returns null; failure paths throw rather than
            // return it.
            CateringMainEntity cateringMainEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        // Logged before the lookup, like the other readers, so failed lookups by
                        // code also appear in the operation log.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                cateringMainEntity = cateringMainManager.GetEntityByCode(code);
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
            return cateringMainEntity;
        }


        /// <summary>
        /// 取编号，根据 code
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code"> code </param>
        /// <returns>编号</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves the primary key of the row whose FieldCode equals code. It uses the
            // manager's single-value GetProperty with a one-pair condition and FieldId as the
            // target column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value. The return below compiles because the only way to reach it
            // passes through the assignment inside the try, and every other path throws.
            string idByCode;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号",
                        MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The condition is built as a pair of column name and value, the
                                // same shape the public GetProperty overloads accept.
                                // GetIdByCode(u, "C1") therefore reads the same column as
                                // GetProperty(u, new KeyValuePair(FieldCode, "C1"), FieldId).
                                idByCode = cateringMainManager.GetProperty(new KeyValuePair<string, object>(CateringMainEntity.FieldCode, code), CateringMainEntity.FieldId);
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
            return idByCode;
        }

        /// <summary>
        /// 取名称，供数据字典提取数据用
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Reads the FieldName column of the row matched by code. It is the same lookup as
            // GetIdByCode, with only the target column changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code："
                + code + "，获取 Name");

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        // This label is the same text that GetNameById writes, so the two methods'
                        // entries differ in the operation log only by the MethodBase argument
                        // passed alongside.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name",
                        MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The condition is on FieldCode and the target is FieldName;
                                // swapping the two constants would read codes by name instead.
                                result = cateringMainManager.GetProperty(new KeyValuePair<string, object>(CateringMainEntity.FieldCode, code), CateringMainEntity.FieldName);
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
        /// 取名称，根据 Id
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="Id">编号</param>
        /// <returns>返回名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads FieldName from the row whose FieldId equals Id. It is a fixed-target form of
            // GetProperty(userInfo, id, targetField). Id is used only as the condition value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetNameById，根据 Id："
                + Id + "，获取 Name");

            // Assigned only inside the business try; the return compiles because every other path
            // throws.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name",
                        MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // Matches on FieldId, whereas GetNameByCode matches on FieldCode;
                                // the target column is the same in both.
                                result = cateringMainManager.GetProperty(new KeyValuePair<string, object>(CateringMainEntity.FieldId, Id), CateringMainEntity.FieldName);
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

        #endregion

        #region 取得属性值

        /// <summary>
        /// 获取属性，根据主键
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads one caller-chosen column, targetField, from the row with the given primary
            // key. targetField is passed to the manager unchanged as the column to read, and id
            // becomes a one-pair condition on FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ："
                + id + " ，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        // Logged before the read with this overload's label, so the three
                        // GetProperty overloads leave distinguishable entries.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01",
                            MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // Builds the same FieldId condition that GetNameById uses, but
                                // with the caller's target column instead of FieldName.
                                result = cateringMainManager.GetProperty(new KeyValuePair<string, object>(CateringMainEntity.FieldId, id), targetField);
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
        /// 获取属性，根据条件
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads targetField from the row matched by one field-value pair, which is passed to
            // the manager exactly as received.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs while the log text is built. A pair whose Value is
            // null therefore throws NullReferenceException here, before either connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString()
                + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02",
                            MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The condition pair goes to the manager unchanged, so its Key
                                // must be a column name the manager can query.
                                result = cateringMainManager.GetProperty(parameter, targetField);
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
        /// 获取属性，根据多个条件
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads targetField from the row matched by a list of field-value pairs, passed to the
            // manager as given. ConvertUtil renders the list only for the text log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetProperty03，根据条件："
                + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03",
                            MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The whole list is handed over in one call; this method neither
                                // splits nor reorders the pairs.
                                result = cateringMainManager.GetProperty(parameters, targetField);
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

        #endregion

        #region 设置属性值

        /// <summary>
        /// 设置属性，根据编号
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">多个条件</param>
        /// <returns>返回影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns named in parameters on the row with primary key id, and returns
            // the manager's affected-row count. Unlike the readers, it writes the operation log
            // only after the update and includes a change description, so a failed update leaves
            // an exception record but no operation entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Stays 0 only on paths that throw; a successful call returns the manager's count.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        // The user-center connection is opened first but not written to until the
                        // update has succeeded.
                        dbHelper.Open(UserCenterDbConnection);
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // GetUpdateLog is called before SetProperty. Moving it after the
                                // update would run it against the row already changed.
                                string updateLog = cateringMainManager.GetUpdateLog(id, parameters);
                                result = cateringMainManager.SetProperty(id, parameters);
                                // The entry joins the id with the text from GetUpdateLog; id "7"
                                // gives an entry that begins "更新 (Id:7)：". No transaction is
                                // opened, so the single update is not wrapped by this method.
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
        /// 设置属性，根据条件
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">设置属性</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds a row's id through one condition pair, then updates that row by id. The id
            // lookup, the change description and the update are three separate manager calls, with
            // no transaction around them.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil has an overload for a single pair as well as for a list, and both are
            // used in this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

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

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // GetProperty returns a single string, so the description and the
                                // update below are made for that one id string. SetProperty03 is
                                // the overload that collects and walks every matching id.
                                string id = cateringMainManager.GetProperty(whereParameter, CateringMainEntity.FieldId);
                                string updateLog = cateringMainManager.GetUpdateLog(id, parameters);
                                result = cateringMainManager.SetProperty(id, parameters);
                                // Logged only after the update returns, and labelled with the
                                // resolved id rather than the caller's condition.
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
        /// 设置属性，根据条件数组
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件数组</param>
        /// <param name="parameters">设置属性</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matched by a list of conditions. GetProperties collects the
            // matching ids, and each id is then described, updated and logged in turn. result sums
            // the counts: three matched ids updating one row each return 3, and no match returns
            // 0. No transaction is opened, so an exception on the second id does not undo the
            // first id's update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty03，条件（"
                + "：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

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

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The ids are collected once, before any update, so updates made
                                // in the loop do not change which rows are visited.
                                string[] ids = cateringMainManager.GetProperties(whereParameters, CateringMainEntity.FieldId);
                                // Each id gets its own operation log entry with its own change
                                // description, written right after its update.
                                foreach (string id in ids)
                                {
                                    string updateLog = cateringMainManager.GetUpdateLog(id, parameters);
                                    result += cateringMainManager.SetProperty(id, parameters);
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
        /// 设置属性，根据名和属性值个数组
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">属性名</param>
        /// <param name="values">多个属性值</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Writes the single pair parameter to every row whose name column holds one of values.
            // The lookup and all updates run inside one business transaction, so either every
            // matched row is changed or, on any exception, the catch rolls them all back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter is used as the column and value to write, not as a filter. The log
            // accordingly shows name and values as the condition and parameter as the update.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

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
                                // Begun right after the connection opens and before the id lookup,
                                // so the lookup, every update and the commit share this one
                                // business transaction. The operation log entries go over the
                                // user-center connection and are not undone by its rollback.
                                businessDbHelper.BeginTransaction();

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The manager's GetProperties resolves rows whose name column
                                // matches any of values to their FieldId values, and those ids
                                // drive the loop.
                                string[] ids = cateringMainManager.GetProperties(name, values, CateringMainEntity.FieldId);
                                foreach (string id in ids)
                                {
                                    string updateLog = cateringMainManager.GetUpdateLog(id, parameter);
                                    result += cateringMainManager.SetProperty(id, parameter);
                                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                }
                                // Reached only after every id has been processed; an exception on
                                // any row skips the commit and lands in the catch.
                                businessDbHelper.CommitTransaction();
                            }
                            catch (Exception ex)
                            {
                                // Undoes every update made so far in this call, then records the
                                // failure and rethrows it to the caller.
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
        /// 设置属性，根据名和属性值个数组
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">属性名</param>
        /// <param name="values">多个属性值</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the previous overload, but applies a list of column-value pairs to each matched
            // row. It also skips the id lookup when the match column is the key itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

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

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // Starts null and is always replaced by one of the two branches
                                // below before the loop runs.
                                string[] ids = null;
                                // When name is "id" in any letter case, values are taken as the
                                // ids directly: {5, "a", null} become {"5", "a", null} without a
                                // query. Any other name, such as "Code", goes through
                                // GetProperties to find the matching ids. A null name throws
                                // NullReferenceException at ToLower, inside the transaction, so
                                // the catch rolls it back.
                                if (name.ToLower() != "id")
                                    ids = cateringMainManager.GetProperties(name, values, CateringMainEntity.FieldId);
                                else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                                // result accumulates the per-id counts inside the transaction. If
                                // a later id throws, the caller receives the exception, not the
                                // partial count.
                                foreach (string id in ids)
                                {
                                    string updateLog = cateringMainManager.GetUpdateLog(id, parameters);
                                    result += cateringMainManager.SetProperty(id, parameters);
                                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                }
                                // Commits the whole batch at once, after the last id's log entry
                                // has been written.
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
        /// 批量更新-一对一的对应 键值数组和更新值数组
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids"> 对应id</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues"> 更新值,和idss对应</param>
        /// <returns>返回影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes a different value of one column to each listed row: ids[i] receives
            // updateValues[i]. For example, ids {"1","2"} with updateValues {"x","y"} set row 1 to
            // x and row 2 to y, and return the summed counts. Both arrays are joined into the text
            // log first, so a null array throws there.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("
                + string.Join(",", ids) + "），对应更新（" + "列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);

                        // This entry is written before the length check and before any update, so
                        // a rejected or failed batch still leaves it in the operation log.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始",
                            MethodBase.GetCurrentMethod());
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The arrays must have the same length: two ids with three values
                                // throw here, before the transaction starts, so nothing has been
                                // written. The exception is recorded here and then propagates into
                                // the catch below like any other failure.
                                if (!(ids.Length == updateValues.Length))
                                {
                                    Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                    throw ex;
                                }
                                // The transaction starts only after the length check passes, so
                                // every paired update below shares it.
                                businessDbHelper.BeginTransaction();
                                int i = 0;//记录列表id位置，并与列表更新值对应
                                foreach (string id in ids)
                                {
                                    // The same pair is built twice, once for the description and
                                    // once for the update. Both use updateValues[i], so the
                                    // description matches what is written.
                                    string updateLog = cateringMainManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    result += cateringMainManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    // Each id gets its own entry, with the description taken just
                                    // before its update.
                                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                    i++;//列表值位置加1
                                }
                                // Commits only after every pair has been written; any failure
                                // before this point rolls back all of them.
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
        /// 批量更新-根据编号
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">对应更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Pairs codes[i] with updateValues[i] like SetBatchProperties, but matches rows by
            // code through the manager's condition-based SetProperty instead of resolving ids
            // first. There is no length check: extra values are ignored, and fewer values than
            // codes make updateValues[i] throw IndexOutOfRangeException at the first missing
            // index. That exception rolls back every row already changed in this call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                + string.Join(",", codes) + "），对应更新（" + "列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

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

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // Begun after the manager is created and before the first update,
                                // so all updates and their order of application fall inside one
                                // transaction.
                                businessDbHelper.BeginTransaction();
                                int i = 0;//记录列表id位置，并与列表更新值对应
                                foreach (string code in codes)
                                {
                                    // The condition pair and the update pair are passed directly,
                                    // so no change description is built. The log entry below
                                    // records the code, the column and the new value instead.
                                    result += cateringMainManager.SetProperty(new KeyValuePair<string, object>(CateringMainEntity.FieldCode, code)
                                        , new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                    i++;//列表值位置加1
                                }
                                // Reached only after every code has been processed in array order.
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

        #endregion

        #region 批量取得属性值

        /// <summary>
        /// 取数组，根据条件语句
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">字段</param>
        /// <param name="values">字段值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回字段数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns, as a string array, the targetField values the manager gives for rows whose
            // fieldName column matches one of values. The manager method of the same name is what
            // SetProperty04 and BatchSetDeleteByCodes use to turn values into ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The match is logged as "fieldName in (...)", for example "Code in (A,B)" for values
            // {"A","B"}. A null values array throws in string.Join before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetProperties01，根据条件："
                + fieldName + " in (" + string.Join(",", values) +
                ")，获取列数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01",
                            MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // Arguments go to the manager in the same order as received, with
                                // no default for targetField.
                                result = cateringMainManager.GetProperties(fieldName, values, targetField);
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
        /// 获取属性，根据多个条件
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">字符列名</param>
        /// <returns>字段值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as the previous reader, but matched by a list of field-value pairs. The
            // manager's equivalent call is what SetProperty03 uses to collect ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02",
                            MethodBase.GetCurrentMethod());

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The list is passed unchanged; an empty or null list reaches the
                                // manager as given.
                                result = cateringMainManager.GetProperties(whereParameters, targetField);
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

        #endregion

        #region 保存,删除实体

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, CateringMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity through the manager's AddEntity and returns the key it reports.
            // statusCode and statusMessage are filled only after the insert succeeds; on failure
            // the method throws instead of returning a status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：Add");

            string result = string.Empty;
            // statusCode is cleared up front but statusMessage is not. This compiles because every
            // returning path assigns statusMessage inside the try, and every other path throws.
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

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // No transaction is opened; the single AddEntity call is the only
                                // business write.
                                result = cateringMainManager.AddEntity(entity);

                                // The code is the enum member name OKAdd as text, and
                                // GetStateMessage turns that code into the message returned to the
                                // caller.
                                statusCode = StatusCode.OKAdd.ToString();
                                statusMessage = cateringMainManager.GetStateMessage(statusCode);
                                // Logged after the insert, so the entry can carry the new key: a
                                // key of 42 gives "新增，Id（42)".
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, CateringMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity through UpdateEntity and returns the affected-row count. The
            // change description is taken before the write and logged after it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // Declared outside the blocks only to hold the description between GetUpdateLog and
            // the log call.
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

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // Taken before UpdateEntity; after it, the description would be
                                // computed against the already updated row.
                                updateLog = cateringMainManager.GetUpdateLog(entity);
                                result = cateringMainManager.UpdateEntity(entity);
                                // Set only after UpdateEntity returns, so a thrown update never
                                // reports OKUpdate.
                                statusCode = StatusCode.OKUpdate.ToString();
                                statusMessage = cateringMainManager.GetStateMessage(statusCode);
                                // The entry joins the entity key with the description captured
                                // before the update.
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

        /// <summary>
        /// 置状态-根据编号
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row through the manager's SetDeleted with false as the second argument,
            // and returns the count the manager reports. The operation log entry is written before
            // the change, so it remains even if the manager call fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        // Written before the business connection is opened, so even a connection
                        // failure to the business database leaves this entry.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The false flag is the same value that the list overload and both
                                // batch deletions pass.
                                result = cateringMainManager.SetDeleted(id, false);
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
        /// 置状态-根据条件
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks rows matched by one condition pair, wrapping the pair in a one-element array
            // for the manager's array overload. parameter.Value.ToString() runs in the text log
            // line, so a null Value throws before either connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        // The condition is repeated in the entry text, and it is logged before the
                        // change, like SetDeleted by id.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // Unlike the id and list overloads, no false flag is passed here;
                                // the array overload is called with the condition alone.
                                result = cateringMainManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
        /// 置状态-根据条件数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件数组</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks rows matched by a list of condition pairs, passed to the manager with the same
            // false flag as SetDeleted by id. ConvertUtil renders the list for both the text log
            // and the operation log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        // Written before the change with the rendered conditions, so it records
                        // what was attempted rather than what was affected.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                result = cateringMainManager.SetDeleted(parameters, false);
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
       /// 根据Code置删除状态
       /// </summary>
       /// <param name="userInfo">操作用户</param>
       /// <param name="code">编码</param>
       /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks rows whose code column equals code, by building a one-pair condition on
            // FieldCode and calling the same array overload as SetDeleted by condition. Unlike the
            // other single deletions, the operation log is written only after the manager call
            // succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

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

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The code is wrapped into a one-element condition array; no id is
                                // looked up first.
                                result = cateringMainManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(CateringMainEntity.FieldCode, code) });
                                // Because this follows the manager call, a failed marking leaves
                                // only the exception record and no entry here.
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
        #endregion

        #region 批量保存实体
        /// <summary>
        /// 批量增加
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, CateringMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one business transaction and returns the key of the last one
            // added. An empty array commits nothing, still reports OKAdd, and returns an empty
            // string. Each insert gets its own operation log entry with its key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：BatchAdd");

            string result = string.Empty;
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
                                // Begun before the manager is created, so every AddEntity call in
                                // the loop runs inside this one transaction.
                                businessDbHelper.BeginTransaction();

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                foreach (CateringMainEntity entity in entities)
                                {
                                    // result is overwritten on each pass, so for three entities
                                    // only the third key is returned.
                                    result = cateringMainManager.AddEntity(entity);
                                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                                }

                                // The status is set before the commit. If the commit throws, the
                                // catch rolls back and rethrows, so the status is never returned.
                                statusCode = StatusCode.OKAdd.ToString();
                                statusMessage = cateringMainManager.GetStateMessage(statusCode);
                                businessDbHelper.CommitTransaction();
                            }
                            catch (Exception ex)
                            {
                                // Undoes every insert made so far in this call, while the
                                // per-entity log entries already written over the user-center
                                // connection are left as they are.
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
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, CateringMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and sums the counts: entities whose updates
            // affect 1, 1 and 0 rows return 2. Each description is taken before its own update,
            // and an exception on any entity rolls back all the earlier ones.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：BatchUpdate");

            int result = 0;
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
                                businessDbHelper.BeginTransaction();

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                foreach (CateringMainEntity entity in entities)
                                {
                                    // Captured per entity and immediately before that entity's
                                    // update, so each description reflects the row as it was just
                                    // before the write.
                                    string updateLog = cateringMainManager.GetUpdateLog(entity);
                                    result += cateringMainManager.UpdateEntity(entity);
                                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                                }
                                // Like BatchAdd, the status is set before the commit, and a commit
                                // failure rethrows instead of returning it.
                                statusCode = StatusCode.OKUpdate.ToString();
                                statusMessage = cateringMainManager.GetStateMessage(statusCode);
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
        /// 批量置状态-根据编号数组
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks every listed id in one manager call inside a transaction, passing false as
            // single-id SetDeleted does. The ids are joined into both logs up front, so a null
            // array throws before any connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
                {
                    try
                    {
                        dbHelper.Open(UserCenterDbConnection);
                        // Written before the change, so the entry lists every requested id even
                        // when the marking is later rolled back.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                businessDbHelper.Open(BusinessDbConnection);

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The transaction wraps the single SetDeleted call, so the
                                // manager's work on all ids commits or rolls back together.
                                businessDbHelper.BeginTransaction();
                                result = cateringMainManager.SetDeleted(ids, false);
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
        /// 批量置状态-根据编码数组
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编码数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Converts codes to ids with the manager's GetProperties on FieldCode, then marks
            // those ids in one transactional call. The operation log lists the resolved ids, not
            // the codes, and is written only after the commit.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
            // Declared outside the blocks but used only inside the business try.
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

                                CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                                // The lookup runs before BeginTransaction, so only the marking
                                // below is inside the transaction.
                                ids = cateringMainManager.GetProperties(CateringMainEntity.FieldCode, codes, CateringMainEntity.FieldId);
                                businessDbHelper.BeginTransaction();
                                result = cateringMainManager.SetDeleted(ids, false);
                                businessDbHelper.CommitTransaction();
                                // Logged after the commit, so only a completed marking produces
                                // this entry; it lists the ids found, which may differ in count
                                // from the codes sent.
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
        #endregion

        /// <summary>
        /// 新增主表、明细、餐桌记录并更新餐桌，同一事务
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="CateringMainEntity">主表实体</param>
        /// <param name="CateringDetailEntityLst">明细实体列表</param>
        /// <param name="CanYinTableEntityLst">餐桌实体列表</param>
        /// <param name="CateringTableRcordEntityLst">餐桌记录实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>空字符串</returns>
        public string Add(BaseUserInfo userInfo, CateringMainEntity CateringMainEntity, List<CateringDetailEntity> CateringDetailEntityLst, List<CanYinTableEntity> CanYinTableEntityLst, List<CateringTableRcordEntity> CateringTableRcordEntityLst, out string statusCode, out string statusMessage)
        {
            // Saves a whole order in one business transaction. The main record is added, then each
            // detail, then each table record, then each table entity is updated, and the commit
            // comes last. This method writes no debug timing, text log, operation log or exception
            // record, and it opens and closes the user-center connection without using it. It
            // returns an empty string; the outcome is carried by statusCode, which is set to OKAdd
            // only after the commit.
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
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

                            // Begun before any manager is created, so all four groups of writes
                            // below share this one transaction.
                            businessDbHelper.BeginTransaction();
                            CateringMainManager cateringMainManager = new CateringMainManager(businessDbHelper, userInfo);
                            // This calls Add, not AddEntity as the single-record Add does, and
                            // ignores the return value, so the new key is not passed back to the
                            // caller.
                            cateringMainManager.Add(CateringMainEntity);
                            CateringDetailManager cateringDetailManager = new CateringDetailManager(businessDbHelper, userInfo);
                            // A null list throws NullReferenceException at its foreach inside the
                            // transaction, so the catch rolls back the main record already added.
                            foreach (CateringDetailEntity item in CateringDetailEntityLst)
                            {
                                cateringDetailManager.Add(item);
                            }
                            CateringTableRcordManager cateringTableRcordManager = new CateringTableRcordManager(businessDbHelper, userInfo);
                            foreach (CateringTableRcordEntity item in CateringTableRcordEntityLst)
                            {
                                cateringTableRcordManager.Add(item);
                            }
                            // Table entities go through Update rather than Add, and they are
                            // processed last, after both insert loops.
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            foreach (CanYinTableEntity item in CanYinTableEntityLst)
                            {
                                canYinTableManager.Update(item);
                            }

                            businessDbHelper.CommitTransaction();
                            // Set only after CommitTransaction returns, so a commit failure leaves
                            // statusCode empty and the exception propagates.
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back only when the helper still reports an open transaction,
                            // then rethrows without writing an exception record.
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Runs on every exit. If a transaction is still open here, it is
                            // rolled back and statusMessage receives the failure text; this is the
                            // only place the method gives statusMessage a non-empty value.
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rethrows without logging. The failures that reach it come from opening the
                    // user-center connection or from the business block above.
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 更新实体1
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="UpdateSql">更新语句列表</param>
        /// <param name="CateringDetailEntityLst">新增明细实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>空字符串</returns>
        public string Update(BaseUserInfo userInfo, List<string> UpdateSql, List<CateringDetailEntity> CateringDetailEntityLst, out string statusCode, out string statusMessage)
        {
            // Adds each new detail and then runs each caller-supplied SQL statement, all in one
            // business transaction, and reports OKUpdate after the commit. As in the compound Add,
            // there is no timing or logging, and the returned string is always empty.
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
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

                            // Begun before the detail manager is created, so the inserts and the
                            // statements below commit or roll back together.
                            businessDbHelper.BeginTransaction();
                            CateringDetailManager manager = new CateringDetailManager(businessDbHelper, userInfo);
                            foreach (CateringDetailEntity entity in CateringDetailEntityLst)
                            {
                                // The Add return values are ignored, so no detail keys are
                                // reported back.
                                manager.Add(entity);
                            }
                            // Each string is executed as given through ExecuteNonQuery on the
                            // business helper, in list order and after every detail insert. An
                            // empty list just commits the inserts, and a null list throws inside
                            // the transaction and is rolled back.
                            foreach (string sql in UpdateSql)
                            {
                                businessDbHelper.ExecuteNonQuery(sql);
                            }

                            businessDbHelper.CommitTransaction();
                            // Reached only after the commit; on any failure statusCode stays empty
                            // because the exception propagates.
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Same final check as the compound Add: a transaction still open on
                            // exit is rolled back, and statusMessage gets the failure text.
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// 更新子表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="UpdateSql">更新语句列表</param>
        /// <param name="CateringDetailEntityLst">更新明细实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>空字符串</returns>
        public string Update2(BaseUserInfo userInfo, List<string> UpdateSql, List<CateringDetailEntity> CateringDetailEntityLst, out string statusCode, out string statusMessage)
        {
            // Same transaction shape as the previous Update, but existing details are updated
            // through the detail manager rather than added. The caller's SQL statements then run
            // in list order after them.
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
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
                            CateringDetailManager manager = new CateringDetailManager(businessDbHelper, userInfo);
                            foreach (CateringDetailEntity entity in CateringDetailEntityLst)
                            {
                                // Update is called once per detail, and the return values are not
                                // summed, so the method reports no row count.
                                manager.Update(entity);
                            }
                            foreach (string sql in UpdateSql)
                            {
                                // Runs on the business helper inside the same transaction as the
                                // detail updates, so a failing statement also undoes them.
                                businessDbHelper.ExecuteNonQuery(sql);
                            }

                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // A transaction still open on exit is rolled back here, and
                            // statusMessage is set to the failure text, the only non-empty value
                            // it can take in this method.
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rethrows as it is, without an exception record, matching the other two
                    // compound saves.
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            return result;
        }
    }
}
