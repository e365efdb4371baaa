using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Linq;
using DotNet.Utilities;
using System.ServiceModel;



namespace DotNet.Business.OneCard
{
    /// <summary>
    /// WCF sends exception details back to callers inside faults because of this attribute, and
    /// deriving from MarshalByRefObject lets a remoting client use the instance by reference rather
    /// than as a copy. The class keeps no per-call state: its three fields are only read, and each
    /// method builds its own helpers and manager, so concurrent calls share nothing but those
    /// fields.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class POSPanDianSheetDetailService : MarshalByRefObject, IPOSPanDianSheetDetailService, IPOSPanDianSheetDetailServiceAuto
    {
        /// <summary>
        /// Service name stamped into each BaseLogManager audit entry; the LogUtil text lines also
        /// embed it, except the first GetDataTable overload, whose log line leaves it out.
        /// </summary>
        private string serviceName = "POSPanDianSheetDetail";

        /// <summary>
        /// Both connection strings are read from BaseSystemInfo once, when the instance is
        /// constructed, so a later change there does not reach an existing service instance; the
        /// matching database types, by contrast, are read from BaseSystemInfo again on every call.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 取数据表01
        /// 传递Id数组，获取数据表。
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">字段数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is handed back to EndDebug at the end; because EndDebug sits
            // after the using block, it runs only when the method returns normally, not when an
            // exception leaves the method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Reading RealName throws on a null userInfo and string.Join throws
            // ArgumentNullException on a null values array, so either failure happens here, before
            // any connection is opened. Example: fieldName "Id" with values ["3","5"] logs the
            // condition Id in (3,5).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dt = new DataTable(POSPanDianSheetDetailEntity.TableName);
            // The user-center helper is opened first and closed last because the audit entry and
            // both catch blocks write through it, including the errors raised by the business
            // helper nested inside.
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // For reads the audit entry is written before the query runs, so the request
                    // is recorded even when the business query later fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // The manager filters rows whose fieldName column matches any of
                            // values and orders them by the entity's sort-code column; this
                            // overload offers the caller no other ordering.
                            dt = manager.GetDataTable(fieldName, values, POSPanDianSheetDetailEntity.FieldSortCode);
                            // The result is renamed to the entity table name because a DataTable
                            // whose TableName is not set cannot be serialized, and the service has
                            // to serialize the table to return it.
                            dt.TableName = POSPanDianSheetDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An error here is recorded once by this catch and, after the rethrow,
                            // a second time by the outer catch before it leaves the method.
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query succeeded or threw; the using block then disposes the helper
                            // itself.
                            dbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取数据表02
        /// 获取数据表。
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="whereSql">条件检索</param>
        /// <param name="sort">排序字符串</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Null selectField, whereSql or sort concatenate as empty text, so the log line does
            // not fail when the optional arguments keep their null defaults.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column; for example sort "" becomes
            // FieldSortCode, while any non-empty text, even a single space, is passed through
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = POSPanDianSheetDetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(POSPanDianSheetDetailEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // selectField and whereSql reach the manager exactly as the caller
                            // sent them, nulls included; only sort has been given a default before
                            // this call.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = POSPanDianSheetDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;

        }

        /// <summary>
        /// 取数据表03
        /// 根据条件取数据表。
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="sort">排序字符串</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition here is a list of name/value pairs rather than SQL text, turned into
            // readable text for the log by ConvertUtil.ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the text-condition overload: a null or empty sort means ordering by
            // the sort-code column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = POSPanDianSheetDetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(POSPanDianSheetDetailEntity.TableName);

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // The argument order differs from this method's own signature: the
                            // manager receives selectField first, then the parameter list, then
                            // sort.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = POSPanDianSheetDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }

        /// <summary>
        /// 取分页数据表01
        /// 分页获取数据表。
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="pageIndex">分页索引号 注意：0表示第一页</param>
        /// <param name="pageSize">分页大小</param>
        /// <param name="sort">排序字符串</param>
        /// <param name="whereSql">条件检索</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="group">分组统计列名扥</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Unlike the other table reads, sort gets no default here; a null or empty sort is
            // handed to DbLogic as it is.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(POSPanDianSheetDetailEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly, naming the
                            // table and its Id column itself. pageIndex counts from 0, so
                            // pageIndex 2 with pageSize 20 asks for the third page, the 41st to
                            // 60th rows of the ordered result, and recordCount receives the total
                            // count from DbLogic rather than the page length.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, POSPanDianSheetDetailEntity.TableName, POSPanDianSheetDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed for the same serialization reason as the other table reads,
                            // since DbLogic returns its own table object.
                            dt.TableName = POSPanDianSheetDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }

        /// <summary>
        /// 取实体01
        /// 获取业务对象实体信息，用于显示用户信息。
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="id">编号</param>
        /// <returns>业务对象实体</returns>
        public POSPanDianSheetDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // entity starts as null and is replaced only by the manager's result, so whatever the
            // manager returns for an id it cannot find is passed to the caller unchanged.
            POSPanDianSheetDetailEntity entity = null;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // The lookup is keyed on the Id column; GetEntityByCode below follows
                            // the same path keyed on the code column instead.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 根据编号取实体方法
        /// 获取业务对象实体信息，用于显示用户信息。
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="code">编号</param>
        /// <returns>业务对象实体</returns>
        public POSPanDianSheetDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            POSPanDianSheetDetailEntity entity = null;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // If several rows share the code, which one comes back is decided
                            // inside the manager's GetEntityByCode, not here.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }

        ////////////////////////////补充方法///////////////////////////////////

        /// <summary>
        /// GetIdByCode
        /// 根据编号获取Id，用于转换显示
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param Code="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // strReturn has no initial value; it is assigned only on the success path, and every
            // failure path ends in a rethrow, so the method never returns an unassigned value.
            string strReturn;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // Reads the Id column of the row whose Code column equals code,
                            // through the single-pair GetProperty; the result is one string, so at
                            // most one Id is reported even when codes repeat.
                            strReturn = manager.GetProperty(new KeyValuePair<string, object>(POSPanDianSheetDetailEntity.FieldCode, code), POSPanDianSheetDetailEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return strReturn;
        }

        /// <summary>
        /// GetNameByCode
        /// 获取名称，用于转换显示
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param Code="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string strReturn;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // Same single-pair lookup as GetIdByCode but reading the Name column,
                            // so it relies on the entity defining both FieldCode and FieldName.
                            strReturn = manager.GetProperty(new KeyValuePair<string, object>(POSPanDianSheetDetailEntity.FieldCode, code), POSPanDianSheetDetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        /// <summary>
        /// GetNameById
        /// 获取名称，用于转换显示
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param Code="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string strReturn;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // Mirrors GetNameByCode with the condition on FieldId instead of
                            // FieldCode; for example Id "12" reads the Name column of the row
                            // whose Id is 12.
                            strReturn = manager.GetProperty(new KeyValuePair<string, object>(POSPanDianSheetDetailEntity.FieldId, Id), POSPanDianSheetDetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        /// <summary>
        /// 取属性01
        /// 根据编号和属性名取属性值，用于转换显示
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param id="编号">编号</param>
        /// <param targetField="targetField">数据项名</param>
        /// <returns>数据项内容</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string strReturn;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // targetField is forwarded to the manager as the column to read, so
                            // this can fetch any column by Id, not only Name or Id as the helpers
                            // above do.
                            strReturn = manager.GetProperty(new KeyValuePair<string, object>(POSPanDianSheetDetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        /// <summary>
        /// 取属性02
        /// 获取指定数据项的值。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="查询条件">查询参数</param>
        /// <param targetField="targetField">数据项名</param>
        /// <returns>数据项内容</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // KeyValuePair is a struct, so parameter itself is never null, but
            // parameter.Value.ToString() throws NullReferenceException when the pair's value is
            // null, failing at this log line before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string strReturn;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // The pair is forwarded as the single equality condition; the manager
                            // decides which value to return when several rows match it.
                            strReturn = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;

        }

        /// <summary>
        /// 取属性03
        /// 获取指定数据集的值。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="查询条件">查询参数</param>
        /// <param targetField="targetField">数据项名</param>
        /// <returns>数据项内容</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string strReturn;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // All pairs in the list are handed over together as the condition, yet
                            // the method still returns a single string, unlike GetProperties02,
                            // which returns an array for the same kind of condition.
                            strReturn = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return strReturn;
        }

        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param id="编号">编号</param>
        /// <param name="parameters">更新的数据项</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // The write methods write no audit entry up front; they record it after the update so
            // that the entry can carry the text GetUpdateLog produced from the row beforehand.
            int intReturnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so whatever it reads from the
                            // row still reflects the values prior to this update; swapping the two
                            // calls would log the values just written.
                            string strOldValues = manager.GetUpdateLog(id, parameters);
                            // The result is the manager's count of affected rows; a count of 0 is
                            // returned as it is and is not treated as an error here.
                            intReturnValue = manager.SetProperty(id, parameters);
                            // The audit entry is added only after the update succeeds; if
                            // SetProperty throws, no entry is written for this change, only the
                            // exception records.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + strOldValues);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return intReturnValue;
        }

        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新的数据项</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int intReturnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // The condition is first resolved to one Id string and the update is
                            // then applied by that Id; because GetProperty yields a single value,
                            // at most one row is updated even when the condition matches several,
                            // which is the case overload 03 handles.
                            string id = manager.GetProperty(whereParameter, POSPanDianSheetDetailEntity.FieldId);
                            string strOldValues = manager.GetUpdateLog(id, parameters);
                            intReturnValue = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + strOldValues);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return intReturnValue;
        }

        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新的数据项</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int intReturnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // Every Id matching the condition pairs is collected first and the
                            // rows are then updated one at a time; the result is the sum of the
                            // per-row counts, so three matching rows each reporting 1 give 3, and
                            // no matching row gives 0.
                            string[] ids = manager.GetProperties(whereParameters, POSPanDianSheetDetailEntity.FieldId);
                            // This loop runs without BeginTransaction, unlike overloads 04 and 05,
                            // so when a later id throws, the ids already updated are not rolled
                            // back.
                            foreach (string id in ids)
                            {
                                string strOldValues = manager.GetUpdateLog(id, parameters);
                                intReturnValue += manager.SetProperty(id, parameters);
                                // One audit entry per id, each carrying that row's own pre-update
                                // log text rather than a single entry for the whole condition.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strOldValues);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="name">条件字段名</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameter">更新的数据项</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over the object array converts each element with ToString for the log; a
            // null values array throws ArgumentNullException here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int intReturnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // update run on the business connection inside one transaction; the
                            // audit entries go to the user-center connection and stay even if this
                            // transaction is rolled back.
                            dbHelper.BeginTransaction();
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // Rows are chosen by name matching any entry in values; for example
                            // name "Code" with values [A01, A02] selects the Ids of the rows
                            // carrying either code, and each of them then receives the same
                            // single-pair change.
                            string[] ids = manager.GetProperties(name, values, POSPanDianSheetDetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string strOldValues = manager.GetUpdateLog(id, parameter);
                                intReturnValue += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strOldValues);
                            }
                            // Commit is reached only after the loop completes; an exception on any
                            // id skips it and goes to the catch, which rolls back every update
                            // made earlier in the loop.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="name">条件字段名</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameters">更新的数据项</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int intReturnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // ids is filled in one of two ways below, depending on whether name
                            // refers to the Id column or to some other column.
                            string[] ids = null;
                            // name is lowercased before the comparison, so "Id", "ID" and "id" all
                            // skip the lookup and use values directly as Ids, each turned into
                            // text with ToString and a null element kept as null; a null name
                            // throws NullReferenceException at ToLower, inside the transaction,
                            // and ends in the catch.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, POSPanDianSheetDetailEntity.FieldId);
                            else //说明是Id
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Per-id handling matches overload 03, but here it runs inside the
                            // transaction and applies a list of pairs, where overload 04 applies a
                            // single pair.
                            foreach (string id in ids)
                            {
                                string strOldValues = manager.GetUpdateLog(id, parameters);
                                intReturnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strOldValues);
                            }
                            // All per-id updates become durable together here; until this point
                            // the catch can still roll back the whole batch.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// 批量更新的方式是根据给定的ID字符数组，前台传进来的值。
        /// <summary>
        /// SetBatchProperties 根据ids批量设置属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="ids">Ids字符串数组</param>
        /// <param name="updateField">批量更新的字段</param>
        /// <param name="updateValues">批量更新的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log, so a null ids or updateValues throws
            // ArgumentNullException here, before the length check further down is reached.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int intReturnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // This start entry is written before any business work; the per-id entries
                    // follow inside the loop, so a failed batch still leaves this entry behind.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // ids and updateValues are paired by position and must have the same
                            // length; for example 3 ids with 2 values fail here. The check runs
                            // before BeginTransaction, so no business row has changed when it
                            // throws.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exId = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch is logged explicitly here and then passes through
                                // both catch blocks on its way out, each of which logs it as well.
                                BaseExceptionManager.LogException(userCenterDb, userInfo, exId);
                                throw exId;
                            }
                            dbHelper.BeginTransaction();
                            //根据业务主键进行处理的，直接对应赋值就可以了。
                            int i = 0; // Id的序号
                            // The counter i advances in step with the foreach, so the k-th id
                            // receives the k-th value; for example ids [7, 9] with values [A, B]
                            // set the column to A on row 7 and to B on row 9.
                            foreach (String id in ids)
                            {
                                // The same single-pair change is built once for the pre-update log
                                // and once for the write, so both describe the same column and
                                // value for this id.
                                string strOldValues = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                intReturnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strOldValues);
                                i++;
                            }
                            // Committing after the loop makes the whole batch succeed or fail
                            // together on the business side, while the per-id audit entries
                            // written inside the loop remain either way.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// 批量对应按编号更新属性值
        /// <summary>
        /// 批量对应按编号更新属性值
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="codes">字段编号数组</param>
        /// <param name="updateField">批量更新的字段</param>
        /// <param name="updateValues">批量更新的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // A null codes or updateValues array throws ArgumentNullException at this log line,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int intReturnValue = 0;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // The transaction starts before the loop, so all per-code updates
                            // commit together or are rolled back together by the catch.
                            dbHelper.BeginTransaction();
                            //根据业务主键进行处理的，直接对应赋值就可以了。
                            int i = 0; // Id的序号
                            // There is no length check here: updateValues needs at least as many
                            // entries as codes, otherwise updateValues[i] throws
                            // IndexOutOfRangeException inside the transaction and the catch rolls
                            // back the earlier updates; extra values beyond the number of codes
                            // are ignored.
                            foreach (String code in codes)
                            {
                                // Rows are addressed through their Code column directly with the
                                // pair-based SetProperty, without resolving Ids or calling
                                // GetUpdateLog first, so the audit entry records only the code,
                                // the field and the new value.
                                intReturnValue += manager.SetProperty(new KeyValuePair<string, object>(POSPanDianSheetDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return intReturnValue;
        }

        /// <summary>
        /// 取多属性01
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">属性集合</param>
        /// <param targetField="targetField">数据项名</param>
        /// <returns>数据项内容数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] strs;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // This is the same code-to-Id style lookup that SetProperty04 and
                            // BatchSetDeleteByCodes run internally; for example fieldName Code,
                            // values [A01, A02] and targetField Id return the Ids found for those
                            // codes.
                            strs = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return strs;

        }

        /// <summary>
        /// 取多属性02
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param targetField="targetField">数据项名</param>
        /// <returns>数据项内容数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] strs;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // Conditions here are a list of pairs, the same form SetProperty03
                            // uses to find the Ids it updates.
                            strs = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strs;
        }

        /// <summary>
        /// 新增
        /// 新增业务对象。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="业务对象实体"></param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>业务对象Id</returns>
        public string Add(BaseUserInfo userInfo, POSPanDianSheetDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // strReturnValue and statusCode get defaults up front; statusMessage is assigned only
            // on success, which is enough because every failure path ends in a rethrow and the out
            // values are never returned.
            string strReturnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // AddEntity's return value becomes the method's result and is also
                            // written into the audit entry below.
                            strReturnValue = manager.AddEntity(entity);
                            // The status code is the text form of StatusCode.OKAdd and is set only
                            // after AddEntity returns; the manager then turns that code into the
                            // message.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry follows the insert, so a failed insert leaves only
                            // the exception records and no audit entry.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + strReturnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturnValue;
        }

        /// <summary>
        /// 更新
        /// 更新业务对象。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="业务对象实体"></param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, POSPanDianSheetDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int intReturnValue = 0;
            statusCode = string.Empty;
            string strLogComment = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // GetUpdateLog runs before UpdateEntity, so anything it reads from the
                            // database still reflects the stored row rather than the values being
                            // written.
                            strLogComment = manager.GetUpdateLog(entity);
                            intReturnValue = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is read only for the audit text, after the update has
                            // already been written.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strLogComment);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 置删除状态01
        /// 置删除标志，删除业务对象。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param id="编号">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int intReturnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // For deletes by id the entry is written before the business connection even
                    // opens, so the request is recorded even if the delete fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // The id goes to the manager with a literal false second argument, and
                            // the result is the affected-row count it reports.
                            intReturnValue = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return intReturnValue;
        }

        /// <summary>
        /// 置删除状态02
        /// 置删除标志，删除业务对象。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param 条件="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // A null parameter.Value throws NullReferenceException at ToString here, before any
            // connection is opened; the same expression is evaluated again for the audit text
            // below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int intReturnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array so it goes through
                            // the same array-based SetDeleted overload that SetDeletedByCode uses.
                            intReturnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return intReturnValue;
        }

        /// <summary>
        /// 置删除状态03
        /// 置删除标志，删除业务对象。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param 条件="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int intReturnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // The whole list is passed together with a false argument, a different
                            // manager overload from the array form used by SetDeleted02 and
                            // SetDeletedByCode.
                            intReturnValue = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return intReturnValue;
        }

        /// <summary>
        /// 根据编号删除业务对象
        /// 置删除标志，删除业务对象。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param code="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int intReturnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // Builds the one-element condition Code = code; for example code "B07"
                            // marks deleted whichever rows the manager finds with that code.
                            intReturnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(POSPanDianSheetDetailEntity.FieldCode, code) });
                            // Unlike SetDeleted01 to 03, the audit entry here comes after the
                            // delete, so it is skipped when the delete throws.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return intReturnValue;
        }

        /// <summary>
        /// 批量新增业务对象
        /// 批增业务对象。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="业务对象实体数组"></param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>返回最后一个业务对象的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, POSPanDianSheetDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string strReturnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction spans all inserts: if the third of five entities
                            // fails, the catch rolls back the first two as well, though their
                            // audit entries in the user-center database remain.
                            dbHelper.BeginTransaction();
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            foreach (POSPanDianSheetDetailEntity entity in entities)
                            {
                                // strReturnValue is overwritten on each pass, so the method
                                // returns the value from the last entity added; with an empty
                                // array the loop does nothing and string.Empty is returned with
                                // status OKAdd, and a null array throws inside the try.
                                strReturnValue = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + strReturnValue + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The status values are set before the commit; if the commit throws,
                            // the exception propagates and the caller never receives them.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return strReturnValue;
        }

        /// <summary>
        /// 批量更新业务对象
        /// 批改业务对象。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param name="业务对象实体数组"></param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, POSPanDianSheetDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int intReturnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // Affected-row counts accumulate across entities; for example three
                            // entities each updating one row return 3, and an empty array returns
                            // 0 with status OKUpdate.
                            foreach (POSPanDianSheetDetailEntity entity in entities)
                            {
                                // Each entity's log text is built before its own UpdateEntity
                                // call, so it still reads the stored row from before that entity's
                                // write.
                                string strLogComment = manager.GetUpdateLog(entity);
                                intReturnValue += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + strLogComment);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return intReturnValue;
        }

        /// <summary>
        /// 批量置删除状态
        /// 删除业务对象。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param id="编号">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int intReturnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The Id list is joined into the audit text before the delete runs; a null ids
                    // array would already have thrown at the LogUtil line above.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // A single array-based SetDeleted call covers all ids, and the
                            // transaction around it lets the catch roll the whole batch back
                            // together if it throws.
                            dbHelper.BeginTransaction();
                            intReturnValue = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return intReturnValue;
        }

        /// <summary>
        /// 根据编号批量编号删除
        /// 删除业务对象。
        /// </summary>
        /// <param userInfo="userInfo">操作员信息</param>
        /// <param code="codes">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int intReturnValue = 0;
            // ids is declared outside the using blocks but is assigned and read only inside them.
            string[] ids = null;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetDetailManager manager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            //查询ID
                            ids = manager.GetProperties(POSPanDianSheetDetailEntity.FieldCode, codes, POSPanDianSheetDetailEntity.FieldId);
                            // The codes are turned into Ids before the transaction begins, so that
                            // read sits outside it; for example codes [A01, A02] yield the Ids the
                            // manager finds for them, and only those Ids are then marked deleted.
                            dbHelper.BeginTransaction();
                            intReturnValue = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // The audit entry follows the commit and lists the resolved Ids rather
                            // than the codes the caller sent, so it is written only when the
                            // delete has been committed.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return intReturnValue;
        }

    }
}
