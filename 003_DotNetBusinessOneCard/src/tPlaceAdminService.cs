/*
 * Serves the place-admin table over WCF: each public method takes the calling user, reads or
 * changes rows through tPlaceAdminManager on a business-database helper, and records an audit
 * entry and any exception through a second helper on the user-center database. Every call has the
 * same shape: StartDebug and a text log line, open the user-center helper, open the business
 * helper inside it, do the work, close both in finally blocks, then EndDebug. Methods that change
 * several rows wrap the business work in a transaction, while audit rows go through the other
 * connection outside it. No state carries between calls beyond the service name and two connection
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using DotNet.Business;
using DotNet.Utilities;
using System.ServiceModel;
using Newtonsoft.Json;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 地市管理
    /// Wcf 服务类
    /// tPlaceAdminService ,Web 访问服务接口的实现
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tPlaceAdminService : MarshalByRefObject, ItPlaceAdminService, ItPlaceAdminServiceAuto
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "tPlaceAdmin";

        /// <summary>
        /// 用户中心库连接	
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 主库连接	
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 查询

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that EndDebug needs when the method ends. EndDebug
            // is only reached after the using block finishes normally, so a call that throws never
            // records its end. Every method in this class keeps this same pairing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log line is written before either database is opened, so it appears even
            // when opening a connection fails. string.Join throws ArgumentNullException when
            // values is null, which ends the call here. An empty array logs as "in ()" and still
            // goes on to the query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // This empty table is replaced by the manager's result on the success path. If
            // anything throws, the exception leaves the method and this placeholder is never
            // returned.
            DataTable dt = new DataTable(tPlaceAdminEntity.TableName);

            // The user-center helper is created first and closed last, so it stays open for the
            // whole call. It carries both the audit entry and any exception log raised while the
            // business helper is working, which is why the business block is nested inside it.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    // The audit entry is written before the business connection is opened, so a
                    // read is recorded even if the query itself later fails.
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A second helper built from the business database type. The two helpers are
                    // created from separate DbType settings, so they may talk to different
                    // database engines.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The sort is always FieldSortCode in this overload; a caller has no
                            // way to choose another order. The manager selects rows whose
                            // fieldName value is one of values.
                            dt = manager.GetDataTable(fieldName, values, tPlaceAdminEntity.FieldSortCode);
                            // The name is set again because the manager's table may carry another
                            // name. A DataTable needs a non-empty TableName to be serialized into
                            // a WCF reply, and callers can rely on it matching
                            // tPlaceAdminEntity.TableName.
                            dt.TableName = tPlaceAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The user-center helper is still open here because the outer finally
                            // has not run yet, so the exception can be logged through it before it
                            // is rethrown.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs on success and on failure alike; Dispose from the
                            // enclosing using follows it.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures outside the business block, such as the audit entry or
                    // creating the business helper, logs them through the user-center helper and
                    // rethrows. It also receives whatever the inner catch rethrows and passes it
                    // on in turn.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Reached only when no exception was thrown, so dt here is always the manager's table
            // with its name reset.
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">要返回的列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode. For example, GetDataTable(user)
            // with no other arguments passes null for selectField and whereSql to the manager and
            // orders by the sort-code column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPlaceAdminEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tPlaceAdminEntity.TableName);

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // whereSql is handed to the manager as a raw condition string; this
                            // layer neither checks nor changes it.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tPlaceAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">查询条件列表</param>
        /// <param name="selectField">要返回的列</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString builds readable text for the log line only; the list
            // itself goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                // Same fallback as the whereSql overload: without a sort the rows come back
                // ordered by FieldSortCode.
                sort = tPlaceAdminEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tPlaceAdminEntity.TableName);

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The manager takes selectField before parameters, the reverse of this
                            // method's own parameter order, so both must stay in this position if
                            // the call is edited.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tPlaceAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 根据条件获取分页数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">要返回的列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Unlike the other table reads, sort is not defaulted here, so a null or empty sort
            // reaches DbLogic exactly as the caller gave it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(tPlaceAdminEntity.TableName);

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Paging goes straight to DbLogic with the table name and FieldId as
                            // the key column instead of through tPlaceAdminManager. recordCount is
                            // assigned by this out argument; every path that skips it ends in a
                            // throw. pageIndex, pageSize and group go through unchecked, so their
                            // ranges are whatever DbLogic accepts.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tPlaceAdminEntity.TableName, tPlaceAdminEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = tPlaceAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // The debug end is recorded only when the page was read; recordCount then holds the
            // count DbLogic reported.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        ///  获取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">编号</param>
        /// <returns>实体</returns>
        public tPlaceAdminEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager returns an entity, so for an id that matches no row
            // the caller gets whatever the manager returns for that case.
            tPlaceAdminEntity entity = null;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    // The audit label and the business lookup are separate steps; the entry is
                    // kept even when GetEntity later throws.
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // Looks the row up by its primary key; GetEntityByCode does the same
                            // by the code column.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tPlaceAdminEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Starts as null and is only replaced by the manager's result, so the same rule as
            // GetEntity holds for a code that matches nothing.
            tPlaceAdminEntity entity = null;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The manager resolves the code to an entity; this method adds only
                            // logging, connection handling and timing around it.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 根据编号获取Id值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>列值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned until the manager answers; the compiler accepts this because every
            // path that skips the assignment ends in a throw.
            string result;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // Reads the Id column of the row whose Code equals code, using the
                            // manager's single-condition GetProperty. The string is returned as
                            // the manager gives it, with no conversion or trimming.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tPlaceAdminEntity.FieldCode, code), tPlaceAdminEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>列值</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code
                            + "，获取 Name");
            string result;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // Same lookup as GetIdByCode with FieldName as the target column; only
                            // the column read differs.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tPlaceAdminEntity.FieldCode, code), tPlaceAdminEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">编号</param>
        /// <returns>列值</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The condition column here is FieldId, so this returns the same value
                            // as GetProperty(userInfo, Id, FieldName).
                            result = manager.GetProperty(new KeyValuePair<string, object>(tPlaceAdminEntity.FieldId, Id), tPlaceAdminEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 获取列属性

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">编号</param>
        /// <param name="targetField">获取列的字段名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // targetField is any column name the caller passes; it is forwarded to
                            // the manager without being checked against the entity's fields.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tPlaceAdminEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">获取列的字段名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null,
            // which ends the call before either connection is opened, so this overload cannot take
            // a null condition value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The single condition is passed through untouched; the manager
                            // decides which row's targetField is returned when several match.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">获取列的字段名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition list is logged as text first and then used unchanged for the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // Same as the single-condition overload but with all pairs of
                            // parameters as the condition.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置指定列的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">源数据列值</param>
        /// <param name="parameters">查询条件</param>
        /// <returns>返回影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join is not used here, so an empty parameters list still reaches the manager;
            // what it does with no columns to set is up to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written at this point; for writes the entry comes after
                    // the change succeeds.
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so any reading it does of the
                            // stored row sees the values before this update, and its text can
                            // describe the change.
                            string newValues = manager.GetUpdateLog(id, parameters);
                            // A single update on one id, so no transaction is opened; result is
                            // the row count the manager reports.
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager log = BaseLogManager.Instance;
                            // The audit entry is added only after the update has succeeded, so a
                            // failed update leaves an exception log but no audit row.
                            log.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + newValues);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置指定列的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">需要修改字段与值的列表</param>
        /// <returns>返回影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件："
                          + "（" + ConvertUtil.ParametersToString(whereParameter) + "），更新："
                          + "（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The condition is first resolved to one Id through GetProperty, and
                            // that Id is what gets updated and logged. If several rows meet
                            // whereParameter, only the row whose Id GetProperty returns is
                            // changed.
                            string strId = manager.GetProperty(whereParameter, tPlaceAdminEntity.FieldId);
                            // Built from strId, not from whereParameter, so the log text and the
                            // update refer to the same row.
                            string newValues = manager.GetUpdateLog(strId, parameters);
                            result = manager.SetProperty(strId, parameters);
                            BaseLogManager log = BaseLogManager.Instance;
                            log.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + strId + ")：" + newValues);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置指定列的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="parameters">需要修改字段与值的列表</param>
        /// <returns>返回影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（："
                          + ConvertUtil.ParametersToString(whereParameters) + "），更新："
                          + "（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // All matching ids are read first, then each one is updated with the
                            // same parameters. result adds up what each call reports, so three
                            // matching ids of one row each give 3.
                            string[] strIds = manager.GetProperties(whereParameters, tPlaceAdminEntity.FieldId);
                            // No transaction wraps this loop: if the update of the second id
                            // throws, the first id stays changed and its audit row stays written.
                            // An empty id array skips the loop and returns 0 with no audit row.
                            foreach (string id in strIds)
                            {
                                string newValues = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager log = BaseLogManager.Instance;
                                // One audit row per id, each holding the change text gathered for
                                // that id before its update.
                                log.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + newValues);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置指定列的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">源数据列名</param>
        /// <param name="values">源数据列值数组</param>
        /// <param name="parameter">要修改列名与值</param>
        /// <returns>返回影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件："
                    + "（" + name + ":" + string.Join(",", values) + "），更新："
                    + "（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction is begun before the id lookup, so the lookup and
                            // every per-id update run inside it, and a failure on any id rolls
                            // back all business changes made by this call.
                            dbHelper.BeginTransaction();
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // Rows whose name column equals any of values are resolved to their
                            // ids; the update then works id by id.
                            string[] strIds = manager.GetProperties(name, values, tPlaceAdminEntity.FieldId);
                            foreach (string id in strIds)
                            {
                                string newValues = manager.GetUpdateLog(id, parameter);
                                // Each id is updated with the same single column and value; result
                                // is the sum of reported rows.
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager log = BaseLogManager.Instance;
                                // Audit rows go through dbHelperUserCenter, outside the business
                                // transaction, so rows already added for earlier ids remain if a
                                // later id fails and the business changes roll back.
                                log.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + newValues);
                            }
                            // Commit comes after the loop, so the business changes become visible
                            // only when every id has been updated.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes before the exception is logged, so the business
                            // connection is released from the transaction first.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置指定列的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">源数据列名</param>
        /// <param name="values">源数据列值数组</param>
        /// <param name="parameters">要修改列名与值数组</param>
        /// <returns>返回影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件："
                          + "（" + name + ":" + string.Join(",", values) + "），更新："
                          + "（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            string[] strIds = null;
                            // The column name is compared with "id" after ToLower, so "Id", "ID"
                            // and "id" all take the shortcut; name must not be null, or ToLower
                            // throws. With the shortcut, values are used as ids directly and no
                            // lookup runs: values {5, null} become the ids "5" and null.
                            if (name.ToLower() != "id")
                                strIds = manager.GetProperties(name, values, tPlaceAdminEntity.FieldId);
                            else
                                strIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // From here on both branches behave alike: each id gets all pairs of
                            // parameters inside the transaction begun above.
                            foreach (string id in strIds)
                            {
                                string newValues = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager log = BaseLogManager.Instance;
                                log.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + newValues);
                            }
                            // One commit for the whole set; the return value is the sum of rows
                            // each SetProperty reported.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置批量属性值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">源数据 Id 数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： "
                        + "条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // The count of affected rows starts at zero and only grows inside the loop.
            int result = 0;
            
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    // This audit entry marks the start and is written before any update, so it
                    // stays in place even when the batch later fails and rolls back.
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The two arrays are paired by position and must be the same length.
                            // With ids {"a","b"} and updateValues {"x"} this check throws before
                            // the transaction is begun and no row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                                throw ex;
                            }
                            // The transaction is begun only after the length check passes, and it
                            // covers every update in the loop.
                            dbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // index pairs ids[i] with updateValues[i]: with ids {"a","b"} and
                                // updateValues {"1","2"}, row a gets updateField = "1" and row b
                                // gets "2". The same single pair is used for the log text and for
                                // the update.
                                string newValues = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager log1 = BaseLogManager.Instance;
                                // Per-row audit entries go through the user-center helper and are
                                // not undone by a business rollback.
                                log1.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + newValues);
                                index++;
                            }
                            // Commit makes all paired updates visible together; result is the
                            // total of rows reported by each SetProperty.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置批量属性值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">源数据 编号 数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： "
                        + "条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 "
                        + string.Join(",", updateValues) + "）");
            // Counts rows updated across all codes.
            int result = 0;
         
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // There is no length check here: if updateValues is shorter than
                            // codes, updateValues[index] throws IndexOutOfRangeException inside
                            // the transaction and every update so far rolls back. Values beyond
                            // the number of codes are never read.
                            dbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Updates by the code condition directly through the manager's
                                // two-pair SetProperty, with no Id lookup and no GetUpdateLog
                                // text. The audit row below records the code, column and new value
                                // instead.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tPlaceAdminEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),
                                        "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            // A single commit for all codes; nothing is committed if any code's
                            // update throws.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 获取列值数组

        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件列值数组</param>
        /// <param name="targetField">获取列的字段名</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws when values is null, so a null array ends the call at this log
            // line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in " + "(" + string.Join(",", values) + ")" + "，获取列数组：" + targetField);
            string[] result;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The manager returns the targetField values of rows whose fieldName
                            // is one of values; the array is passed back as given.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">获取列的字段名</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // Same as GetProperties01 but with a list of column-value pairs as the
                            // condition instead of one column and a value list.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 增删改

        /// <summary>
        /// 新增一个实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>Id 标识</returns>
        public string Add(BaseUserInfo userInfo, tPlaceAdminEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            // result and statusCode start empty; statusMessage has no start value, which the
            // compiler allows because the only returning path assigns it and every other path
            // throws.
            string result = string.Empty;
            statusCode = string.Empty;
            
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The new Id comes from the manager's AddEntity. The status code and
                            // message are set only after it returns, so a failed insert reaches
                            // the caller as an exception, never as a failure status code.
                            result = manager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up by the manager from the status code string
                            // just set.
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager log = BaseLogManager.Instance;
                            // The audit row is written after the insert and carries the new Id.
                            log.Add(dbHelperUserCenter, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tPlaceAdminEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the update log text so it can be added to the audit row after the update.
            string strLog = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The log text is built from the entity before UpdateEntity runs, so
                            // any comparison it makes against the stored row sees the old values.
                            strLog = manager.GetUpdateLog(entity);
                            // result is the row count UpdateEntity reports, passed back unchanged.
                            result = manager.UpdateEntity(entity);
                            
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager log = BaseLogManager.Instance;
                            // The audit row is written only after a successful update and names
                            // the entity's Id together with the change text.
                            log.Add(dbHelperUserCenter, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">编号</param>
        /// <returns>返回影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    // The delete-flag methods write their audit entry before the change, so the
                    // request is recorded even when the change fails.
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The false argument is passed to the manager's SetDeleted as given;
                            // the overload taking one KeyValuePair below passes no such argument.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件字段值</param>
        /// <returns>返回影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws when the value is null, so such a call ends here
            // before any connection or audit entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // Every row meeting the single condition is handed to the manager in
                            // one call; no transaction is opened here.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件字段值</param>
        /// <returns>返回影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The condition list goes to the manager with false, as in the id
                            // overload.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // Marks rows by the code column through the single-condition
                            // SetDeleted. The audit entry follows the change, so unlike the other
                            // SetDeleted overloads it is written only on success.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(tPlaceAdminEntity.FieldCode, code));
                            BaseLogManager log = BaseLogManager.Instance;
                            log.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 新增一批实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>最后新增实体的 Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tPlaceAdminEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            // Stays string.Empty when entities is empty, since the loop then never assigns it.
            string result = string.Empty;
            statusCode = string.Empty;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // Every entity is added inside one transaction. result is overwritten
                            // each time, so with three entities the Id of the third is returned,
                            // and with an empty array string.Empty comes back while statusCode is
                            // still OKAdd.
                            foreach (tPlaceAdminEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                BaseLogManager log = BaseLogManager.Instance;
                                // Audit rows are written per entity through the user-center
                                // helper, outside the transaction, so entries for entities added
                                // before a failure remain after the rollback.
                                log.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit comes after the status values are set; if the commit
                            // throws, the exception reaches the caller instead of those values.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新一批实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tPlaceAdminEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // result sums the row counts UpdateEntity reports, so two entities
                            // updating one row each return 2. Each entity's log text is taken just
                            // before its own update.
                            foreach (tPlaceAdminEntity entity in entities)
                            {
                                string strLog = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                BaseLogManager log = BaseLogManager.Instance;
                                log.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + strLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // One commit for the whole array; a failure on any entity rolls back
                            // all of them.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">主键数组</param>
        /// <returns>返回影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws when ids is null, ending the call before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
                        
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager log = BaseLogManager.Instance;
                    // The whole id list is recorded in one audit row before the change is
                    // attempted.
                    log.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // A single manager call takes the whole id array; the transaction
                            // around it makes the change all-or-nothing for this call.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编号数组</param>
        /// <returns>返回影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the using blocks so the later log call and the transaction code
            // share the ids resolved from the codes.
            string[] ids = null;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tPlaceAdminManager manager = new tPlaceAdminManager(dbHelper, userInfo);
                            // The codes are turned into ids before the transaction is begun, so
                            // this read is not part of it; only the delete-flag change is rolled
                            // back on failure.
                            ids = manager.GetProperties(tPlaceAdminEntity.FieldCode, codes, tPlaceAdminEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // Uses the same id-array SetDeleted with false as BatchSetDelete, once
                            // the codes are resolved.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            BaseLogManager log = BaseLogManager.Instance;
                            // The audit entry is written after commit and lists the resolved ids
                            // rather than the codes received, so it is absent when the change
                            // fails.
                            log.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The returned count is what the manager's SetDeleted reported for the resolved ids.
            return result;
        }

        #endregion

    }
}
