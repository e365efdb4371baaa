/*
 * Serves TicketYuZhi records through a WCF service class: queries return DataTables, entities or
 * column values, and writes add, update or mark records deleted. Every operation follows the same
 * shape. It starts a debug timer and writes a text log line. It then opens a user-center helper
 * for audit and exception logging, opens a second helper on the business database inside it, and
 * does the real work there. Most work goes through a TicketYuZhiManager built for the call, though
 * the paged read calls DbLogic directly. Both helpers are closed in finally blocks, inner first,
 * and the SetProperty04/05 and batch writes wrap their business steps in a transaction on the
 * business helper.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
using DotNet.Business;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// TicketYuZhiService
    /// 预制票
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketYuZhiService: MarshalByRefObject, ITicketYuZhiService, ITicketYuZhiServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private String serviceName = "TicketYuZhi";
        /// <summary>
        /// 数据库连接(用户中心)
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 数据库连接(业务数据库)
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;


        #region 获取数据表
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="fieldName">取数据列名</param>
        /// <param name="values">条件值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, String fieldName, String[] values)
        {
            // The value returned by StartDebug is handed back to EndDebug after the using block.
            // Every catch below rethrows, so a call that fails never reaches EndDebug, and only
            // successful calls get an end timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // String.Join throws ArgumentNullException when values is null, so a null array fails
            // here before either database is opened. An empty array logs as "in ()" and the query
            // still runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in ("+String.Join(",",values)+")");
            // The placeholder table has a name but no columns. It is replaced by the manager's
            // table on success and is never returned on failure, because failures rethrow.
            DataTable dt = new DataTable(TicketYuZhiEntity.TableName);
            // The user-center helper is opened first and stays open around the whole business
            // step, because both the audit entry and every exception log are written through it.
            // Its database type is read from BaseSystemInfo on each call, while the connection
            // string comes from the instance field set when the service object was built.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For reads, the audit entry is written before the business database is
                    // touched, so the request is recorded even if the query then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the user-center block, so it is closed
                    // and disposed first. The outer helper is still open while the inner catch
                    // logs a failure.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // A new manager is built for each call on the freshly opened business
                            // helper and the caller's userInfo, so it works on that connection
                            // only.
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // This overload gives callers no choice of order: the manager always
                            // receives FieldSortCode as the sort. The matching of fieldName
                            // against values is done by the manager.
                            dt = thisBusinessLogic.GetDataTable(fieldName, values, TicketYuZhiEntity.FieldSortCode);
                            // The table name is reset after the call, so clients receive
                            // TicketYuZhiEntity.TableName whatever name the manager gave its
                            // table.
                            dt.TableName = TicketYuZhiEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A failure in the business step is logged here through the still-open
                            // user-center helper and rethrown. The outer catch receives it and
                            // logs the same exception a second time on its way out.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs on success and failure alike; the enclosing using then
                            // disposes the helper as well.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch receives three kinds of failure: opening the user-center
                    // database, writing the audit entry, and business failures rethrown from the
                    // inner catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Every path out of the try blocks either assigns dt or throws, so only a filled table
            // is ever returned.
            return dt;
        }

        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="selectField">取字段集，为空则全取</param>
        /// <param name="whereSql">追加条件，为空则全取</param>
        /// <param name="sort">排序，为空则用表默认</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, String selectField = null,String whereSql = null,String sort = null)
        {
            // Same two-database shape as the first overload. Here the caller may restrict the
            // columns, add a raw condition and choose the order, and all three are optional.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null selectField, whereSql or sort concatenate as empty text, so the log line works
            // with the optional parameters left out. The sort shown here is the caller's, logged
            // before the default below is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField +"，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to the entity's sort-code field, so the manager
            // never receives an empty order. For example, null becomes
            // TicketYuZhiEntity.FieldSortCode, while a caller's "Id desc" is passed on unchanged.
            if (String.IsNullOrEmpty(sort)) { sort = TicketYuZhiEntity.FieldSortCode; }
            DataTable dt = new DataTable(TicketYuZhiEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // MethodBase reports the same method name for all three GetDataTable
                    // overloads, so the labels ending 01, 02 and 03 are what tell them apart in
                    // the audit log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // selectField and whereSql are forwarded unchanged; the manager
                            // decides how they become part of the query.
                            dt = thisBusinessLogic.GetDataTable(selectField, whereSql,sort);
                            // The manager's table is renamed here too, so every GetDataTable
                            // overload hands back the same table name.
                            dt.TableName = TicketYuZhiEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged here and rethrown to the outer catch, which logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed before control returns to the
                            // outer block's finally.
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
                    // The user-center connection is closed last, after the business connection, on
                    // every path.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }


        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="parameters">参数列表 可设计为查询条件 键值对</param>
        /// <param name="selectField">取字段集，为空则全取</param>
        /// <param name="sort">排序，为空则用表默认</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo,List<KeyValuePair<String,object>> parameters, String selectField = null, String sort = null)
        {
            // Third read overload: the filter is a list of column/value pairs instead of raw text,
            // with the same optional column list and sort default as the second overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pairs only for the log text; the list
            // itself goes to the manager untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the second overload: an empty or null sort becomes FieldSortCode
            // before the query.
            if (String.IsNullOrEmpty(sort)) { sort = TicketYuZhiEntity.FieldSortCode; }
            DataTable dt = new DataTable(TicketYuZhiEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label ending 03 marks this overload in the audit log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The manager's argument order differs from this method's signature:
                            // selectField comes first, then the parameter list, then sort.
                            dt = thisBusinessLogic.GetDataTable(selectField, parameters,sort);
                            // Reset to the entity table name, matching the other overloads.
                            dt.TableName = TicketYuZhiEntity.TableName;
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取分页数据
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="recordCount">总行数(带回参数)</param>
        /// <param name="sort">排序，为空则用表默认</param>
        /// <param name="pageIndex">取第几页，小于等于0则为第一页</param>
        /// <param name="pageSize">页行数，小于等于0则用系统默认值</param>
        /// <param name="selectField">取字段集，为空则全取</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo,out int recordCount, string sort, int pageIndex, int pageSize,string selectField = null, string whereSql = null,string group = null)
        {
            // Unlike the GetDataTable overloads, sort is not defaulted here; a null or empty sort
            // reaches DbLogic as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line records selectField, whereSql, sort and pageIndex, but not pageSize or
            // group.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField +"，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(TicketYuZhiEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label for paging is written before the business connection opens,
                    // so paged requests are recorded even when the page query fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging bypasses TicketYuZhiManager and calls DbLogic with the table
                            // name and FieldId as the key column. recordCount is filled by DbLogic
                            // through the out parameter. This call is the only place it is
                            // assigned; C# accepts that because every other exit is a throw.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, TicketYuZhiEntity.TableName, TicketYuZhiEntity.FieldId, sort, pageIndex, pageSize, selectField,whereSql, group);
                            // DbLogic's table is renamed to the entity table name so paged results
                            // look like the other reads.
                            dt.TableName = TicketYuZhiEntity.TableName;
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // dt holds only the requested page; the total across all pages travels back separately
            // in recordCount.
            return dt;
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 获取实体01
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="id">关键字</param>
        /// <returns>实体</returns>
        public TicketYuZhiEntity GetEntity(BaseUserInfo userInfo, String id)
        {
            // Fetches one entity by its key through the manager, using the same audit-then-query
            // order as the table reads.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // entity stays null unless the manager returns one. Whatever GetEntity gives for an
            // unknown id, null included, is passed straight back to the caller.
            TicketYuZhiEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup, so even a failed or empty
                    // lookup is recorded.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The id string is passed as received; this layer does not check it
                            // for null or format.
                            entity = thisBusinessLogic.GetEntity(id);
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号获取实体
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public TicketYuZhiEntity GetEntityByCode(BaseUserInfo userInfo, String code)
        {
            // Same flow as GetEntity, but the record is found by its code column instead of the
            // key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            TicketYuZhiEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // If several rows share a code, the manager decides which one becomes
                            // the returned entity.
                            entity = thisBusinessLogic.GetEntityByCode(code);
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 按编号(code)获取Id的值
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Returns the Id for a code by asking the manager for one column of the row found by a
            // single condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // id has no initial value. The compiler accepts this because the only normal path to
            // the return goes through the assignment below, and every failure rethrows.
            string id;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The condition is FieldCode = code and the wanted column is FieldId,
                            // so the result is the Id text of the matching row as the manager
                            // returns it.
                            id = thisBusinessLogic.GetProperty(
                                new KeyValuePair<String, object>(TicketYuZhiEntity.FieldCode, code),TicketYuZhiEntity.FieldId
                            );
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }


        /// <summary>
        /// 按编号(code)获取Name的值
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Fixed-column form of GetProperty: finds a row by code and returns its name column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // Same lookup shape as GetIdByCode with FieldName as the target. For
                            // example, code "X1" yields the FieldName value of the row whose
                            // FieldCode is "X1".
                            name = thisBusinessLogic.GetProperty(
                                new KeyValuePair<String, object>(TicketYuZhiEntity.FieldCode, code), TicketYuZhiEntity.FieldName
                            );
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 按Id获取Name的值
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Returns a row's name column by looking it up on the key column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The condition column is FieldId and the value is the Id parameter
                            // exactly as given, so callers pass the key in its stored text form.
                            name = thisBusinessLogic.GetProperty(
                                new KeyValuePair<String, object>(TicketYuZhiEntity.FieldId, Id), TicketYuZhiEntity.FieldName
                            );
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 获取属性01
        /// 按ID取属性
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="id">关键字</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General form of the fixed-column lookups above: the caller names the target column
            // and the row is found by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // targetField is forwarded unchanged as the column to read.
                            // GetIdByCode, GetNameByCode and GetNameById are this same manager
                            // call with the column or condition fixed.
                            name = thisBusinessLogic.GetProperty(
                                new KeyValuePair<String, object>(TicketYuZhiEntity.FieldId, id), targetField
                            );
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 获取属性02
        /// 按条件取属性
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="parameter">条件 字段名，取值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<String, object> parameter, String targetField)
        {
            // Reads one column of the row matched by a single caller-supplied column/value
            // condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null. A
            // null condition value therefore fails in this log line, before any database is opened
            // or any audit entry is written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The caller's pair is the whole condition, so its Key must be a
                            // column name the manager accepts.
                            name = thisBusinessLogic.GetProperty(
                                parameter, targetField
                            );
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 获取属性03
        /// 按多条件取属性
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="parameters">条件 字段名，取值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<String, object>> parameters, String targetField)
        {
            // Reads one column of the row matched by several column/value conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written first, as with the other single-value reads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // All pairs are handed to the manager together as one condition set;
                            // how they combine is the manager's choice. The result is still a
                            // single string.
                            name = thisBusinessLogic.GetProperty(
                                parameters, targetField
                            );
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 按Id设置属性
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="id">关键字Id</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<String, object>> parameters)
        {
            // Writes order their audit differently from reads: nothing is audited before the
            // business step, and the entry below is added only after SetProperty returns. A failed
            // update therefore leaves exception logs but no audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // rows starts at 0 and is replaced by the manager's count on success.
            int rows = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The update log is built before the write runs, so anything it reads
                            // from the stored row is read before the change is applied.
                            string updateLog = thisBusinessLogic.GetUpdateLog(id, parameters);

                            // No transaction is begun in this overload; rows is the count the
                            // manager reports for this one Id.
                            rows = thisBusinessLogic.SetProperty(id, parameters);
                            // The audit detail combines the target Id with the update log, so the
                            // entry can be traced to the row it changed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }

        /// <summary>
        /// 按条件设置属性
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<String, object> whereParameter,List<KeyValuePair<String, object>> parameters)
        {
            // Updates the row found by one column/value condition, by first resolving that
            // condition to an Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int rows = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The condition is turned into one Id with GetProperty, and the update
                            // then targets only that Id. If several rows match, only the row whose
                            // Id GetProperty returns is changed.
                            string targetId = thisBusinessLogic.GetProperty(whereParameter, TicketYuZhiEntity.FieldId);
                            // The update log is built for the resolved Id before the write, as in
                            // the Id-based overload.
                            string updateLog = thisBusinessLogic.GetUpdateLog(targetId,parameters);

                            // No transaction surrounds the lookup and the write in this overload.
                            rows = thisBusinessLogic.SetProperty(targetId, parameters);
                            // The audit entry names the resolved Id, not the caller's condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + targetId + ")：" + updateLog);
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }

        /// <summary>
        /// 按多参数独立设置属性 set name,property1,property2 ... where id = '65380055-5505-4a82-9285-55ea0cbcb510'
        /// 批量查询条件加括号
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="whereParameters">条件数组</param>
        /// <param name="parameters">参数数组</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<String, object>> whereParameters, List<KeyValuePair<String, object>> parameters)
        {
            // Updates every row matched by a condition list by resolving the conditions to Ids and
            // updating each Id separately.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int rows = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // Here the conditions resolve to an array of Ids, unlike the single Id
                            // in the overload above.
                            string[] targetIds = thisBusinessLogic.GetProperties(whereParameters, TicketYuZhiEntity.FieldId);
                            // No transaction surrounds this loop. If the third of five updates
                            // throws, the first two have already been sent through dbHelper and
                            // this method does not roll them back.
                            foreach (string id in targetIds)
                            {
                                string updateLog = thisBusinessLogic.GetUpdateLog(id, parameters);
                                // rows accumulates across Ids; for example, three Ids each
                                // reporting 1 give 3. An empty Id array leaves rows at 0 and
                                // writes no audit entry.
                                rows += thisBusinessLogic.SetProperty(id, parameters);
                                // One audit entry is written per Id, each after its own update has
                                // returned.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }

        /// <summary>
        /// 按多参数设置属性
        /// 批量查询条件加括号
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">列表</param>
        /// <param name="parameter">参数键值对，用于更新该列的值</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, String name, object[] values, KeyValuePair<String, object> parameter)
        {
            // Applies one column update to every row whose name column matches any of values,
            // inside a business-database transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // String.Join throws on a null values array, so that case fails in this log line
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int rows = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // The transaction wraps the Id lookup and every update. Either the
                            // whole batch is committed, or the catch below rolls it back.
                            dbHelper.BeginTransaction();

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // Ids are found by matching the name column against values; each found
                            // Id then receives the same single-column update from parameter.
                            string[] targetIds = thisBusinessLogic.GetProperties(name, values, TicketYuZhiEntity.FieldId);
                            foreach (string id in targetIds)
                            {
                                string updateLog = thisBusinessLogic.GetUpdateLog(id, parameter);
                                rows += thisBusinessLogic.SetProperty(id, parameter);
                                // Audit entries are written through userCenterDbHelper, outside
                                // the transaction begun on dbHelper. Entries for earlier Ids
                                // therefore stay written even when a later update fails and the
                                // business changes are rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit runs only after every Id has been updated and audited.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes before the exception is logged and rethrown, so the
                            // business work is discarded before control leaves this block.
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }

        /// <summary>
        /// 按多参数独立设置属性 set name,property1,property2 ... where id in ('65380055-5505-4a82-9285-55ea0cbcb510','1105a53b-5ad1-482b-bd91-b353cfb73042')
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="name">字段名，目前支持id，code</param>
        /// <param name="values">字段列表</param>
        /// <param name="parameters">参数列表 字段名，取值</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, String name, object[] values, List<KeyValuePair<String, object>> parameters)
        {
            // Applies a multi-column update to each row selected by a column and a list of values,
            // inside one business-database transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int rows = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // The transaction is begun before the Id list is built. A failure
                            // while choosing or resolving Ids, such as a null name throwing at
                            // ToLower, is therefore rolled back by the catch like any update
                            // failure.
                            dbHelper.BeginTransaction();

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // targetIds starts as null and is set by one of the two branches below
                            // before the loop reads it.
                            string[] targetIds = null;
                            // Only a name equal to "id" in any letter case skips the lookup: "Id"
                            // or "ID" use values directly, while any other column, such as "Code"
                            // with {"C1","C2"}, is first resolved to Ids through GetProperties. In
                            // the id branch, Array.ConvertAll keeps the count and order of values
                            // and maps null entries to null, so {7, null} becomes {"7", null}.
                            if (name.ToLower() != "id") targetIds = thisBusinessLogic.GetProperties(name, values, TicketYuZhiEntity.FieldId);
                            else targetIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (string id in targetIds)
                            {
                                // Each update log is built just before its own write, so later Ids
                                // are logged after earlier ones have already changed.
                                string updateLog = thisBusinessLogic.GetUpdateLog(id, parameters);
                                // rows sums the per-Id counts reported by the manager.
                                rows += thisBusinessLogic.SetProperty(id, parameters);
                                // As in SetProperty04, these audit entries are written outside the
                                // business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // All Ids are committed together only once the loop has finished.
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }

        /// <summary>
        /// 按ID设置批量属性
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="ids">目标ID</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新字段值</param>
        /// <returns>返回影响的条目数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, String[] ids, String updateField, String[] updateValues)
        {
            // Gives each Id its own new value for one column, pairing ids and updateValues by
            // position inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log text, so a null for either throws here before
            // any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int rows = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry is audited before the business step, and one more entry per Id
                    // is added in the loop. A batch of three successful updates therefore leaves
                    // four audit entries.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. For example, 3 ids with 2 values is rejected here, before the
                            // transaction begins and before any row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exBatchSet = new Exception("源键值数组与更新键值数组数量不符");
                                // This exception is logged here and then again by each of the two
                                // catch blocks it passes through on its way out.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBatchSet);
                                throw exBatchSet;
                            }

                            dbHelper.BeginTransaction();
                            // iOrder walks updateValues in step with the foreach over ids: the
                            // first Id gets updateValues[0], the second updateValues[1], and so
                            // on.
                            int iOrder = 0;
                            foreach (string id in ids)
                            {
                                // The same single-column pair is built twice, once for the update
                                // log and once for the write below.
                                string updateLog = thisBusinessLogic.GetUpdateLog(id, new KeyValuePair<String, object>(updateField, updateValues[iOrder]));
                                // Duplicate Ids are not merged, so an Id listed twice is updated
                                // twice and the later value is the one left in place.
                                rows += thisBusinessLogic.SetProperty(id, new KeyValuePair<String, object>(updateField, updateValues[iOrder]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                iOrder++;
                            }
                            // Commit follows the last pair; any failure before it rolls back every
                            // pair in the batch.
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }

        /// <summary>
        /// 按编号批量设置属性
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="codes">目标编号</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新字段值</param>
        /// <returns>返回影响的条目数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, String[] codes, String updateField, String[] updateValues)
        {
            // Gives each code's row its own new value for one column, pairing codes and
            // updateValues by position inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // String.Join on codes or updateValues throws when either array is null, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int rows = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // Unlike SetBatchProperties, there is no length check. If updateValues
                            // is shorter than codes, updateValues[iOrder] throws
                            // IndexOutOfRangeException inside the loop and the catch rolls back;
                            // values beyond codes.Length are ignored.
                            dbHelper.BeginTransaction();
                            // iOrder tracks the position shared by the current code and its value.
                            int iOrder = 0;
                            foreach (string code in codes)
                            {
                                // Rows are selected by the FieldCode condition directly through
                                // the manager, with no Id lookup and no update log built
                                // beforehand.
                                rows += thisBusinessLogic.SetProperty(
                                    new KeyValuePair<String, object>(TicketYuZhiEntity.FieldCode, code),
                                    new KeyValuePair<String, object>(updateField, updateValues[iOrder])
                                );
                                // With no update log, the audit detail records the code, the field
                                // name and the new value instead.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[iOrder]);
                                iOrder++;
                            }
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }
        #endregion

        #region 获取属性列表
        /// <summary>
        /// 按多个值取属性
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">取值字段</param>
        /// <returns>返回值的数组</returns>
        public String[] GetProperties(BaseUserInfo userInfo, String fieldName, String[] values, String targetField)
        {
            // Returns one column's values for the rows whose fieldName column matches the given
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array makes String.Join throw in this log line, before the audit entry
            // or any query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",",values) + ")，获取列数组：" + targetField);
            String[] name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the query, like the other reads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The manager returns one targetField value per row it matches.
                            // SetProperty04 and BatchSetDeleteByCodes use the same manager call
                            // with FieldId as the target to turn codes or other column values into
                            // Ids.
                            name = thisBusinessLogic.GetProperties(
                                fieldName,values, targetField
                            );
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The array is returned as the manager built it; this layer does not filter or reorder
            // it.
            return name;
        }

        /// <summary>
        /// GetProperties02 按多个条件取属性
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="whereParameters">条件 列名，取值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<String, object>> whereParameters, String targetField)
        {
            // Returns one column's values for all rows matched by a list of column/value
            // conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString renders the condition list for the log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] items;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // Same as the overload above, but with a key/value condition list.
                            // SetProperty03 relies on this manager form to collect the Ids it
                            // updates.
                            items = thisBusinessLogic.GetProperties(
                                whereParameters, targetField
                            );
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return items;
        }
        #endregion

        #region 新增/保存实体
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态消息</param>
        /// <returns>操作成功的Id</returns>
        public string Add(BaseUserInfo userInfo, TicketYuZhiEntity entity, out String statusCode, out String statusMessage)
        {
            // Inserts one entity and reports a status code and message through out parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // result starts empty and holds the new Id only after AddEntity succeeds.
            string result = string.Empty;
            // statusCode is set early because out parameters must be assigned on every normal
            // return. statusMessage is assigned only on the success path, which the compiler
            // accepts because every failure path throws.
            statusCode = string.Empty;
            StatusCode baseStatusCode;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // AddEntity's return value is taken as the new record's Id. It is used
                            // both as the result and in the audit text.
                            result = thisBusinessLogic.AddEntity(entity);
                            // The status is fixed at OKAdd once AddEntity returns. Enum ToString
                            // gives its name, so the manager receives the text "OKAdd" and turns
                            // it into the message returned to the caller.
                            baseStatusCode = StatusCode.OKAdd;
                            statusCode = baseStatusCode.ToString();
                            statusMessage = thisBusinessLogic.GetStateMessage(statusCode);
                            // The audit entry is written only after the insert and the message
                            // lookup have both succeeded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态消息</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, TicketYuZhiEntity entity, out String statusCode, out String statusMessage)
        {
            // Saves changes to one existing entity and reports a status code and message through
            // out parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // statusMessage1 holds the update log for the audit entry, not the status message
            // returned to the caller.
            string statusMessage1 = string.Empty;
            StatusCode baseStatusCode;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The update log is computed from the incoming entity before
                            // UpdateEntity runs, so anything it reads from the stored row is read
                            // before the change.
                            statusMessage1 = thisBusinessLogic.GetUpdateLog(entity);
                            // result is the row count the manager reports for this entity.
                            result = thisBusinessLogic.UpdateEntity(entity);
                            // The status is OKUpdate whatever count UpdateEntity returned,
                            // including 0.
                            baseStatusCode = StatusCode.OKUpdate;
                            statusCode = baseStatusCode.ToString();
                            statusMessage = thisBusinessLogic.GetStateMessage(statusCode);
                            // The audit text pairs the entity's Id with the update log built
                            // before the write.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + statusMessage1);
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 删除实体
        /// <summary>
        /// 按Id删除实体
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="id">关键字</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, String id)
        {
            // Marks one record deleted by its Id through the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int rows = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For deletions by Id, the audit entry is written before the business step, so
                    // the request is recorded even if SetDeleted then fails. SetDeletedByCode
                    // writes its entry after the delete instead.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // rows is whatever count the manager reports; no transaction is begun
                            // for this single call.
                            rows = thisBusinessLogic.SetDeleted(id);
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }

        /// <summary>
        /// 按复合条件置删除状态
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<String,object> parameter)
        {
            // Marks deleted the records matched by one column/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is used in the log line and again in the audit text, so a
            // null value throws here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int rows = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the delete, as in the Id-based overload.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The pair is forwarded whole as the delete condition.
                            rows = thisBusinessLogic.SetDeleted(parameter);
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }

        /// <summary>
        /// 按多条件置删标记
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<String, object>> parameters)
        {
            // Marks deleted the records matched by a list of column/value conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int rows = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // ParametersToString runs a second time to build the audit text, so the same
                    // condition list appears in both the text log and the audit entry.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The whole list goes to the manager as one condition set, with no
                            // transaction begun here.
                            rows = thisBusinessLogic.SetDeleted(parameters);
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }

        /// <summary>
        /// 按Code删除
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="code">关键字</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, String code)
        {
            // Marks deleted the records whose code column equals the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int rows = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The code becomes a FieldCode condition and goes to the same manager
                            // SetDeleted used by SetDeleted02, so matching is decided exactly as
                            // it is there.
                            rows = thisBusinessLogic.SetDeleted(
                                new KeyValuePair<String, object>(TicketYuZhiEntity.FieldCode, code)
                            );
                            // Here the audit entry follows the deletion, so it appears only when
                            // the delete call returned without an exception.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }

        /// <summary>
        /// 批量添加实体
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态消息</param>
        /// <returns>最后新增的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketYuZhiEntity[] entities, out String statusCode, out String statusMessage)
        {
            // Inserts several entities in one transaction and returns the Id of the last one
            // added.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // result stays empty unless at least one entity is added.
            string result = string.Empty;
            statusCode = string.Empty;
            StatusCode baseStatusCode;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers all inserts, so a failure on any entity rolls
                            // back the ones added before it. Their audit entries, written through
                            // the user-center helper, are outside this transaction.
                            dbHelper.BeginTransaction();
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            foreach (TicketYuZhiEntity entity in entities)
                            {
                                // result is overwritten on each pass, so the method returns the Id
                                // of the last entity added; three entities return the third Id.
                                result = thisBusinessLogic.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set after the loop, so an empty entities array still
                            // reports OKAdd, with result left as an empty string.
                            baseStatusCode = StatusCode.OKAdd;
                            statusCode = baseStatusCode.ToString();
                            statusMessage = thisBusinessLogic.GetStateMessage(statusCode);
                            // Commit comes after the message lookup, so a failure in
                            // GetStateMessage also rolls back the inserts.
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
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态消息</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketYuZhiEntity[] entities,out String statusCode,out String statusMessage)
        {
            // Updates several entities in one transaction and returns the summed row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int rows = 0;
            statusCode = string.Empty;
            StatusCode baseStatusCode;
            string statusMessage1 = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction spans every entity's update; any failure rolls all
                            // of them back.
                            dbHelper.BeginTransaction();
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            foreach (TicketYuZhiEntity entity in entities)
                            {
                                // statusMessage1 is reused on each pass, so at any moment it holds
                                // only the current entity's update log, built before that entity
                                // is written.
                                statusMessage1 = thisBusinessLogic.GetUpdateLog(entity);
                                // rows sums per-entity counts; two entities each updating one row
                                // give 2.
                                rows += thisBusinessLogic.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + statusMessage1);
                            }
                            // Set after the loop, so an empty array reports OKUpdate with 0 rows.
                            baseStatusCode = StatusCode.OKUpdate;
                            statusCode = baseStatusCode.ToString();
                            statusMessage = thisBusinessLogic.GetStateMessage(statusCode);
                            // Commit follows the message lookup, so a failure there also rolls
                            // back every update.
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rows;
        }

        /// <summary>
        /// 按关键字批量删除
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="ids">关键字数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks several records deleted by Id in a single manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // String.Join throws on a null ids array, before any database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",",ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The whole Id list is audited as one entry before the delete, not one entry
                    // per Id.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // The transaction is begun after the manager is built and wraps a
                            // single SetDeleted call that takes the whole Id array.
                            dbHelper.BeginTransaction();
                            // result is the manager's count for the whole array.
                            result = thisBusinessLogic.SetDeleted(ids);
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号批量删除
        /// </summary>
        /// <param name="userInfo">认证用户信息</param>
        /// <param name="codes">关键字数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Marks several records deleted by code: the codes are resolved to Ids first, then the
            // Ids are deleted together.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // ids is filled by the lookup below and used for both the delete and the audit text.
            string[] ids = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketYuZhiManager thisBusinessLogic = new TicketYuZhiManager(dbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction starts, so this
                            // lookup is not covered by the transaction that wraps the deletion.
                            ids = thisBusinessLogic.GetProperties(TicketYuZhiEntity.FieldCode, codes, TicketYuZhiEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The resolved Id array is deleted in one manager call; if no code
                            // matched, whatever array the manager returned is passed on unchanged.
                            result = thisBusinessLogic.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // The audit entry is written after commit and lists the resolved Ids
                            // rather than the codes the caller sent.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(),"Id：" + string.Join(",",ids));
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
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // result is the manager's count for the resolved Ids, which may differ from the number
            // of codes supplied.
            return result;
        }
        #endregion
    }
}
