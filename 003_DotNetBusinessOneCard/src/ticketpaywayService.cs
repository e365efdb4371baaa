/*
 * Serves query and update operations on the ticketpayway table, and every method follows the same
 * path. It starts a debug timer and writes a text log line. It then opens a user-center connection
 * and, inside it, a business connection, and makes one call on a new ticketpaywayManager (or on
 * DbLogic for paging). Finally it closes both connections, stops the timer and returns. The
 * user-center helper carries only operation log entries and exception records, while the business
 * helper reads and writes the rows. Several batch writes wrap their work in a transaction on the
 * business helper; SetProperty03 and the single-row writes do not.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Reflection;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ticketpaywayOneCard(OneCard模块数据服务。)服务与数据逻辑
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class ticketpaywayService : MarshalByRefObject, IticketpaywayService, IticketpaywayServiceAuto
    {
        /// <summary>
        /// serviceName is passed as the service tag to each BaseLogManager entry in this class, so
        /// those entries can be grouped by service. Most LogUtil text lines also include it; the
        /// first GetDataTable overload leaves it out of its line.
        /// </summary>
        private string serviceName = "ticketpayway";
        /// <summary>
        /// Both connection strings are read from BaseSystemInfo when an instance is constructed and
        /// kept in readonly fields. A value changed in BaseSystemInfo afterwards is therefore not
        /// seen by an instance that already exists.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// This string is used only to open dbHelperBusiness, which holds the ticketpayway rows.
        /// UserCenterDbConnection opens dbHelper, which is used only for log entries and exception
        /// records.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region public DataTable  GetDataTable(UserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">值范围</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The table is created with the entity table name so that a named table exists before
            // the query runs. On success it is replaced by the manager's result; on failure the
            // method throws, so this empty table is never returned.
            DataTable dataTable = new DataTable(ticketpaywayEntity.TableName);
            // StartDebug returns an int that EndDebug takes back at the end to pair the timing.
            // Every catch rethrows, so EndDebug runs only when the call completes without an
            // exception.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join writes the value list into the text log as an IN list. For example,
            // fieldName Code with values {"A1","B2"} produces the text "Code in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "方法：" + "获取数据表01" + "， " + "返回数据：" + "*" + "，" + "条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // The user-center helper is opened first and stays open around all the business work.
            // That way the inner catch can still record an exception through it after the business
            // call has failed.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the business connection opens. It is
                    // therefore recorded even when the query fails afterwards.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is created from BusinessDbType, which may differ from
                    // UserCenterDbType, so the two helpers can target different database kinds.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // A new manager is built for each call on the freshly opened business
                            // helper. No manager or connection is kept between calls on this
                            // service instance.
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The manager filters fieldName against the values array and orders by
                            // FieldSortCode. This overload gives the caller no way to choose the
                            // sort order.
                            dataTable = ticketpaywayLogic.GetDataTable(fieldName, values, ticketpaywayEntity.FieldSortCode);
                            // TableName is set again on whatever table the manager returned, so
                            // the reply always carries the entity table name. A DataTable without
                            // a name cannot be serialized, and serialization is needed when the
                            // table is returned from a service.
                            dataTable.TableName = ticketpaywayEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded through the user-center helper, not the
                            // business one, and then rethrown so the caller still sees the
                            // failure.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query succeeds or throws. The using block then disposes the helper.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch receives failures from opening the user-center connection or
                    // writing the access entry, as well as anything rethrown by the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // This line is reached only after both helpers have been closed and disposed by their
            // using blocks.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string setFields = null, string whereSql = null ...
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">返回队列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="object">排序和排序模式</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition, column list and sort are written as raw text. A null argument simply
            // appears as nothing in the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "获取数据表02" + "，" + "返回DT：" + selectField + "，" + "条件：" + whereSql + "，" + "排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so the order is always defined.
            // Any other sort text is passed to the manager unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ticketpaywayEntity.FieldSortCode;
            }
            // The table is created only after sort has been settled. As in the other reads, it is
            // replaced by the manager's result.
            DataTable dataTable = new DataTable(ticketpaywayEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access entry uses the label for the second table read and is written
                    // before any business work is done.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // selectField and whereSql are handed to the manager as given. When
                            // the caller omits them, they arrive as null, which is the declared
                            // default.
                            dataTable = ticketpaywayLogic.GetDataTable(selectField, whereSql, sort);
                            // The returned table is renamed to the entity table name, so callers
                            // see the same name whichever manager overload built it.
                            dataTable.TableName = ticketpaywayEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters...
        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">返回队列</param>
        /// <param name="object">排序和排序模式</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list only for the log. The
            // parameter list itself goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "获取数据表03" + "，" + "返回DT：" + selectField + "，" + "条件：" + ConvertUtil.ParametersToString(parameters) + "，" + "排序：" + sort);
            // This uses the same fallback as the second overload: a null or empty sort becomes
            // FieldSortCode before the query runs.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ticketpaywayEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(ticketpaywayEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access entry is written through the user-center helper before the
                    // business connection opens, so it is recorded even if the query fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The manager takes its arguments in the order selectField,
                            // parameters, sort, which differs from this method's order of
                            // parameters, selectField, sort.
                            dataTable = ticketpaywayLogic.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = ticketpaywayEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage( BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize,string selectField = null, string whereSql = null ...
        /// <summary>
        /// 取分页数据表01
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">输出记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">记录数</param>
        /// <param name="selectField">呈现列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分类</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log records the page index but not the page size, so two calls that differ
            // only in pageSize produce the same line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "取分页数据表01" + "，" + "分页取DT：" + selectField + "，" + "条件：" + whereSql + "，" + "排序：" + sort + "，" + "页：" + pageIndex);
            DataTable dataTable = new DataTable(ticketpaywayEntity.TableName);

            // The paged read uses the same two-connection layout as the other reads: log through
            // the user-center helper, read through the business helper.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // Unlike the other reads, this calls DbLogic.GetDataTableByPage
                            // directly with the table name and FieldId instead of going through a
                            // manager. recordCount is assigned by that call. sort is passed as
                            // given, with no FieldSortCode fallback, and group is passed on as
                            // well.
                            dataTable = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, ticketpaywayEntity.TableName, ticketpaywayEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The compiler accepts the out recordCount because every path that
                            // reaches the return passes through the DbLogic call; every other path
                            // throws.
                            dataTable.TableName = ticketpaywayEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return dataTable;
        }
        #endregion
        #region public ticketpaywayEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">唯一主键</param>
        /// <returns>实体</returns>
        public ticketpaywayEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "取实体01" + "，" + "获取实体" + " Id：" + id);

            // entity starts as null and is then set to whatever the manager's GetEntity returns
            // for the id. If the lookup throws, that null value is never returned.
            ticketpaywayEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The id is passed as a string, so any conversion to the key's column
                            // type happens inside the manager.
                            entity = ticketpaywayLogic.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
        #endregion
        #region public ticketpaywayEntity GetEntityByCode(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">唯一编号</param>
        /// <returns>实体</returns>
        public ticketpaywayEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line names the method in English, while the access entry below uses its
            // Chinese label.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "GetEntityByCode" + "，" + "获取实体" + " Code：" + code);

            ticketpaywayEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The lookup is by the code column rather than the key. When several
                            // rows share a code, the manager's GetEntityByCode decides which
                            // entity comes back.
                            entity = ticketpaywayLogic.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
        #endregion

        #region  public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "GetIdByCode" + "，" + "根据 Code：" + code + "，" + "获取 Id");

            // result is declared without a value. The compiler accepts this because the only path
            // to the return goes through the GetProperty assignment, and the other paths throw.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // GetProperty takes one column-value condition and the name of the
                            // column to read. Here the condition is FieldCode = code and the
                            // column read is FieldId. GetNameByCode and GetNameById use the same
                            // call with a different condition or target column.
                            result = ticketpaywayLogic.GetProperty(new KeyValuePair<string, object>(ticketpaywayEntity.FieldCode, code), ticketpaywayEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "GetNameByCode" + "，" + "根据 Code：" + code + "，" + "获取 Name");

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The condition again matches FieldCode, but the column read is
                            // FieldName, so a code is turned into a name in one query.
                            result = ticketpaywayLogic.GetProperty(new KeyValuePair<string, object>(ticketpaywayEntity.FieldCode, code), ticketpaywayEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region  public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        ///按Id取Name
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">唯一Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "GetNameById" + "，" + "根据 Id：" + Id + "，" + "获取 Name");

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // Only the condition column differs from GetNameByCode: it matches
                            // FieldId against Id and reads FieldName.
                            result = ticketpaywayLogic.GetProperty(new KeyValuePair<string, object>(ticketpaywayEntity.FieldId, Id), ticketpaywayEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public string GetProperty(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">唯一主键</param>
        /// <returns>实体</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // targetField is written to the log as raw text, and the same string is used as the
            // column name in the query below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "GetProperty01" + "，" + "根据 Id ：" + id + " ，" + "获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The id is matched on FieldId, and targetField names the column to
                            // return. For example, passing ticketpaywayEntity.FieldName as
                            // targetField gives the same result as GetNameById.
                            result = ticketpaywayLogic.GetProperty(new KeyValuePair<string, object>(ticketpaywayEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter...
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">参数</param>
        /// <returns>实体</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is written to the log as Key=Value, using the text form of the
            // parameter's value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "GetProperty02" + "，" + "根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，" + "获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The single condition is passed through unchanged. Its key must name
                            // a column that the manager's query accepts.
                            result = ticketpaywayLogic.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数</param>
        /// <returns>实体</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the log by ConvertUtil.ParametersToString. The
            // manager receives the list itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "GetProperty03" + "，" + "根据条件：" + ConvertUtil.ParametersToString(parameters) + "，" + "获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // All conditions in the list go to the manager in one call, which
                            // returns a single column value as a string.
                            result = ticketpaywayLogic.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据id设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">唯一编号</param>
        /// <param name="parameters">参数</param>
        /// <returns>实体</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "SetProperty01" + "，" + "根据id设置列值" + "(" + "Id:" + id + ")" + "：" + ConvertUtil.ParametersToString(parameters));

            // result starts at 0 and receives the manager's count of affected rows.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This write writes no access entry before the work. Its only log entry comes
                    // after the update succeeds, so a failed update leaves no entry.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // GetUpdateLog is called before SetProperty, so any read it makes of
                            // the row sees the values from before this update. Swapping the two
                            // calls would build the text after the change.
                            string op = ticketpaywayLogic.GetUpdateLog(id, parameters);
                            // The cast to object decides at compile time which manager SetProperty
                            // overload is bound for a string id.
                            result = ticketpaywayLogic.SetProperty((object)id, parameters);
                            // The entry joins the id with the change text from GetUpdateLog. It is
                            // written through the user-center helper only after SetProperty has
                            // returned.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 " + "(" + "Id:" + id + ")" + "：" + op);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">唯一编号</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "SetProperty02" + "，" + "条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），" + "更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The condition is first turned into a single id through GetProperty.
                            // Only that one row is then updated, even if the condition would match
                            // more than one row.
                            string id = ticketpaywayLogic.GetProperty(whereParameter, ticketpaywayEntity.FieldId);
                            // From here on the steps are the same as the id-based overload: build
                            // the change text, update, then write the log entry.
                            string op = ticketpaywayLogic.GetUpdateLog(id, parameters);
                            result = ticketpaywayLogic.SetProperty((object)id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新" + "(" + "Id:" + id + ")" + "：" + op);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "SetProperty03" + "，" + "条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），" + "更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // GetProperties returns the FieldId values of the rows matching
                            // whereParameters. Each id is then updated separately.
                            string[] ids = ticketpaywayLogic.GetProperties(whereParameters, ticketpaywayEntity.FieldId);
                            // No transaction is opened here, so each SetProperty call stands on
                            // its own. If one call throws, the updates already made for earlier
                            // ids remain.
                            foreach (string id in ids)
                            {
                                string op = ticketpaywayLogic.GetUpdateLog(id, parameters);
                                // result adds up the row counts. For example, three matched ids
                                // each updating one row give 3. If no row matches, the loop does
                                // not run and the result is 0.
                                result += ticketpaywayLogic.SetProperty(id, parameters);
                                // One log entry is written per id, each carrying that id's own
                                // change text.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新" + "(" + "id:" + id + ")" + "：" + op);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段值</param>
        /// <param name="parameter">参数</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "SetProperty04" + "，" + "条件：（" + name + ":" + string.Join(",", values) + "），" + "更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and all
                            // updates run inside the same business transaction.
                            dbHelperBusiness.BeginTransaction();
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The lookup selects the rows whose column name holds any of the
                            // values, and returns their FieldId values.
                            string[] ids = ticketpaywayLogic.GetProperties(name, values, ticketpaywayEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // These calls use the manager overloads that take a single
                                // KeyValuePair, because this method updates exactly one column.
                                string op = ticketpaywayLogic.GetUpdateLog(id, parameter);
                                result += ticketpaywayLogic.SetProperty(id, parameter);
                                // Log entries go through dbHelper, outside the business
                                // transaction. Entries written before a failure are therefore not
                                // undone by the rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新" + "(" + "id:" + id + ")" + "：" + op);
                            }
                            // The commit happens only after every id has been updated. A failure
                            // part way through reaches the catch and its rollback instead.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback comes before the exception is logged and rethrown, so
                            // the business connection is released with no pending changes.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="name">设置属性05</param>
        /// <param name="values"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "SetProperty05" + "，" + "条件：（" + name + ":" + string.Join(",", values) + "），" + "更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // ids is filled from one of two sources, chosen by the condition
                            // column name.
                            string[] ids = null;
                            // ToLower makes the test ignore case, so "Id", "ID" and "id" all
                            // select the direct branch. Any other name goes through a
                            // GetProperties lookup.
                            if (name.ToLower() != "id")
                                ids = ticketpaywayLogic.GetProperties(name, values, ticketpaywayEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each id is updated with the full parameter list, and the row counts
                            // are summed into result inside the transaction.
                            foreach (string id in ids)
                            {
                                string op = ticketpaywayLogic.GetUpdateLog(id, parameters);
                                result += ticketpaywayLogic.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新" + "(" + "id:" + id + ")" + "：" + op);
                            }
                            // The commit covers every id in the batch; a failure on any one of
                            // them rolls back the whole batch.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ids">源键值</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列数据</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the text log before they are checked, so a mismatched
            // call is still recorded in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "SetBatchProperties" + "，" + "批量更新数据： 条件（ ids " + " in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start entry is written before any update, so the attempt is recorded even
                    // when the length check below rejects the call.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. For example, 2 ids with 3 values throws here before any row
                            // is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                // The exception is recorded through the user-center helper and
                                // then thrown into this block's own catch.
                                Exception exETF = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exETF);
                                throw exETF;
                            }
                            // The transaction begins only after the length check has passed.
                            dbHelperBusiness.BeginTransaction();
                            // ir walks updateValues in step with the foreach over ids, so ids[i]
                            // receives updateValues[i]. With ids {"a","b"} and values {"1","2"},
                            // row a gets 1 and row b gets 2.
                            int ir = 0;
                            foreach (string id in ids)
                            {
                                // The pair built here has the same field and value as the one
                                // passed to SetProperty on the next line, so the change text
                                // matches the update that is applied.
                                string op = ticketpaywayLogic.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[ir]));
                                result += ticketpaywayLogic.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[ir]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新" + "(" + "id:" + id + ")" + "：" + op);
                                // ir advances only after a successful update and log entry, which
                                // keeps the next id aligned with the next value.
                                ir++;
                            }
                            // A single commit covers every row updated in the batch.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)

        /// <summary>
        /// 按编号设置批量属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="codes"></param>
        /// <param name="updateField"></param>
        /// <param name="updateValues"></param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the text log, and their positions correspond to the
            // pairs applied below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "SetBatchPropertiesByCode" + "，" + "批量对应更新数据： 条件（ code " + " in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // This method has no length check: codes and updateValues are paired
                            // by index. If updateValues is shorter, indexing throws and the catch
                            // rolls back; extra values beyond the codes are ignored.
                            dbHelperBusiness.BeginTransaction();
                            int ir = 0;
                            foreach (string code in codes)
                            {
                                // The update is keyed on FieldCode directly, with no id lookup and
                                // no GetUpdateLog. The count added is whatever the manager reports
                                // for that code, which can exceed one if rows share a code.
                                result += ticketpaywayLogic.SetProperty(new KeyValuePair<string, object>(ticketpaywayEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[ir]));
                                // Without GetUpdateLog, the entry records only the code, the field
                                // and the new value, not a description of the change.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[ir]);
                                // ir keeps updateValues in step with codes, exactly as in
                                // SetBatchProperties.
                                ir++;
                            }
                            // Only this commit makes the code-based updates permanent; any
                            // exception in the loop rolls all of them back.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取多属性01
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件列值范围</param>
        /// <param name="targetField">获取列</param>
        /// <returns>取列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "GetProperties01" + "，" + "根据条件：" + fieldName + " in (" + string.Join(",", values) + ")" + "，" + "获取列数组：" + targetField);
            // results is assigned only inside the try, and every other path throws, so the
            // compiler accepts the return below.
            string[] results;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // This is the same lookup that SetProperty04 and BatchSetDeleteByCodes
                            // use internally, here returned to the caller as an array of strings.
                            results = ticketpaywayLogic.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return results;
        }
        #endregion

        #region GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取多属性02
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">获取列</param>
        /// <returns>取列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "GetProperties02" + "，" + "条件：" + ConvertUtil.ParametersToString(whereParameters) + "，" + "获取列值数组：" + targetField);
            // As in the overload above, results is set only on the path that reaches the return.
            string[] results;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The condition list goes to the manager unchanged. One value of
                            // targetField is returned for each matching row.
                            results = ticketpaywayLogic.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return results;
        }
        #endregion

        #region Add(BaseUserInfo userInfo, ticketpaywayEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>实体Id</returns>
        public string Add(BaseUserInfo userInfo, ticketpaywayEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "Add");
            // result stays empty unless AddEntity returns. statusCode is cleared first, while
            // statusMessage is assigned only inside the try; the compiler accepts that because the
            // other paths throw.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // AddEntity returns the id of the new row as a string, and this method
                            // returns it unchanged.
                            result = ticketpaywayLogic.AddEntity(entity);
                            // The status code is the text of StatusCode.OKAdd. The manager's
                            // GetStateMessage turns that text into the message returned in
                            // statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketpaywayLogic.GetStateMessage(statusCode);
                            // The log entry is written after the insert and carries the new id, so
                            // a failed insert writes no entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region UpdateEntity(BaseUserInfo userInfo, ticketpaywayEntity, out ...
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, ticketpaywayEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "Update");
            int result = 0;
            statusCode = string.Empty;
            // op is declared outside the try blocks but is used only inside them to build the log
            // entry.
            string op = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The change text is built before UpdateEntity, so any read
                            // GetUpdateLog makes sees the stored row before this update.
                            op = ticketpaywayLogic.GetUpdateLog(entity);
                            result = ticketpaywayLogic.UpdateEntity(entity);
                            // statusCode is set only after UpdateEntity returns. A failed update
                            // reaches the caller as an exception rather than as a status code.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketpaywayLogic.GetStateMessage(statusCode);
                            // The entry joins the entity's id with the change text and is written
                            // after the update has succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + op);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 置删除状态01
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">唯一主键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "SetDeleted01" + "，" + "Id" + "（" + id + "）");
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike SetDeletedByCode, the entry is written before the business connection
                    // opens, so it is recorded even if SetDeleted fails or matches no row.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id" + "（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The id is cast to object to bind that manager overload. The false
                            // argument is passed unchanged, and the manager decides how to handle
                            // it.
                            result = ticketpaywayLogic.SetDeleted((object)id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置删除状态02
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is logged as Key=Value, using the text form of the parameter's value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "SetDeleted02" + "，" + "条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The same Key=Value text goes into the access entry, which is written before
                    // the business work starts.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // This overload passes the single condition with no second argument,
                            // unlike the id and list overloads, which pass false.
                            result = ticketpaywayLogic.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置删除状态03
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "SetDeleted03" + "，" + "参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition list is rendered into the access entry before any row is
                    // marked.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The condition list is passed with the same false argument as the id
                            // overload.
                            result = ticketpaywayLogic.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "SetDeletedByCode" + "，" + "Code" + "（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // No entry is written here; the only log entry comes after the mark succeeds.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The condition is FieldCode = code, so every row the manager matches
                            // on that code is marked. The returned count may therefore be greater
                            // than one.
                            result = ticketpaywayLogic.SetDeleted(new KeyValuePair<string, object>(ticketpaywayEntity.FieldCode, code));
                            // The entry is written only after SetDeleted returns, so a failed mark
                            // leaves no entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region public string BatchAdd(BaseUserInfo userInfo, ticketpaywayEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>实体Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, ticketpaywayEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "BatchAdd");
            // result stays empty when entities is empty. In that case the loop never runs, but the
            // status and the commit still happen.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction begins before the manager is built, and every insert
                            // in the loop runs inside it.
                            dbHelperBusiness.BeginTransaction();
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            foreach (ticketpaywayEntity entity in entities)
                            {
                                // result is overwritten on each pass, so only the last new id is
                                // returned. For example, three entities return the id of the
                                // third, while the log entries carry each id.
                                result = ticketpaywayLogic.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set only after every insert has succeeded, and it is
                            // the same OKAdd code that the single-entity Add uses.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketpaywayLogic.GetStateMessage(statusCode);
                            // The commit follows the status assignment. A failure in any insert
                            // reaches the rollback instead, and no status is returned.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes the inserts on the business connection, but log
                            // entries already written through dbHelper remain.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
        #region public int BatchUpdate(BaseUserInfo userInfo, ticketpaywayEntity[] entities...
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, ticketpaywayEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "BatchUpdate");
            // result starts at 0 and adds each entity's row count, so an empty array returns 0.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            foreach (ticketpaywayEntity entity in entities)
                            {
                                // The change text for each entity is built before that entity is
                                // updated, just as in the single-entity Update.
                                string op = ticketpaywayLogic.GetUpdateLog(entity);
                                // The counts are summed. For example, two entities that each
                                // update one row return 2.
                                result += ticketpaywayLogic.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + op);
                            }
                            // The OKUpdate status and its message are set only after the whole
                            // loop has succeeded.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketpaywayLogic.GetStateMessage(statusCode);
                            // One commit covers every entity in the array; an exception in any
                            // update rolls back all of them.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">唯一主键</param>
        /// <returns>实体</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "BatchSetDelete" + "，" + "批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // All ids go into a single access entry written before the business work, so
                    // it is recorded even if the mark fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // The transaction wraps a single manager call that takes the whole id
                            // array at once.
                            dbHelperBusiness.BeginTransaction();
                            // The manager receives the ids array directly, and its count is
                            // returned unchanged.
                            result = ticketpaywayLogic.SetDeleted(ids);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">唯一编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "服务：" + serviceName + "，" + "方法：" + "BatchSetDeleteByCodes" + "，" + "Code" + "：" + string.Join(",", codes));
            int result = 0;
            // ids is declared outside the try blocks so that the log entry after the commit can
            // list the ids.
            string[] ids= null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            ticketpaywayManager ticketpaywayLogic = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // Codes are turned into ids before the transaction begins. A code that
                            // matches no row contributes no id, so codes {"A","B"} where only A
                            // exists yield one id.
                            ids = ticketpaywayLogic.GetProperties(ticketpaywayEntity.FieldCode, codes, ticketpaywayEntity.FieldId); 
                            // Only the marking step runs inside the transaction; the id lookup has
                            // already finished.
                            dbHelperBusiness.BeginTransaction();
                            // The same array-based SetDeleted as BatchSetDelete is used, but on
                            // the ids found from the codes.
                            result = ticketpaywayLogic.SetDeleted(ids);
                            dbHelperBusiness.CommitTransaction();
                            // The entry lists the resolved ids rather than the codes, and it is
                            // written only after the commit has succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
    }
}
