/*
 * Exposes read, update and soft-delete operations on the tFaPiaoUseRecord table as a WCF service,
 * handing the data work to tFaPiaoUseRecordManager, or to DbLogic for paging, over a
 * business-database helper. Every method creates two IDbHelper instances in nested using blocks.
 * The outer one, on the user-center database, receives operation entries through BaseLogManager
 * and error entries through BaseExceptionManager. The inner one, on the business database, carries
 * the reads and writes. Methods that change several rows or tables begin a transaction on the
 * business helper only, so log rows written through the user-center helper are not undone by a
 * rollback. Every catch block rethrows, and the finally blocks close the business helper before
 * the user-center helper.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tFaPiaoUseRecordService
    /// 电子发票办理记录表( )
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tFaPiaoUseRecordService : MarshalByRefObject, ItFaPiaoUseRecordService, ItFaPiaoUseRecordServiceAuto
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "tFaPiaoUseRecord";

        /// <summary>
        /// Copied from BaseSystemInfo when the service instance is constructed, so an instance does
        /// not see a later change to BaseSystemInfo.UserCenterDbConnection. Each method opens its
        /// outer helper with this string. That connection carries the BaseLogManager and
        /// BaseExceptionManager entries, never the record rows themselves.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection; //  用户中心数据库连接 
        /// <summary>
        /// Connection string for the database that holds the record rows; like the field above, it
        /// is fixed per instance at construction. Only helpers created for
        /// BaseSystemInfo.BusinessDbType are opened with it, so that type and this string have to
        /// describe the same database.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region GetDataTable
        /// <summary>
        /// 取DataTable
        /// </summary>
        /// <param name="fieldName">字段</param>
        /// <param name="values">字段值</param>
        /// <returns>对象集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes back at the end of the method.
            // Because every catch below rethrows, EndDebug is reached only when the call completes
            // normally; a failed call never gets its EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join expands the values into the logged condition. For example, fieldName
            // "Code" with values {"A1","B2"} logs "Code in (A1,B2)". A null values array makes
            // string.Join throw here, before either database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // On success this is replaced by the manager's table. Both catch blocks rethrow, so
            // this empty placeholder is never handed back to a caller after a failure.
            DataTable result = new DataTable(tFaPiaoUseRecordEntity.TableName); // 定义，以便出错时返回
            // The user-center helper is created first and disposed last. It is therefore still
            // open when the inner business block fails and its catch needs to log through it.
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The access entry is written before the business query runs, so the read is
                    // recorded even if the query later fails. It uses the same user-center
                    // connection as the error logging.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is created inside the outer try, so a failure to create
                    // or open it still ends in the outer catch. That catch logs the failure
                    // through the already-open user-center helper.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetDataTable(fieldName, values, tFaPiaoUseRecordEntity.FieldSortCode);
                            // The name is set again after the manager returns. On success the
                            // caller therefore gets a table named after the entity, whatever name
                            // the manager gave it; the manager was asked to sort by FieldSortCode,
                            // which is fixed for this overload.
                            result.TableName = tFaPiaoUseRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs through the user-center helper of the enclosing block. After
                            // the rethrow, the same exception reaches the outer catch, which
                            // passes it to BaseExceptionManager once more.
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                            throw ex;
                        }
                        finally
                        {
                            // Runs on both the success and failure paths, releasing the business
                            // connection before the outer finally closes the user-center
                            // connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center database, from writing the
                    // access entry, and from the inner block's rethrow.
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            // Paired with the StartDebug marker taken at entry; only calls that get past both
            // finally blocks without an exception reach this line.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 得到数据表
        /// </summary>
        /// <param name="selectField">字段集</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are logged as the caller passed them, before the sort
            // default below is applied. A call without a sort therefore shows an empty sort in
            // this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to FieldSortCode. Any other text is passed on as is,
            // including a string of spaces, because IsNullOrEmpty does not treat whitespace as
            // empty.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFaPiaoUseRecordEntity.FieldSortCode;
            }
            // Placeholder only; the manager's table replaces it on success, and every failure path
            // leaves through a rethrow.
            DataTable result = new DataTable(tFaPiaoUseRecordEntity.TableName); // 定义，以便出错时返回
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The label "获取数据表02" separates this overload from the other GetDataTable
                    // overloads in the operation log, since all of them share serviceName.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The manager receives selectField, whereSql and the possibly defaulted
                        // sort in that order. A null selectField or whereSql is passed through
                        // unchanged, so how they are read is decided by the manager.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            // The name is reset after the call, as in the other GetDataTable
                            // overloads, so a successful result always carries the entity's table
                            // name.
                            result.TableName = tFaPiaoUseRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 得到数据表
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">字段集</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the key/value list into text for this log line
            // only; the list itself is passed to the manager untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // The same default as the whereSql overload applies: null or empty sort becomes
            // FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFaPiaoUseRecordEntity.FieldSortCode;
            }
            DataTable result = new DataTable(tFaPiaoUseRecordEntity.TableName); // 定义，以便出错时返回
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The access entry is written before the business connection exists, so the
                    // call is logged even when opening the business database fails.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Inside this block the manager is called with selectField before
                        // parameters, which is the reverse of this method's own parameter order.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetDataTable(selectField, parameters, sort);
                            // The table name is forced to the entity's name after the manager
                            // call, matching the other read methods.
                            result.TableName = tFaPiaoUseRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">选择的字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Of the paging values, only pageIndex is logged here; pageSize and group do not
            // appear in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Placeholder; replaced by the DbLogic result on success.
            DataTable result = new DataTable(tFaPiaoUseRecordEntity.TableName); // 定义，以便出错时返回
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The access entry is written first. Unlike the GetDataTable overloads, sort
                    // gets no default in this method and is passed on exactly as received.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Paging bypasses the manager. DbLogic.GetDataTableByPage receives the
                        // table name and FieldId as the key column, plus the caller's sort, page,
                        // filter and group values, and it assigns recordCount. That out parameter
                        // is set only by this call; the compiler accepts this because every other
                        // path ends in a throw.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 调用业务方法
                            result = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tFaPiaoUseRecordEntity.TableName, tFaPiaoUseRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table name is reset as in the other read methods, so the page
                            // arrives with the entity's name.
                            result.TableName = tFaPiaoUseRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 实体操作
        /// <summary>
        /// 按照编号取实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>对象实例</returns>
        public tFaPiaoUseRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is written into the text log before any lookup, so a call for an id that does
            // not exist still shows up here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Starts as null and takes whatever manager.GetEntity returns. No check for a missing
            // row is made in this method, so callers see the manager's own result for an unknown
            // id.
            tFaPiaoUseRecordEntity result = null;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The access entry precedes the business lookup, so every attempt is recorded,
                    // including ones that fail later.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // A single read, so no transaction is opened. The manager works over the
                        // business helper opened just below.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="code">code</param>
        /// <returns>对象实例</returns>
        public tFaPiaoUseRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is written into the text log before the lookup runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // Stays null only until the manager call assigns it. Any result, including a missing
            // row, comes from manager.GetEntityByCode unchanged.
            tFaPiaoUseRecordEntity result = null;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // Recorded before the business query, like the other read methods.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // A read only, so no transaction is opened. Failures here are logged, then
                        // rethrown to the outer catch.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 取Id
        /// </summary>
        /// <param name="code">code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value. Definite assignment still holds because the only path to
            // the return runs the GetProperty call, and every other path ends in a throw.
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The access entry is written before the lookup, using the same user-center
                    // connection that error logging uses.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The manager's single-pair GetProperty reads the FieldId column of the
                        // row whose FieldCode equals code. For code "X01", the result is the Id
                        // text of that row, in whatever form the manager returns for no match.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetProperty(new KeyValuePair<string, object>(tFaPiaoUseRecordEntity.FieldCode, code), tFaPiaoUseRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="code">code</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Assigned only by the manager call below; the other paths throw, which satisfies
            // definite assignment.
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // Written before the business lookup.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Reads FieldName from the row selected by FieldCode = code. The pattern
                        // is the same as GetIdByCode, with only the target column changed.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetProperty(new KeyValuePair<string, object>(tFaPiaoUseRecordEntity.FieldCode, code), tFaPiaoUseRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The Id is logged before the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            // Assigned only by the manager call below.
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Selects by FieldId and reads FieldName. This is the GetProperty(id,
                        // targetField) lookup with the target fixed to the name column.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetProperty(new KeyValuePair<string, object>(tFaPiaoUseRecordEntity.FieldId, Id), tFaPiaoUseRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetProperty
        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the requested column are logged, so the text log shows which column
            // was read for which row.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Assigned only by the manager call; every failure path throws.
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // Written before the business connection is opened.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The id is wrapped into a FieldId key/value pair, while targetField is
                        // passed on as the caller gave it. Any column name the manager accepts can
                        // therefore be read this way.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetProperty(new KeyValuePair<string, object>(tFaPiaoUseRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取属性 
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before either database is touched. A pair whose
            // Value is null therefore throws a NullReferenceException here, and that exception is
            // not passed to BaseExceptionManager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            // Assigned only by the manager call below.
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The access entry is written before the business lookup.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The caller's pair is passed to the manager as the whole filter, so the
                        // key must name a column of the record table.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The filter list is rendered with ConvertUtil.ParametersToString for the text log
            // only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            // Assigned only by the manager call below.
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The access entry is recorded before the business query.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The list overload lets the manager filter on several columns at once.
                        // The single value it returns is passed back unchanged.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the new values are logged before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Stays 0 only on paths that throw; on success it holds the manager's affected-row
            // count.
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // Unlike the read methods, no access entry is written up front. The only
                    // BaseLogManager entry comes after the update succeeds and carries the change
                    // description.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // The update description is requested while the row still holds its
                            // old values, before SetProperty changes them. Swapping these two
                            // lines would build it against the already-changed row.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // A single manager call, so no transaction is opened. The count it
                            // returns becomes the method's result.
                            result = manager.SetProperty(id, parameters);
                            // Written only after SetProperty returns, so a failed update leaves
                            // just an exception entry in the user-center log.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the filter pair and the new values are rendered to text for the log before any
            // lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // whereParameter is first resolved to a single Id through the
                            // single-pair GetProperty. The update then targets that Id only, so
                            // when several rows match, only the one whose Id GetProperty returns
                            // is changed.
                            string Id = manager.GetProperty(whereParameter, tFaPiaoUseRecordEntity.FieldId);
                            // The description is built for the resolved Id before the write, while
                            // the row still holds its previous values.
                            string updateLog = manager.GetUpdateLog(Id, parameters);
                            // Updates by the resolved Id. Its count becomes the result.
                            result = manager.SetProperty(Id, parameters);
                            // The log entry names the resolved Id, not the original filter pair.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + Id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The filter list and the new values are logged as text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // GetProperties returns the FieldId of every row matching the filter.
                            // Each of those Ids is then updated separately, rather than in one
                            // filtered statement.
                            string[] Ids = manager.GetProperties(whereParameters, tFaPiaoUseRecordEntity.FieldId);
                            // result adds up the per-Id counts; three matching rows updated once
                            // each give 3, and no match gives 0. No transaction is opened here, so
                            // rows updated before a failing Id keep their new values.
                            foreach (string id in Ids)
                            {
                                // The description for each Id is taken before that Id is changed.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                // There is one log entry per Id, so a filter that matches many
                                // rows produces as many entries.
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="name">字段名称</param>
        /// <param name="values">查询条件</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join renders the match values; for name "Code" with values {"A","B"}, the log
            // shows "Code:A,B".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 开始事务
                            dbHelper.BeginTransaction();

                            // 表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // The rows whose column name matches any of values are resolved to Ids
                            // inside the transaction, which was begun just above on the same
                            // business helper.
                            string[] Ids = manager.GetProperties(name, values, tFaPiaoUseRecordEntity.FieldId);
                            // Each Id is updated in turn, and result sums the counts. A failure on
                            // any Id rolls back all earlier updates in this call.
                            foreach (string id in Ids)
                            {
                                // This uses the single-pair overload of GetUpdateLog, matching the
                                // single pair that SetProperty applies next.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // BaseLogManager writes through the user-center helper, which is
                                // outside the business transaction. These entries therefore remain
                                // even if the rollback below undoes the updates.
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // 提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 回滚事务
                            dbHelper.RollbackTransaction();
                            // The exception is logged after the rollback, so the entry is written
                            // once the business changes have already been discarded.
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="name">字段名称</param>
        /// <param name="values">查询条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the match condition and the new values are logged before any work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 开始事务
                            dbHelper.BeginTransaction();

                            // 表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // Filled by one of the two branches below. The loop that follows reads
                            // it in either case.
                            string[] ids = null;
                            // The comparison ignores case, so "id", "Id" and "ID" all take the
                            // direct branch. Any other column name is resolved to Ids through the
                            // manager.
                            if (name.ToLower() != "id")
                            {
                                // The Ids of rows whose column name equals any of values are
                                // looked up inside the open transaction.
                                ids = manager.GetProperties(name, values, tFaPiaoUseRecordEntity.FieldId);
                            }
                            else
                            {
                                // The values are used as Ids directly. For example, {5, "7", null}
                                // becomes {"5", "7", null}. No check is made that these rows exist
                                // before they are updated.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // 每个Id单独写日志
                            foreach (string id in ids)
                            {
                                // The description for each Id is built before its update.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // result sums per-Id counts. Since all of them run inside one
                                // transaction, a failure rolls back all of them.
                                result += manager.SetProperty(id, parameters);
                                // There is one entry per Id, written outside the business
                                // transaction, so it survives a rollback.
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // 提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 回滚事务
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量同一列批量不同属性
        /// </summary>
        /// <param name="ids">源键值</param>
        /// <param name="updateField">更新的列</param>
        /// <param name="updateValues">对应的值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are logged in full, so the pairing between ids and values can be read
            // back from the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // This start entry is written before the lengths are compared, so even calls
                    // that are rejected below appear in the operation log.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // The arrays pair up by position, so their lengths must match. For
                            // example, 3 ids with 2 values are rejected here, before any
                            // transaction starts or any row changes.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch is reported as a plain Exception. It is logged here
                                // and then thrown into the catch below.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                                throw ex;
                            }

                            // The transaction starts only after the length check has passed, and
                            // it covers every per-id update.
                            dbHelper.BeginTransaction();
                            // i walks both arrays together. With ids {"1","2"} and updateValues
                            // {"a","b"}, row 1 gets "a" and row 2 gets "b".
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The description is built for the i-th id and value before that
                                // row is changed.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each id gets its own single-pair update, and result adds up the
                                // counts.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // There is one log entry per id, written outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // The index must advance once per id to keep ids and updateValues
                                // aligned.
                                i++;
                            }
                            // Committing only after the loop means either every pair is applied
                            // or, on an exception, none are.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 通过Code批量更新不同属性
        /// </summary>
        /// <param name="codes">源键值</param>
        /// <param name="updateField">更新的列</param>
        /// <param name="updateValues">对应的值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are logged so the code-to-value pairing can be traced afterwards.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // No start entry is written here, unlike SetBatchProperties; the only entries
                    // are the per-code ones inside the loop.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);
                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // Begins the transaction that covers all per-code updates.
                            dbHelper.BeginTransaction();
                            // i pairs codes[i] with updateValues[i]. There is no length comparison
                            // in this method, so updateValues is indexed once for each code.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The pair-to-pair SetProperty selects rows by FieldCode directly
                                // instead of resolving an Id first. For that reason no update
                                // description is built, and the returned count is added to result.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tFaPiaoUseRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The entry text is assembled from the code, the field name and
                                // the new value, since no update log was built.
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Advancing i keeps the code and its value in step.
                                i++;
                            }
                            // The commit is reached only after every code has been processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every per-code update in this call, but the log
                            // entries already written stay in the user-center database.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetProperties
        /// <summary>
        /// 取列表字段数组
        /// </summary>
        /// <param name="fieldName">字段</param>
        /// <param name="values">字段值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>列表字段数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition and the requested column are logged before the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // Assigned only by the manager call. The other paths throw, so definite assignment
            // holds.
            string[] result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The access entry is written before the business query.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The manager returns the targetField value of each row whose fieldName is
                        // in values, as a string array.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取列表字段数组
        /// </summary>
        /// <param name="whereParameters">查询参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>列表字段数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the filter for the log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            // Assigned only by the manager call below.
            string[] result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // This is recorded before the business connection is opened.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The list filter lets several columns be matched at once. The array comes
                        // back exactly as the manager builds it.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);

                            // 调用业务方法
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 更新
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entity">tFaPiaoUseRecordEntity</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, tFaPiaoUseRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged; the entity's contents do not appear in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Empty until AddEntity returns the new row's Id.
            string result = string.Empty;
            // Cleared first. On success, it is set to StatusCode.OK below.
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // AddEntity inserts the row and returns its Id as text. No transaction
                            // is opened for this single insert.
                            result = manager.AddEntity(entity);
                            // The only status this method sets is OK; failures leave through the
                            // rethrow rather than through a status code.
                            statusCode = StatusCode.OK.ToString();
                            // statusMessage is assigned only here. The compiler accepts this
                            // because every other path throws before the method returns.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entry records the new Id and is written only after the insert
                            // has succeeded.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        ///  更新
        /// </summary>
        /// <param name="entity">tFaPiaoUseRecordEntity</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, tFaPiaoUseRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged; the entity's Id appears later, in the operation log
            // entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // Declared outside the using blocks, but it is filled only inside the business block.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // The change description is built while the stored row still holds its
                            // old values, so it must precede UpdateEntity.
                            updateLog = manager.GetUpdateLog(entity);
                            // The affected-row count from UpdateEntity becomes the method's
                            // result.
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OK.ToString();
                            // statusMessage is set only on this path; failures throw before
                            // reaching it.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entity's Id and the description taken before the write are
                            // combined into one log entry.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is logged before anything else happens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The soft-delete request is recorded before the business call runs, so it
                    // appears in the operation log even if that call later fails.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // The manager's SetDeleted takes the id and false. The count it
                            // returns is the method's result.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws if Value is null. That happens before either
            // database opens, so the exception is not logged through BaseExceptionManager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The filter is written into the operation log before the business call, using
                    // the same Value.ToString() text.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array for the manager's
                            // array overload. Unlike the id and list overloads here, that call
                            // passes no false argument.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter list is rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The rendered parameters are also stored in the operation entry, which is
                    // written before the business call.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // The whole list goes to the manager as one filter, together with
                            // false.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="code">code编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // No up-front access entry is written here. The operation entry is written
                    // only after the soft delete succeeds.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // The code is wrapped as a FieldCode pair in a one-element array, so
                            // rows are selected by code without resolving an Id first.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tFaPiaoUseRecordEntity.FieldCode, code) });
                            // Written only after SetDeleted returns, recording the code rather
                            // than an Id.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量更新数据
        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="entities">数据库实体数组</param>
        /// <returns>最后新增的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tFaPiaoUseRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged; the number of entities does not appear.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // After the loop this holds the Id of the last inserted entity. For an empty array it
            // stays string.Empty.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 开始事务
                            dbHelper.BeginTransaction();

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // Every insert runs inside the one transaction opened above, in array
                            // order. result is overwritten each time, so for three entities
                            // receiving Ids 10, 11 and 12 the method returns "12".
                            foreach (tFaPiaoUseRecordEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // There is one entry per inserted entity. These are written
                                // outside the business transaction, so they remain if a later
                                // insert fails and the inserts are rolled back.
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status values are set before the commit. If the commit throws,
                            // the exception still propagates to the caller.
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // 提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback discards every insert made in this call, not only the
                            // one that failed.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="entities">数据库实体数组</param>
        /// <returns>更新的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tFaPiaoUseRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // This accumulates the per-entity counts from UpdateEntity.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 开始事务
                            dbHelper.BeginTransaction();

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // Every update runs inside the one transaction, and result sums the
                            // counts; two entities that each change one row give 2. An empty array
                            // gives 0 and still returns OK.
                            foreach (tFaPiaoUseRecordEntity entity in entities)
                            {
                                // The description is taken for each entity before its own update
                                // is applied.
                                string updateLog = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                // There is one entry per entity, with its Id and description,
                                // written outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // 提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除标记-直接传入编号ID式
        /// </summary>
        /// <param name="ids">编号ID数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        { 
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join puts all ids in the log line. A null array throws here, before either
            // database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    // The ids are recorded in the operation log before the soft delete runs, so
                    // the entry is present even if the transaction is later rolled back.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // The transaction wraps a single manager call that takes the whole id
                            // array at once.
                            dbHelper.BeginTransaction();
                            // The whole array is passed with false, and the manager's count
                            // becomes the result.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除标记-直接传入Code
        /// </summary>
        /// <param name="codes">编码数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        { 
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The codes are logged as given; they are resolved to Ids below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
            // Declared outside the using blocks, but it is assigned only in the business block.
            string[] ids = null;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 创建表业务对象实例
                            tFaPiaoUseRecordManager manager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // The codes are resolved to Ids before the transaction begins, so this
                            // lookup is not part of it.
                            ids = manager.GetProperties(tFaPiaoUseRecordEntity.FieldCode, codes, tFaPiaoUseRecordEntity.FieldId);
                            // The transaction covers only the soft delete itself.
                            dbHelper.BeginTransaction();
                            // The resolved Ids are passed with false, the same as in
                            // BatchSetDelete.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Written after the commit, and it lists the resolved Ids rather than
                            // the original codes.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the soft delete if it or the commit fails.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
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
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex); // 错误日志处理
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        /// <summary>
        /// 申请开票来更新多张表
        /// </summary>
        /// <param name="tFaPiaoUseRecordEntity">开票记录实体</param>
        /// <param name="tFaPiaoStockEntity">发票库存实体</param>
        /// <returns>Id</returns>
        public string ApplyFaPiaoAdd(BaseUserInfo userInfo, tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity,tFaPiaoStockEntity tFaPiaoStockEntity, out string statusCode, out string statusMessage)
        {
            // Unlike the other operations here, this method and the two after it write no debug,
            // text or BaseLogManager entries, and their catch blocks rethrow without calling
            // BaseExceptionManager.
            string result = string.Empty;
            // Cleared before work begins; it is set to OK only once both writes have succeeded.
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Both writes use this one business helper, so they share the transaction
                        // begun inside this block.
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);
                            // 开启事务处理
                            dbHelper.BeginTransaction();
                            // 电子发票办理记录表
                            tFaPiaoUseRecordManager tFaPiaoUseRecordManager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // Add inserts the record row and returns its Id, which becomes the
                            // method's result.
                            result = tFaPiaoUseRecordManager.Add(tFaPiaoUseRecordEntity);

                            // The stock manager is built on the same dbHelper, so its update joins
                            // the open transaction. A failure here rolls back the record inserted
                            // just before.
                            tFaPiaoStockManager tFaPiaoStockManager = new tFaPiaoStockManager(dbHelper, userInfo);
                            // The stock entity is written as the caller supplied it; no value from
                            // the new record is copied into it.
                            tFaPiaoStockManager.UpdateEntity(tFaPiaoStockEntity);
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = tFaPiaoUseRecordManager.GetStateMessage(statusCode);
                            // The commit follows both writes. Either the record and the stock
                            // change persist together, or neither does.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback removes the inserted record together with any stock
                            // change.
                            dbHelper.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            // On success this returns the Id from Add. Every failure path throws instead of
            // returning.
            return result;
        }

        /// <summary>
        /// 审核开票来更新多张表
        /// </summary>
        /// <param name="tFaPiaoUseRecordEntity">开票记录实体</param>
        /// <param name="tFaPiaoStockEntity">发票库存实体</param>
        /// <param name="cardEntityLst">一卡通基本信息实体</param>
        /// <param name="tFaPiaoUseRecordDetailEntityLst">电子发票办理记录详情表实体</param>
        /// <returns>Id</returns>
        public string ApplyFaPiaoUpdate(BaseUserInfo userInfo, tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity,tFaPiaoStockEntity tFaPiaoStockEntity,List<cardEntity> cardEntityLst, List<tFaPiaoUseRecordDetailEntity> tFaPiaoUseRecordDetailEntityLst, out string statusCode, out string statusMessage)
        {
            // Set to the new record's Id by Add inside the transaction.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);
                            // Stays null unless ApplyStatus is 2. In that case, and only then, it
                            // is loaded and written back below.
                            tpaidformainEntity tpaidformainEntity = null;
                            // When ApplyStatus is 2, the settlement row is fetched through
                            // DBServiceHelper.tpaidformainService rather than through dbHelper.
                            // That read therefore runs before the transaction begins and is not
                            // part of it.
                            if (tFaPiaoUseRecordEntity.ApplyStatus == 2)
                            {
                                // KPType is converted to text and used as the settlement row's Id.
                                tpaidformainEntity = DBServiceHelper.tpaidformainService.GetEntity(userInfo, tFaPiaoUseRecordEntity.KPType.ToString());
                                // Receipt is set to 1 in memory only. It reaches the database
                                // through UpdateEntity inside the transaction below.
                                tpaidformainEntity.Receipt = 1;
                            }
                            // 开启事务处理
                            dbHelper.BeginTransaction();
                            // 电子发票办理记录表
                            tFaPiaoUseRecordManager tFaPiaoUseRecordManager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // This insert must come before the detail loop, because every detail
                            // row takes its ParentID from the Id returned here.
                            result = tFaPiaoUseRecordManager.Add(tFaPiaoUseRecordEntity);
                            // The same condition as above, so the settlement update runs exactly
                            // when the entity was loaded. This keeps the entity non-null at the
                            // UpdateEntity call.
                            if (tFaPiaoUseRecordEntity.ApplyStatus == 2)
                            {
                                tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
                                // Written inside the transaction, so a later failure undoes the
                                // Receipt change.
                                tpaidformainManager.UpdateEntity(tpaidformainEntity);
                            }

                            tFaPiaoStockManager tFaPiaoStockManager = new tFaPiaoStockManager(dbHelper, userInfo);
                            // The stock row is updated as the caller supplied it, within the same
                            // transaction.
                            tFaPiaoStockManager.UpdateEntity(tFaPiaoStockEntity);

                            // 一卡通基本信息
                            cardManager cardManager = new cardManager(dbHelper, userInfo);
                            // Each card entity is updated in list order, and an empty list updates
                            // none. A null list throws at Count inside the try, which rolls back
                            // everything written so far.
                            for (int i = 0; i < cardEntityLst.Count; i++)cardManager.UpdateEntity(cardEntityLst[i]);
                  
                            // 电子发票办理记录详情表
                            tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(dbHelper, userInfo);
                            // Each detail is linked to the new record and inserted, in list order,
                            // inside the transaction.
                            for (int i = 0; i < tFaPiaoUseRecordDetailEntityLst.Count; i++)
                            {
                                // The Id returned by Add is converted to int for ParentID; for
                                // example, a result of "125" sets ParentID to 125. The conversion
                                // is repeated for every detail.
                                tFaPiaoUseRecordDetailEntityLst[i].ParentID = DotNet.Utilities.ConvertUtil.ToInt32(result);
                                // The detail insert shares the transaction, so a failure here also
                                // removes the parent record.
                                tFaPiaoUseRecordDetailManager.Add(tFaPiaoUseRecordDetailEntityLst[i]);
                            }
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = tFaPiaoUseRecordManager.GetStateMessage(statusCode);
                            // The commit follows all five kinds of write: record, settlement,
                            // stock, cards and details.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every write in this call, including the record
                            // insert.
                            dbHelper.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 撤销申请开票来更新多张表
        /// </summary>
        /// <param name="tFaPiaoUseRecordEntity">开票记录实体</param>
        /// <param name="tpaidformainEntity">结算单据实体</param>
        /// <param name="cardEntityLst">一卡通基本信息实体</param>
        /// <returns>空字符串</returns>
        public string ApplyFaPiaoDelete(BaseUserInfo userInfo,tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity, tpaidformainEntity tpaidformainEntity,List<cardEntity> cardEntityLst, out string statusCode, out string statusMessage)
        {
            // This is never reassigned, so a successful call returns string.Empty and signals
            // success only through statusCode.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 打开用户中心数据库
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开系统数据库
                            dbHelper.Open(BusinessDbConnection);

                            // 开启事务处理
                            dbHelper.BeginTransaction();
                            // 电子发票办理记录表
                            tFaPiaoUseRecordManager tFaPiaoUseRecordManager = new tFaPiaoUseRecordManager(dbHelper, userInfo);
                            // The record row is updated, not deleted, with whatever state the
                            // caller placed in the entity.
                            tFaPiaoUseRecordManager.UpdateEntity(tFaPiaoUseRecordEntity);

                            // 结算系统中开通板块
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
                            // Unlike ApplyFaPiaoUpdate, the settlement entity comes from the
                            // caller. It is written as given, with no lookup here.
                            tpaidformainManager.UpdateEntity(tpaidformainEntity);

                            // 一卡通基本信息
                            cardManager cardManager = new cardManager(dbHelper, userInfo);
                            // The card rows are updated in list order inside the same transaction;
                            // an empty list updates none.
                            for (int i = 0; i < cardEntityLst.Count; i++)cardManager.UpdateEntity(cardEntityLst[i]);
                            
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = tFaPiaoUseRecordManager.GetStateMessage(statusCode);
                            // The commit is reached only after the record, the settlement row and
                            // every card have been updated.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback restores the record, the settlement row and the cards
                            // together.
                            dbHelper.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            // On success this returns the empty string set at the top of the method.
            return result;
        }

    }
}
