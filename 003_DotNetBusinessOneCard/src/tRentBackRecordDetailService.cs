/*
 * Provides service operations that read, update, add and mark deleted the rows of the record table
 * behind tRentBackRecordDetailEntity, passing each call on to tRentBackRecordDetailManager, or to
 * DbLogic for paging. Every method follows one shape. It calls StartDebug and writes a LogUtil
 * line. It opens a user-center connection, which is used only for audit entries and exception
 * records, and then opens a business connection inside it. It builds a manager on the business
 * connection and does the work. It closes both connections in finally blocks and calls EndDebug
 * only on success. SetProperty04/05, SetBatchProperties, SetBatchPropertiesByCode, BatchAdd,
 * BatchUpdate, BatchSetDelete and BatchSetDeleteByCodes wrap their business-database work in a
 * transaction. Their audit entries go through the separate user-center connection, which takes no
 * part in that transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF copy the details of an unhandled exception into the
    /// fault it returns, so the exceptions these methods rethrow reach remote callers with their
    /// messages. Deriving from MarshalByRefObject also lets an instance be used by reference across
    /// remoting boundaries.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRentBackRecordDetailService : MarshalByRefObject, ItRentBackRecordDetailService, ItRentBackRecordDetailServiceAuto
    {
        #region 构造函数

        /// <summary>
        /// There is nothing to set up here: the service label and both connection strings are
        /// assigned by field initializers, which run for each new instance before this body.
        /// </summary>
        public tRentBackRecordDetailService()
        {
        }

        #endregion


        /// <summary>
        /// This label is passed as the service name with every BaseLogManager audit entry and is
        /// embedded in each LogUtil line. Changing it changes the name under which all entries from
        /// this service are recorded.
        /// </summary>
        private string serviceName = "tRentBackRecordDetail";
        //数据库连接定义
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Both strings are copied from BaseSystemInfo when the instance is built, so later changes
        /// there are not seen by an existing instance. UserCenterDbConnection is used only for the
        /// audit and exception connection, and BusinessDbConnection for the connection that touches
        /// the record table.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region GetDataTable(BaseUserInfo userInfo,.....)

        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">当前的用户信息类</param>
        /// <param name="fieldName">条件名称</param>
        /// <param name="values">条件值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that has to be handed back to EndDebug at the end.
            // Every catch below rethrows, so EndDebug is reached only when the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo.RealName is read while this line is built, so userInfo must not be null.
            // string.Join throws ArgumentNullException for a null values array before any
            // connection is opened. Example: fieldName "Id" with values {"a","b"} logs the
            // condition as "Id in (a,b)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // This starts as an empty table that already carries the entity's table name. On
            // success the manager's result replaces it, and on failure the method throws, so
            // callers never get a null table from here.
            DataTable recordDataTable = new DataTable(tRentBackRecordDetailEntity.TableName);
            // The user-center helper is created first and outlives the business helper. Exceptions
            // from the business work are recorded through it, so it has to stay open until the
            // inner block has finished.
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This connection is opened before anything else so that the audit entry and
                    // any exception record can be written. An exception thrown while opening it is
                    // handled by the outer catch.
                    dbUserCenter.Open(UserCenterDbConnection);
                    // The audit entry is written before the query runs, so it is recorded even
                    // when the query later fails.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the user-center try. Its open, its
                    // query and its close therefore all happen while the user-center connection is
                    // still open.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            // A fresh manager is bound to this call's business connection and
                            // user. Nothing from it is kept on the service instance, so separate
                            // calls share no database state through this object.
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // Rows whose fieldName column matches one of values are returned,
                            // ordered by the FieldSortCode column. This overload gives the caller
                            // no way to choose another order.
                            recordDataTable = tRentBackRecordDetailManager.GetDataTable(fieldName, values, tRentBackRecordDetailEntity.FieldSortCode);
                            // The name is set again so that, whatever name the returned table
                            // carried, callers always get the entity's table name. A DataTable
                            // without a TableName cannot be serialized, and this result is sent
                            // back through WCF.
                            recordDataTable.TableName = tRentBackRecordDetailEntity.TableName;

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // The inner catch records the failure through the user-center
                            // connection, which is still open at this point, and then rethrows to
                            // the outer catch.
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed whether or not the work succeeded.
                            // The enclosing using block then disposes the helper.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch handles failures from opening the user-center connection or
                    // writing the audit entry. It also receives whatever the inner catch rethrew,
                    // so such an exception is passed to LogException a second time here.
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // This runs after the inner block has already closed the business connection,
                    // so the connections close in the reverse of the order they were opened.
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            // This line is reached only on success, because every catch above rethrows.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return recordDataTable;
        }
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">当前的用户信息类</param>
        /// <param name="selectField">数据表要返回的列</param>
        /// <param name="whereSql">数据行筛选条件</param>
        /// <param name="sort">结果排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // The timing and logging follow GetDataTable01. A null selectField, whereSql or sort
            // is concatenated as empty text in this log line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to FieldSortCode, so the query always has an order.
            // For example, sort "" becomes FieldSortCode, but " " (a single space) is not empty
            // and is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRentBackRecordDetailEntity.FieldSortCode;
            }

            // A named empty placeholder, replaced on success just as in GetDataTable01.
            DataTable recordDataTable = new DataTable(tRentBackRecordDetailEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // This label is what separates this overload's audit entries from those of the
                    // other two GetDataTable overloads.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // selectField and whereSql go to the manager exactly as received,
                            // including null. The sort passed here has already been defaulted by
                            // the check above.
                            recordDataTable = tRentBackRecordDetailManager.GetDataTable(selectField, whereSql, sort);
                            // The name is reapplied for the same serialization reason as in
                            // GetDataTable01.
                            recordDataTable.TableName = tRentBackRecordDetailEntity.TableName;

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed even when the query throws.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            // Reached only when the query succeeded.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return recordDataTable;
        }

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">当前的用户信息类</param>
        /// <param name="parameters">条件数组</param>
        /// <param name="selectField">数据表要返回的列</param>
        /// <param name="sort">结果排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition list into text for this log line
            // only. The query itself uses the list as passed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // This has the same fallback as GetDataTable02: a missing sort becomes FieldSortCode
            // before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRentBackRecordDetailEntity.FieldSortCode;
            }

            DataTable recordDataTable = new DataTable(tRentBackRecordDetailEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // The audit entry comes before the query, so a failing query is still recorded
                    // as attempted.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The argument order differs from this method's own signature: the
                            // manager takes selectField first, then the condition list, then sort.
                            recordDataTable = tRentBackRecordDetailManager.GetDataTable(selectField, parameters, sort);
                            // The name is reapplied so the table can be serialized back to the
                            // caller under the entity's table name.
                            recordDataTable.TableName = tRentBackRecordDetailEntity.TableName;

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return recordDataTable;
        }

        #endregion

        #region GetDataTableByPage(......)

        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序，示例：" FSortCode desc"</param>
        /// <param name="pageIndex">当前要显示是第几页</param>
        /// <param name="pageSize">显示记录的信息</param>
        /// <param name="selectField">数据表要返回的列</param>
        /// <param name="whereSql">数据行筛选条件</param>
        /// <param name="group">聚合运算GROUP BY子句指定</param>
        /// <returns>数据库中的记录</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line records pageIndex but neither pageSize nor group, so entries for
            // different page sizes read the same.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable recordDataTable = new DataTable(tRentBackRecordDetailEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // The audit entry is written before the page is fetched.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            // Paging bypasses the manager and calls DbLogic directly, passing the
                            // table name and FieldId as the key column. Unlike GetDataTable02/03,
                            // a null or empty sort is handed on unchanged. recordCount is assigned
                            // through DbLogic's out argument, and the method returns only when
                            // that call returns normally.
                            recordDataTable = DbLogic.GetDataTableByPage(dbBusiness, out recordCount, tRentBackRecordDetailEntity.TableName, tRentBackRecordDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The name is reset so that the page table serializes under the
                            // entity's table name.
                            recordDataTable.TableName = tRentBackRecordDetailEntity.TableName;

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            // Reached only after the page was fetched without an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return recordDataTable;
        }

        #endregion

        #region GetEntity(BaseUserInfo userInfo,.....)

        /// <summary>
        /// 获取实体01
        /// </summary>
        public tRentBackRecordDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // The id is logged as given; a null id concatenates as empty text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // This stays null until the manager answers. The method adds no check of its own, so
            // callers receive whatever GetEntity returns, and they get an exception rather than
            // null when the lookup fails.
            tRentBackRecordDetailEntity entity = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup, so failed lookups are recorded
                    // too.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The lookup is by primary key through the manager.
                            entity = tRentBackRecordDetailManager.GetEntity(id);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return entity;
        }

        /// <summary>
        /// 获取实体(按项目编号取服务值)
        /// </summary>
        public tRentBackRecordDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The method name is written literally in this log text rather than taken from
            // reflection.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tRentBackRecordDetailEntity entity = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // As with the other reads, the audit entry precedes the business query.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The lookup runs on the code value through the manager's
                            // GetEntityByCode instead of by primary key.
                            entity = tRentBackRecordDetailManager.GetEntityByCode(code);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return entity;
        }

        #endregion

        #region 取单列值(GetProperty(  string id,  string targetField))

        /// <summary>
        /// 根据 Code 获取 Id
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // This starts as string.Empty and is overwritten on success with GetProperty's return
            // value.
            string targetValue = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup, with the label given here.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // A single column is read: the condition pair is FieldCode = code and
                            // the target column is FieldId. Example: code "A01" becomes the pair
                            // (FieldCode, "A01"), and the Id value of the matching row is returned
                            // as a string.
                            targetValue = tRentBackRecordDetailManager.GetProperty(new KeyValuePair<string, object>(tRentBackRecordDetailEntity.FieldCode, code), tRentBackRecordDetailEntity.FieldId);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return targetValue;
        }

        /// <summary>
        /// 根据 Code 获取 Name
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Replaced on success by the manager's result.
            string targetValue = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // This is the same condition as in GetIdByCode, but the column read is
                            // FieldName.
                            targetValue = tRentBackRecordDetailManager.GetProperty(new KeyValuePair<string, object>(tRentBackRecordDetailEntity.FieldCode, code), tRentBackRecordDetailEntity.FieldName);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return targetValue;
        }

        /// <summary>
        /// 根据 Id 获取 Name
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            // Replaced on success by the manager's result.
            string targetValue = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The condition column is FieldId and the column read is FieldName.
                            // The value of the Id parameter goes into the pair unchanged.
                            targetValue = tRentBackRecordDetailManager.GetProperty(new KeyValuePair<string, object>(tRentBackRecordDetailEntity.FieldId, Id), tRentBackRecordDetailEntity.FieldName);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return targetValue;
        }

        /// <summary>
        /// 根据 Id ，获取数据列
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Replaced on success by the value of targetField.
            string targetValue = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // targetField is a column name chosen by the caller and is passed on
                            // unchanged. The condition column is always the primary key column,
                            // FieldId.
                            targetValue = tRentBackRecordDetailManager.GetProperty(new KeyValuePair<string, object>(tRentBackRecordDetailEntity.FieldId, id), targetField);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return targetValue;
        }

        /// <summary>
        /// 根据条件 ，获取数据列值
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated while this log line is built. A null Value
            // therefore throws NullReferenceException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string targetValue = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The caller's single condition pair is passed on as is, so any column
                            // can serve as the condition.
                            targetValue = tRentBackRecordDetailManager.GetProperty(parameter, targetField);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return targetValue;
        }

        /// <summary>
        /// 根据条件 ，获取数据列
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is turned into text for the log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string targetValue = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The whole list is passed to the manager as the condition set,
                            // together with the column to read.
                            targetValue = tRentBackRecordDetailManager.GetProperty(parameters, targetField);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return targetValue;
        }

        #endregion

        #region SetProperty(BaseUserInfo userInfo, .....)

        /// <summary>
        /// 根据id设置列值
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // rl holds the count returned by the manager's SetProperty and is returned unchanged.
            int rl = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written up front in this method. The entry is written
                    // after the update so that it can carry the change description.
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // GetUpdateLog is called before SetProperty. Anything it reads from
                            // the stored row therefore reflects the values before this update.
                            string updateLog = tRentBackRecordDetailManager.GetUpdateLog(id, parameters);
                            // This is a single update, and no transaction is begun by this method.
                            rl = tRentBackRecordDetailManager.SetProperty(id, parameters);

                            // The entry is written only when the update returns without throwing.
                            // A failed update leaves no audit entry, only the exception record
                            // from the catch.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return rl;
        }

        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The single-pair overload of ParametersToString formats the condition, and the list
            // overload formats the new values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int rl = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The condition is resolved to one Id first. Only that row is updated,
                            // even when the condition matches several rows, and the same Id
                            // appears in the audit text.
                            string id = tRentBackRecordDetailManager.GetProperty(whereParameter, tRentBackRecordDetailEntity.FieldId);
                            // The change description is produced for the resolved Id before it is
                            // updated.
                            string logInfo = tRentBackRecordDetailManager.GetUpdateLog(id, parameters);
                            // The update goes by Id, not by the original condition.
                            rl = tRentBackRecordDetailManager.SetProperty(id, parameters);

                            // The audit entry follows the update and records the Id together with
                            // the description built beforehand.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + logInfo);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return rl;
        }

        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        ///<param name="userInfo">用户信息</param> 
        ///<param name="whereParameters">需要设置记录的条件</param> 
        ///<param name="parameters">需要设置的值</param> 
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition list and the update list are turned into text for this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int rl = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // Every matching Id is collected before any update. Rows changed by
                            // earlier iterations therefore cannot alter which rows are visited.
                            string[] ids = tRentBackRecordDetailManager.GetProperties(whereParameters, tRentBackRecordDetailEntity.FieldId);
                            // No transaction is begun here, unlike SetProperty04 and 05, so each
                            // update in the loop runs without a transaction from this method
                            // around it.
                            foreach (string id in ids)
                            {
                                // The change description for each Id is taken before that Id is
                                // updated.
                                string logInfo = tRentBackRecordDetailManager.GetUpdateLog(id, parameters);
                                // rl sums the counts returned for each Id. For example, three
                                // matched Ids that each report 1 give 3, and no matches leave rl
                                // at 0.
                                rl += tRentBackRecordDetailManager.SetProperty(id, parameters);

                                // One audit entry is written for each updated Id.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                            }

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return rl;
        }

        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array formats each value with ToString. A null values
            // array throws ArgumentNullException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int rl = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            // The transaction covers both the Id lookup and every update. If any
                            // step throws, the catch rolls back the business work done so far.
                            dbBusiness.BeginTransaction();
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The name column is matched against each element of values, and the
                            // matching rows are resolved to their Ids.
                            string[] ids = tRentBackRecordDetailManager.GetProperties(name, values, tRentBackRecordDetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The description for each Id is built before that Id is updated,
                                // using the single-pair overload.
                                string updateLog = tRentBackRecordDetailManager.GetUpdateLog(id, parameter);
                                // rl adds up the counts returned for each Id. With no matching
                                // rows it stays at 0, and an empty transaction is committed.
                                rl += tRentBackRecordDetailManager.SetProperty(id, parameter);
                                // These entries go through dbUserCenter, which has no transaction.
                                // Entries already written for earlier Ids remain even when a later
                                // Id fails and the business changes are rolled back.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // The commit runs only after every Id has been updated and logged.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is logged and rethrown. The
                            // finally block then closes the connection.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return rl;
        }

        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This is the same formatting as SetProperty04, but the update side here is a list of
            // pairs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int rl = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            // The transaction spans the optional lookup and all updates, and it is
                            // committed once at the end.
                            dbBusiness.BeginTransaction();
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // Assigned on one of the two branches below.
                            string[] ids = null;

                            // When name is "id" in any letter case, the values are used directly
                            // as Ids and no lookup is made. Any other name is resolved through
                            // that column. Example: name "ID" with values {1, 2} gives ids {"1",
                            // "2"}, and a null element becomes a null Id. name must not be null,
                            // because ToLower is called on it.
                            if (name.ToLower() != "id") ids = tRentBackRecordDetailManager.GetProperties(name, values, tRentBackRecordDetailEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (string id in ids)
                            {
                                // The description for each Id is built before that Id's update.
                                string updateLog = tRentBackRecordDetailManager.GetUpdateLog(id, parameters);
                                // Each Id receives the full list of column/value pairs, and rl
                                // adds up the returned counts.
                                rl += tRentBackRecordDetailManager.SetProperty(id, parameters);
                                // The audit entry goes through the user-center connection, which
                                // is outside the business transaction.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit happens only after every Id has been processed without an
                            // exception.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // On any failure, including a failure during the lookup, the business
                            // transaction is rolled back before the exception is logged and
                            // rethrown.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return rl;
        }

        /// <summary>
        /// 批量设置列值（批量更改相同的值）
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line joins ids and updateValues. Both arrays must be non-null, or
            // string.Join throws before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int rl = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // A start entry is written before any update, and one further entry is written
                    // for each row below.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The lengths are checked before the transaction begins, because
                            // ids[i] receives updateValues[i]. Example: 3 ids with 2 values throws
                            // at once. That exception is logged here and is then passed to
                            // LogException again by each catch block it travels through.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception oEx = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbUserCenter, userInfo, oEx);
                                throw oEx;
                            }

                            // The transaction starts only after the length check has passed.
                            dbBusiness.BeginTransaction();
                            // i walks updateValues in step with the foreach loop over ids.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each Id gets one pair, updateField with its own value. Example:
                                // ids {"a","b"} and updateValues {"1","2"} set updateField to "1"
                                // on a and to "2" on b.
                                string updateLog = tRentBackRecordDetailManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // rl sums the counts returned for each row.
                                rl += tRentBackRecordDetailManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // These per-row audit entries are written through the user-center
                                // connection, outside the business transaction.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);

                                i++;
                            }
                            // The commit follows the last row, so either every row is updated or,
                            // on an exception, the rollback undoes the business changes.
                            dbBusiness.CommitTransaction();

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return rl;
        }

        /// <summary>
        /// 根据 Code 批量对应更新值
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This log line dereferences codes and updateValues through string.Join, so neither
            // may be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int rl = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // codes and updateValues are not compared in length here. If
                            // updateValues is shorter, updateValues[i] throws
                            // IndexOutOfRangeException and the transaction is rolled back, and any
                            // extra values are ignored.
                            dbBusiness.BeginTransaction();

                            // i indexes updateValues alongside the foreach loop over codes.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The condition pair FieldCode = code goes to the manager's
                                // condition-based SetProperty instead of an Id. For that reason no
                                // GetUpdateLog text is produced, and the audit entry records only
                                // the code, the field and the new value.
                                rl += tRentBackRecordDetailManager.SetProperty(new KeyValuePair<string, object>(tRentBackRecordDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One entry is written per code, through the user-center
                                // connection, which is outside the business transaction.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);

                                i++;
                            }

                            // The commit runs once, after all codes have been processed.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return rl;
        }

        #endregion

        #region 取多个列值数组(GetProperties方法)

        /// <summary>
        /// 取多个属性值数组01
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line shows the condition as "fieldName in (values)"; a null values array
            // throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // Declared without an initial value. Every path that leaves the try without assigning
            // it rethrows, so the compiler accepts the return below.
            string[] targetValues;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // For each row whose fieldName column holds one of values, the value
                            // of targetField is returned.
                            targetValues = tRentBackRecordDetailManager.GetProperties(fieldName, values, targetField);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return targetValues;
        }

        /// <summary>
        /// 取多个属性值数组02
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered as text for this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] targetValues;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            #region 业务逻辑

                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // All pairs in whereParameters form the condition, and the targetField
                            // values of the matching rows come back as an array.
                            targetValues = tRentBackRecordDetailManager.GetProperties(whereParameters, targetField);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return targetValues;
        }

        #endregion

        #region Add、Update(tRentBackRecordDetailEntity entity)

        /// <summary>
        /// 添加(加入)
        /// </summary>
        /// <param name="userInfo">当前的用户信息类</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态描述</param>
        /// <returns>新增记录的主键</returns>
        public string Add(BaseUserInfo userInfo, tRentBackRecordDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // On success this holds the key returned by AddEntity.
            string result = string.Empty;
            // statusCode is cleared up front. statusMessage, being an out parameter, gets a value
            // only on success, which is enough because every failure path throws.
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // AddEntity's return value is the key of the new record, and it is
                            // what this method both returns and logs.
                            result = tRentBackRecordDetailManager.AddEntity(entity);

                            // OKAdd is reported whenever AddEntity returns without throwing. The
                            // returned key is not inspected.
                            statusCode = StatusCode.OKAdd.ToString();
                            // GetStateMessage turns the status code text into its description for
                            // statusMessage.
                            statusMessage = tRentBackRecordDetailManager.GetStateMessage(statusCode);

                            #region 写日志

                            // The audit entry is written after the insert so that it can include
                            // the new Id. If the insert throws, no entry is written, only the
                            // exception record.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return result;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">当前的用户信息类</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态描述</param>
        /// <returns>更新影响条数</returns>
        public int Update(BaseUserInfo userInfo, tRentBackRecordDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // Holds the change description that is produced before the update and then logged.
            string entryDetail = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);

                            // The description is built before UpdateEntity runs. Anything it reads
                            // from the database is therefore the row as it stood before this
                            // update.
                            entryDetail = tRentBackRecordDetailManager.GetUpdateLog(entity);
                            // result is the count returned by UpdateEntity.
                            result = tRentBackRecordDetailManager.UpdateEntity(entity);

                            // OKUpdate is set whatever count result holds. For example, 0 affected
                            // rows still yields OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRentBackRecordDetailManager.GetStateMessage(statusCode);

                            #region 写日志

                            // The audit text joins the entity's Id with the description built
                            // before the update, and it is written only after UpdateEntity
                            // returns.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + entryDetail);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return result;
        }

        #endregion

        #region SetDeleted(BaseUserInfo userInfo, ...)

        /// <summary>
        /// 根据 Id 删除
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The Id is included in the local log line before any work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // The audit entry is written before the deletion, so it appears even if the
                    // deletion fails.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // This passes the single Id, with false as the second argument, to the
                            // manager's SetDeleted and returns its count.
                            result = tRentBackRecordDetailManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return result;
        }


        /// <summary>
        /// 根据条件删除（逻辑删除）
        /// </summary>
        ///<param name="userInfo">用户信息</param> 
        ///<param name="parameter">字段信息</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in GetProperty02, a null parameter.Value throws NullReferenceException here,
            // before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // The audit entry, which carries the condition text, is written before the
                    // deletion runs.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The single pair is wrapped in a one-element array so the manager's
                            // array overload can be called. Unlike SetDeleted03, no second
                            // argument is passed.
                            result = tRentBackRecordDetailManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return result;
        }

        /// <summary>
        /// 根据条件删除（逻辑删除）
        /// </summary>
        ///<param name="userInfo">用户信息</param> 
        ///<param name="parameters">字段信息</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for this log line and again for the audit entry
            // below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // This audit entry precedes the deletion, as in the other SetDeleted
                    // overloads.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The whole condition list goes to the manager in one call, with false
                            // as the second argument.
                            result = tRentBackRecordDetailManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return result;
        }

        /// <summary>
        /// 按项目编号删除
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // Builds a one-element condition, FieldCode = code, and passes it to
                            // the manager's array overload.
                            result = tRentBackRecordDetailManager.SetDeleted(new KeyValuePair<string, object>[] { 
                                new KeyValuePair<string, object>( tRentBackRecordDetailEntity.FieldCode, code ) });
                            // The audit entry follows the deletion, so a failed deletion leaves
                            // only the exception record.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return result;
        }

        #endregion

        #region Batch...(基于实体)

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">当前的用户信息类</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态描述</param>
        /// <returns>最后新增记录的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tRentBackRecordDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // string.Empty is what comes back when entities is empty. In that case the loop never
            // runs, yet the status is still OKAdd and the empty transaction is committed.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            // All inserts share one transaction, so if any AddEntity throws, the
                            // catch rolls back every insert made so far.
                            dbBusiness.BeginTransaction();
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            foreach (tRentBackRecordDetailEntity entity in entities)
                            {
                                // result is overwritten on each iteration, so only the key of the
                                // last inserted entity is returned. Example: three entities return
                                // the key of the third.
                                result = tRentBackRecordDetailManager.AddEntity(entity);

                                #region 写日志

                                // These entries are written through the user-center connection. An
                                // entry for an entity that was inserted before a later failure
                                // stays even though its insert is rolled back.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");

                                #endregion
                            }

                            // The status is set only after every insert has returned.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tRentBackRecordDetailManager.GetStateMessage(statusCode);
                            // The commit comes after the status fields are filled. An exception
                            // from the commit itself still reaches the catch and its rollback.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return result;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">当前的用户信息类</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态描述</param>
        /// <returns>最后一次更新影响条数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tRentBackRecordDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // result accumulates the affected rows across all entities. For example, three
            // entities that each update one row return 3.
            int result = 0;
            statusCode = string.Empty;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            // A single transaction covers every UpdateEntity call in the loop.
                            dbBusiness.BeginTransaction();
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);

                            foreach (tRentBackRecordDetailEntity entity in entities)
                            {
                                // Each entity's description is built before that entity is
                                // updated.
                                string entryDetail = tRentBackRecordDetailManager.GetUpdateLog(entity);
                                result += tRentBackRecordDetailManager.UpdateEntity(entity);

                                #region 写日志

                                // These entries go through the user-center connection, outside the
                                // business transaction.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + entryDetail);

                                #endregion
                            }
                            // OKUpdate is set once after the loop, regardless of the accumulated
                            // count.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRentBackRecordDetailManager.GetStateMessage(statusCode);
                            // The commit runs only if every entity was updated without an
                            // exception.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return result;
        }

        /// <summary>
        /// 根据记录编号批量删除
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join requires ids to be non-null, so a null array throws here before anything
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // The audit entry listing every Id is written before the transaction begins,
                    // so it stays even if the deletion is rolled back.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The transaction begins after the manager is built and wraps a single
                            // call.
                            dbBusiness.BeginTransaction();
                            // The whole Id array goes to the manager in one SetDeleted call, with
                            // false as the second argument.
                            result = tRentBackRecordDetailManager.SetDeleted(ids, false);
                            // The commit follows immediately, since this is the only business step
                            // in the transaction.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            return result;
        }

        /// <summary>
        /// 根据项目编号批量删除
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
            // Declared outside the blocks and assigned inside the inner try.
            string[] ids = null;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            tRentBackRecordDetailManager tRentBackRecordDetailManager = new tRentBackRecordDetailManager(dbBusiness, userInfo);
                            // The codes are resolved to Ids before the transaction begins, so the
                            // lookup is not among the steps the transaction covers.
                            ids = tRentBackRecordDetailManager.GetProperties(tRentBackRecordDetailEntity.FieldCode, codes, tRentBackRecordDetailEntity.FieldId);
                            dbBusiness.BeginTransaction();
                            // The resolved Ids are marked in one manager call, with false as the
                            // second argument.
                            result = tRentBackRecordDetailManager.SetDeleted(ids, false);
                            dbBusiness.CommitTransaction();

                            // The audit entry lists the resolved Ids rather than the codes, and it
                            // is written only after the commit has succeeded.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
						catch (Exception ex)
                        {
                            // On failure the business transaction is rolled back, and then the
                            // exception is logged and rethrown.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }

            #region 写出日志

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion

            // This is the count returned by the manager's SetDeleted for the resolved Ids.
            return result;
        }

        #endregion
    }
}
