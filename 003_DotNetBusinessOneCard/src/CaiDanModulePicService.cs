/*
 * Serves CaiDanModulePic records over WCF by wrapping CaiDanModulePicManager and DbLogic calls in
 * one fixed pattern of timing, logging, two database connections and error handling. Every public
 * method starts a debug timer and writes a text log line. It then opens a helper on the
 * user-center database, used only for audit entries and exception logging, and inside it a second
 * helper on the business database, where the manager reads or writes the rows. Any exception is
 * handed to BaseExceptionManager through the user-center helper and rethrown, and both helpers are
 * closed in finally blocks. Transactions, where present, cover only the business connection, so
 * audit entries sit outside them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.ServiceModel;

using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// CaiDanModulePicService:WCF服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CaiDanModulePicService : MarshalByRefObject, ICaiDanModulePicService, ICaiDanModulePicServiceAuto
    {
        #region 获取数据表
        /// <summary>
        /// 获取数据表(根据条件检索方式，获取数据表DataTable)01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">数据表的字段名</param>
        /// <param name="values">检索该字段的值数组</param>
        /// <returns>数据表DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes at the end of the method.
            // EndDebug sits after the using block, so a call that throws never reaches it and only
            // successful calls are closed off by the timer.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo must be non-null because RealName is read directly. string.Join throws
            // ArgumentNullException for a null values array, so such a call fails here, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            
            // The empty table is only a default. On success it is always replaced by the manager's
            // result, and every failure path throws, so this initial instance is never returned
            // itself.
            DataTable dt = new DataTable(CaiDanModulePicEntity.TableName);
            // The outer helper targets the database chosen by BaseSystemInfo.UserCenterDbType. In
            // this method it is used only to open, write the audit entry, log exceptions and
            // close; it never touches CaiDanModulePic rows.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first because the audit call below and
                    // the exception logging in both catch blocks go through it. If this Open
                    // throws, the outer catch still passes the exception to LogException with this
                    // helper.
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit call comes before the business query, so it is made even when the
                    // query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center one so that the
                    // user-center connection is still open while the query runs and any error can
                    // be logged through it.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The manager is built on the business helper and the caller's
                            // identity; it is created per call and not shared between methods or
                            // calls.
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // Runs the lookup the log line describes as fieldName in (values),
                            // always ordered by the entity's SortCode field; this overload gives
                            // the caller no choice of order. For example fieldName "Code" with
                            // values {"A","B"} asks for the rows whose Code is A or B, in SortCode
                            // order.
                            dt = caiDanModulePicManager.GetDataTable(fieldName, values, CaiDanModulePicEntity.FieldSortCode);
                            // The table name is set again on the returned table so it always
                            // carries CaiDanModulePicEntity.TableName. A DataTable with an empty
                            // TableName cannot be serialized, which matters for a result sent back
                            // through a WCF service.
                            dt.TableName = CaiDanModulePicEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side errors are logged through the user-center helper, not
                            // the business one. After the rethrow the same exception reaches the
                            // outer catch, which passes it to LogException a second time.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query succeeded or threw; the using block then disposes the helper
                            // as well.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch receives failures from opening the user-center connection or
                    // writing the audit entry, plus every exception rethrown from the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed only after the inner block has
                    // finished, so it stays available for logging throughout the business work.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表(根据条件检索方式，获取数据表DataTable)02
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">返回的字段，多个字段用逗号隔开，如为NULL,返回全部字段</param>
        /// <param name="whereSql">SQL检索条件，如 NAME LIKE '%x%'，不需要带 WHERE 关键字</param>
        /// <param name="sort">排序：字段1 desc( 或 asc)，字段2 asc(或 desc)</param>
        /// <returns>数据表DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" +
                selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the SortCode field. Any non-empty value is passed
            // through unchanged as the ORDER BY body, for example "Name desc, SortCode asc".
            if (string.IsNullOrEmpty(sort))
            {
                sort = CaiDanModulePicEntity.FieldSortCode;
            }
            // As in the first overload, this default table is always replaced on success.
            DataTable dt = new DataTable(CaiDanModulePicEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit label "获取数据表02" distinguishes this overload from the other
                    // GetDataTable calls in the audit trail.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // selectField and whereSql go to the manager exactly as received. Per
                            // the parameter docs a null selectField returns all columns, and
                            // whereSql is SQL text without the WHERE keyword that is not altered
                            // here, so the caller's text reaches the manager as written.
                            dt = caiDanModulePicManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = CaiDanModulePicEntity.TableName;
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
            return dt;
        }


        /// <summary>
        /// 获取数据表(根据键值对格式检索方式，获取数据表DataTable)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">键值对格式检索条件集合</param>
        /// <param name="selectField">返回的字段，多个字段用逗号隔开，如为NULL,返回全部字段</param>
        /// <param name="sort">排序SQL语句(不带ORDER BY)，如为NULL,默认按SortCode排序</param>
        /// <returns>数据表DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key-value pairs only for the text log;
            // the pairs themselves go to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" +
                selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Only a null or empty sort is replaced; a caller-supplied order is kept, unlike the
            // fieldName/values overload, which always sorts by SortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CaiDanModulePicEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(CaiDanModulePicEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // The manager takes selectField, parameters, sort in that order, which
                            // differs from this method's own parameter order; the pairs form the
                            // filter.
                            dt = caiDanModulePicManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = CaiDanModulePicEntity.TableName;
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
            return dt;
        }

        /// <summary>
        /// 分页获取数据表(根据检索条件和排序方式，返回分页的检索结果到一个表对象)01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="recordCount">总行数</param>
        /// <param name="sort">排序：字段1 desc( 或 asc)，字段2 asc(或 desc)</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">返回的字段，多个字段用逗号隔开，如为NULL,返回全部字段</param>
        /// <param name="whereSql">SQL检索条件，如 NAME LIKE '%x%'，不需要带 WHERE 关键字</param>
        /// <param name="group">分组：GROUP BY</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageIndex is written to the text log but pageSize is not, so the log alone does not
            // show how many rows a page held.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" +
                selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dt = new DataTable(CaiDanModulePicEntity.TableName);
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
                            // Paging bypasses the manager and goes straight to DbLogic with the
                            // table name and the Id field. sort is not defaulted here, so an empty
                            // sort reaches DbLogic as it came. recordCount receives the total row
                            // count (per its doc) while the table holds one page, e.g. 53 matching
                            // rows with pageSize 10 give recordCount 53.
                            dt = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, CaiDanModulePicEntity.TableName, CaiDanModulePicEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The returned page is renamed like the full tables so it serializes
                            // under the same table name.
                            dt.TableName = CaiDanModulePicEntity.TableName;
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
            // recordCount is an out parameter, so it must be assigned before any normal return;
            // the DbLogic call assigns it, and every path that skips that call throws instead.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 获取CaiDanModulePic实体
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>CaiDanModulePic实体</returns>
        public CaiDanModulePicEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // entity stays null only until the manager call; whatever the manager returns for an
            // id, including for one that matches nothing, is returned unchanged.
            CaiDanModulePicEntity entity = null;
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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // The lookup is by primary key through the manager; no transaction is
                            // needed for this single read.
                            entity = caiDanModulePicManager.GetEntity(id);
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

        #region 获取CaiDanModulePic实体(根据Code)
        /// <summary>
        /// 取实体(根据Code)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>CaiDanModulePic实体</returns>
        public CaiDanModulePicEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Same shape as GetEntity, but the lookup key is the Code column rather than the
            // primary key.
            CaiDanModulePicEntity entity = null;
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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // Uniqueness of Code is not checked here, so for a duplicated code the
                            // caller receives whichever entity the manager returns.
                            entity = caiDanModulePicManager.GetEntityByCode(code);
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

        #region 获取Id(根据Code)
        /// <summary>
        /// 获取 Id(根据Code)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // result has no initializer; it is still definitely assigned at the return because the
            // only normal path runs through the manager call and every other path throws.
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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // Reads one column through GetProperty: the pair (FieldCode, code) is
                            // the filter and FieldId is the column returned, e.g. code "M01"
                            // returns the Id of the row whose Code is M01.
                            result = caiDanModulePicManager.GetProperty(new KeyValuePair<string, object>(CaiDanModulePicEntity.FieldCode, code), CaiDanModulePicEntity.FieldId);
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

        #region 获取Name(根据Code)
        /// <summary>
        /// 获取 Name(根据Code)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // Same single-column read as GetIdByCode, but returning the Name
                            // column for the row matched by Code.
                            result = caiDanModulePicManager.GetProperty(new KeyValuePair<string, object>(CaiDanModulePicEntity.FieldCode, code), CaiDanModulePicEntity.FieldName);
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

        #region 获取Name(根据Id)
        /// <summary>
        /// 获取 Name(根据Id)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">编号</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // The filter pair uses the Id column with the Id argument, and the
                            // Name column is returned; the parameter name Id is used as the value
                            // only.
                            result = caiDanModulePicManager.GetProperty(new KeyValuePair<string, object>(CaiDanModulePicEntity.FieldId, Id), CaiDanModulePicEntity.FieldName);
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

        #region 获取单一属性(GetProperty)

        /// <summary>
        /// 获取单一属性值(根据Id三元运算设置属性指定)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">ID</param>
        /// <param name="targetField">获取属性值</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // targetField is any column name the caller sends; it is passed to the
                            // manager as the column to read for the row whose Id equals id.
                            result = caiDanModulePicManager.GetProperty(new KeyValuePair<string, object>(CaiDanModulePicEntity.FieldId, id), targetField);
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

        /// <summary>
        /// 获取单一属性值(根据条件三元运算设置属性指定)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">三元运算条件</param>  
        /// <param name="targetField">获取属性值</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is rendered as Key=Value for the text log, so
            // parameter.Value.ToString() throws NullReferenceException for a null Value and the
            // call fails here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // The caller's single pair is used as the filter as it is, with no
                            // default column.
                            result = caiDanModulePicManager.GetProperty(parameter, targetField);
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

        /// <summary>
        /// 获取单一属性值(根据条件键值对格式获取数据)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">键值对格式检索条件集合</param>
        /// <param name="targetField">获取属性值</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString takes the whole list here; the same helper is also
            // called with a single pair elsewhere in the class.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // All pairs are passed to the manager as one condition list; how they
                            // combine is decided by the manager.
                            result = caiDanModulePicManager.GetProperty(parameters, targetField);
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

        #endregion 获取单一属性(GetProperty)

        #region 设置CaiDanModulePic属性(SetProperty)

        /// <summary>
        /// 设置CaiDanModulePic属性(根据Id)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">ID</param>
        /// <param name="parameters">列值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // result starts at 0 but is always overwritten by the manager's count on the success
            // path.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written right after opening; for property writes the audit
                    // is added only after the update succeeds, carrying the change description.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // GetUpdateLog is called before SetProperty, so anything it reads from
                            // the row reflects the values before this update; swapping the two
                            // calls would describe the row after the change.
                            string updateLog = caiDanModulePicManager.GetUpdateLog(id, parameters);
                            // Returns the manager's affected-row count. No transaction is opened,
                            // so the update is not grouped with anything else.
                            result = caiDanModulePicManager.SetProperty(id, parameters);
                            // The audit text joins the Id and the change description computed
                            // earlier; it is skipped if the update throws.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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


        /// <summary>
        /// 设置CaiDanModulePic属性(根据条件)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">三元运算条件(二进制符合)</param>
        /// <param name="parameters">列值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the new values are rendered for the text log before any
            // database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            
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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // The condition is first reduced to one Id via GetProperty on FieldId,
                            // and both the change log and the update then work by that Id, not by
                            // the condition. If several rows match, only the Id the manager
                            // returns is updated; if none match, whatever it returns for id is
                            // passed on unchanged.
                            string id = caiDanModulePicManager.GetProperty(whereParameter, CaiDanModulePicEntity.FieldId);
                            // As in the Id overload, the change description is taken before the
                            // write so it reflects the earlier state of the row.
                            string updateLog = caiDanModulePicManager.GetUpdateLog(id, parameters);
                            result = caiDanModulePicManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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


        /// <summary>
        /// 设置CaiDanModulePic属性(根据条件)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">检索条件IList</param>
        /// <param name="parameters">列值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            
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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // Collects every matching Id first, then updates them one by one;
                            // result sums the per-row counts, e.g. three matching Ids each
                            // updating one row return 3, and an empty Id array returns 0.
                            string[] ids = caiDanModulePicManager.GetProperties(whereParameters, CaiDanModulePicEntity.FieldId);
                            // No transaction is begun here, so if an update fails midway the rows
                            // already updated by this loop are not rolled back by this method,
                            // unlike the name/values overloads below.
                            foreach (string id in ids)
                            {
                                string updateLog = caiDanModulePicManager.GetUpdateLog(id, parameters);
                                result += caiDanModulePicManager.SetProperty(id, parameters);
                                // One audit entry per Id, each written after that Id's own update.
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

        /// <summary>
        /// 设置CaiDanModulePic属性(根据条件更新相同的值)01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件键名</param>
        /// <param name="values">条件键值</param>
        /// <param name="parameter">需更新的列值对</param>
        /// <returns>整型,返回操成功的记录行数，如果为 -1 则表示失败</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // result accumulates across Ids, so it must start at 0 rather than be assigned once.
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
                            // The transaction is opened on the business helper before the Id
                            // lookup, so the lookup, every per-Id update and the commit share one
                            // transaction; the audit writes on dbHelper are not part of it.
                            dbHelperBusiness.BeginTransaction();
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // GetProperties with name and values resolves which Ids to touch;
                            // every one of them receives the same single column/value pair.
                            string[] ids = caiDanModulePicManager.GetProperties(name, values, CaiDanModulePicEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This overload passes a single pair to GetUpdateLog and
                                // SetProperty instead of a list.
                                string updateLog = caiDanModulePicManager.GetUpdateLog(id, parameter);
                                result += caiDanModulePicManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit runs only after every Id has been updated; any exception in
                            // the loop goes to the catch, which undoes the whole set.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback is the first step of the catch so the business changes are
                            // undone before the exception is logged and rethrown.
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

        /// <summary>
        /// 设置CaiDanModulePic属性(根据条件更新多个值)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件键名</param>
        /// <param name="values">条件键值</param>
        /// <param name="parameters">需更新的列值对</param>
        /// <returns>整型,返回操成功的记录行数，如果为 -1 则表示失败</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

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
                            // Opened right after the business connection, as in the single-pair
                            // overload, so the Id resolution below is inside the transaction too.
                            dbHelperBusiness.BeginTransaction();
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            string[] ids = null;
                            // When name lowercases (with the current culture) to "id", the values
                            // are taken as the Ids directly and no lookup query runs; otherwise
                            // the Ids are resolved through GetProperties. For example name "Id"
                            // with values {7, "A2", null} gives ids {"7", "A2", null}. A null name
                            // throws at ToLower inside the try, so the transaction is rolled back
                            // and the exception logged.
                            if (name.ToLower() != "id")
                                ids = caiDanModulePicManager.GetProperties(name, values, CaiDanModulePicEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (string id in ids)
                            {
                                string updateLog = caiDanModulePicManager.GetUpdateLog(id, parameters);
                                // The counts sum as in the list-condition overload, but here
                                // inside one transaction, so a failure keeps none of them.
                                result += caiDanModulePicManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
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

        /// <summary>
        /// 设置CaiDanModulePic属性(批量设置)，按Id序号设置一一对应值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">IDs</param>
        /// <param name="updateField">需更新的字段名</param>
        /// <param name="updateValues">需更新的字段值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log, so a null ids or updateValues throws here
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The start entry is written before the length check, so even a call rejected
                    // by that check leaves a start record.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // The two arrays are paired by position, so their lengths must match.
                            // The check runs before BeginTransaction, so a mismatch, e.g. 3 ids
                            // with 2 values, throws before any row is written.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after validation and covers every per-Id
                            // update in the loop.
                            dbHelperBusiness.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids, e.g. ids
                            // {"a","b"} with values {"x","y"} set the column to "x" on a and "y"
                            // on b.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each pair is built from updateField and the value at i, and the
                                // change log is computed before the write so it reflects the prior
                                // state.
                                string updateLog = caiDanModulePicManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += caiDanModulePicManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // i must advance once per id, after that id's write and audit, or
                                // values would shift onto the wrong rows.
                                i++;
                            }
                            // Commit follows the loop, so the whole batch is kept or undone
                            // together on the business connection.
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


        /// <summary>
        /// 设置CaiDanModulePic属性(批量设置,根据Code)，按序号设置一一对应值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">Code数组</param>
        /// <param name="updateField">需设置的字段名</param>
        /// <param name="updateValues">需更新的字段值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unlike SetBatchProperties, no start audit entry is written; audit entries come only
            // from the per-code updates.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // There is no length check here: values are indexed by each code's
                            // position, so if updateValues is shorter than codes the first missing
                            // index throws IndexOutOfRangeException inside the transaction and
                            // every earlier update is rolled back; extra values are ignored.
                            dbHelperBusiness.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by the Code condition directly through the pair overload
                                // of SetProperty, with no Id lookup and no change log; the audit
                                // entry records the code, field and new value instead. result sums
                                // the manager's counts across codes.
                                result += caiDanModulePicManager.SetProperty(new KeyValuePair<string, object>(CaiDanModulePicEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // i advances in lockstep with the foreach over codes so code k
                                // receives updateValues[k].
                                i++;
                            }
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

        #region 获取 CaiDanModulePic 多个属性

        /// <summary>
        /// 获取 CaiDanModulePic 多个属性(根据条件键值对)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">条件键名</param>
        /// <param name="values">条件为字段的值数组</param>
        /// <param name="targetField">返回的字段名</param>
        /// <returns>字段值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The values array is joined for the text log, so it must be non-null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            
            string[] result;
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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // Returns one targetField value per row the manager matches; the same
                            // manager lookup turns codes or names into Ids inside SetProperty04
                            // and BatchSetDeleteByCodes.
                            result = caiDanModulePicManager.GetProperties(fieldName, values, targetField);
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


        /// <summary>
        /// 获取 CaiDanModulePic 多个属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">检索条件List</param>
        /// <param name="targetField">返回的字段名</param>
        /// <returns>字段值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            
            string[] result;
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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // The condition list goes to the manager unchanged and the resulting
                            // array is returned as the manager built it.
                            result = caiDanModulePicManager.GetProperties(whereParameters, targetField);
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

        #region 新增CaiDanModulePic(Add)

        /// <summary>
        /// 新增一条CaiDanModulePic记录
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">业务实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息(成功或错误详细信息)</param>
        /// <returns>业务主键</returns>
        public string Add(BaseUserInfo userInfo, CaiDanModulePicEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            string result = string.Empty;
            // statusCode is set to empty first so the out parameter is assigned; statusMessage is
            // assigned only on success, which compiles because every failure path throws.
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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // AddEntity returns the new record's key as a string; it becomes the
                            // method's return value and goes into the audit entry.
                            result = caiDanModulePicManager.AddEntity(entity);
                            // Once AddEntity returns, the status code is always OKAdd; a failure
                            // surfaces as an exception, not as another status code.
                            statusCode = StatusCode.OKAdd.ToString();
                            // GetStateMessage turns the status code into the message returned
                            // through the out parameter.
                            statusMessage = caiDanModulePicManager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert, so a failed insert
                            // leaves no "新增实体" entry, only the exception log.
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

        #region 更新CaiDanModulePic(Update)

        /// <summary>
        /// 更新一条CaiDanModulePic记录
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">业务实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息(成功或错误详细信息)</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, CaiDanModulePicEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // updateLog is declared outside the using blocks but is only filled and read inside
            // the inner try.
            string updateLog = string.Empty;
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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // The change description is taken from the entity before UpdateEntity
                            // writes it, so anything it reads from the stored row predates the
                            // update.
                            updateLog = caiDanModulePicManager.GetUpdateLog(entity);
                            result = caiDanModulePicManager.UpdateEntity(entity);
                            // If UpdateEntity returns 0 without throwing, for example for an Id
                            // that matches no row, the status is still OKUpdate; the row count in
                            // the return value is the only sign of that.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = caiDanModulePicManager.GetStateMessage(statusCode);
                            // The audit entry is written only after a successful update and
                            // includes the entity's Id and the change description.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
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

        #region 删除 CaiDanModulePic (SetDeleted)

        #region 设置删除状态(主键)

        /// <summary>
        /// 设置删除状态(逻辑删除，并非直接Delete，可恢复)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">记录ID</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For this delete the audit entry goes in before the business call, so it
                    // records the request with its Id even if marking the row then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // Per the summary the row is only flagged, not removed; the manager's
                            // affected-row count is returned and no transaction is opened for this
                            // single call.
                            result = caiDanModulePicManager.SetDeleted(id);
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

        #region 设置删除状态(键值对)

        /// <summary>
        /// 设置删除状态(逻辑删除，并非直接Delete，可恢复)02，根据单一条件置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">单一条件的参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is rendered as Key=Value in both the text log and the audit
                    // entry, so the Value needs a non-null ToString for either to succeed.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // The single pair is wrapped in a one-element array to fit the
                            // manager's SetDeleted overload for condition arrays, e.g. (Code,
                            // "M01") marks the rows whose Code is M01.
                            result = caiDanModulePicManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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

        #region 设置删除状态(键值对List)

        /// <summary>
        ///  设置删除状态(逻辑删除，并非直接Delete，可恢复)03，根据多个条件设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">键值对格式检索条件集合</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The whole condition list is rendered for both logs, and the audit call
                    // precedes the delete.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // The list goes to the manager as one set of conditions, and the
                            // manager's affected-row count is returned.
                            result = caiDanModulePicManager.SetDeleted(parameters);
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

        #endregion 设置删除状态(键值对List)

        #region 设置删除状态(根据Code)

        /// <summary>
        /// 设置删除状态(根据Code)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // Builds a one-element condition on the Code column, the same array
                            // form as the single-pair overload, so rows are flagged by Code
                            // without looking up their Ids first.
                            result = caiDanModulePicManager.SetDeleted(new KeyValuePair<string, object>[] { 
                                new KeyValuePair<string, object>(CaiDanModulePicEntity.FieldCode, code) });
                            // Unlike the other single deletes, the audit call comes after the
                            // manager call, so it is skipped when the delete throws.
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

        #endregion

        #region 批量新增

        /// <summary>
        /// 批量新增CaiDanModulePic记录
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息(成功或错误详细信息)</param>
        /// <returns>业务主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, CaiDanModulePicEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            string result = string.Empty;
            // statusCode is assigned up front for the compiler; statusMessage is set only inside
            // the try, which is enough because every failure path throws.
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
                            // One transaction covers all inserts: if any AddEntity throws, the
                            // catch rolls back the rows added before it.
                            dbHelperBusiness.BeginTransaction();
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            foreach (CaiDanModulePicEntity entity in entities)
                            {
                                // result is overwritten on each pass, so the method returns only
                                // the key of the last entity added, e.g. three entities return the
                                // third new key; an empty array returns string.Empty with status
                                // OKAdd.
                                result = caiDanModulePicManager.AddEntity(entity);
                                // Audit entries are written during the loop through dbHelper,
                                // outside the business transaction, so they are issued before the
                                // commit and whether or not it happens.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = caiDanModulePicManager.GetStateMessage(statusCode);
                            // Commit comes after the status message is built, so GetStateMessage
                            // runs inside the open transaction and an error from it also rolls
                            // back the inserts.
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

        #region 批量更新

        /// <summary>
        /// 批量更新CaiDanModulePic记录
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">业务实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息(成功或错误详细信息)</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, CaiDanModulePicEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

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
                            // As in BatchAdd, the transaction spans the whole loop so the batch of
                            // updates is kept or undone together.
                            dbHelperBusiness.BeginTransaction();
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            foreach (CaiDanModulePicEntity entity in entities)
                            {
                                // The change description is taken per entity before its own
                                // update.
                                string updateLog = caiDanModulePicManager.GetUpdateLog(entity);
                                // result sums the counts, e.g. two entities each matching one row
                                // return 2; an empty array returns 0 with status OKUpdate.
                                result += caiDanModulePicManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = caiDanModulePicManager.GetStateMessage(statusCode);
                            // Commit follows the status message, so a failure while building the
                            // message rolls back every update.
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

        #region 批量删除 CaiDanModulePic (SetDeleted)

        #region 批量设置删除状态(主键数组)

        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids is joined for the text log and the audit text, so a null array throws before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry lists every Id before any row is touched.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // BeginTransaction directly wraps the single SetDeleted call on the
                            // whole Id array, so if that call throws the rollback discards any
                            // rows it had already flagged.
                            dbHelperBusiness.BeginTransaction();
                            result = caiDanModulePicManager.SetDeleted(ids);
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

        #region 批量设置删除状态(Code数组)

        /// <summary>
        /// 批量设置删除状态(根据Code)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">Code数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // ids is declared outside the using blocks but is only assigned and read inside the
            // inner try.
            string[] ids = null;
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
                            CaiDanModulePicManager caiDanModulePicManager = new CaiDanModulePicManager(dbHelperBusiness, userInfo);
                            // Codes are turned into Ids before the transaction opens, so the
                            // lookup is not part of it.
                            ids = caiDanModulePicManager.GetProperties(CaiDanModulePicEntity.FieldCode, codes, CaiDanModulePicEntity.FieldId);
                            dbHelperBusiness.BeginTransaction();
                            // Every resolved Id is flagged in one manager call inside the
                            // transaction.
                            result = caiDanModulePicManager.SetDeleted(ids);
                            dbHelperBusiness.CommitTransaction();
                            // The audit entry is written after the commit and lists the resolved
                            // Ids rather than the codes; it is skipped if the delete or the commit
                            // throws.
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

        #endregion 批量设置删除状态(Code数组)

        #endregion

        #region 其他

        /// <summary>
        /// serviceName tags every text log line and audit entry with this service. The two
        /// connection strings below are readonly field initializers, read from BaseSystemInfo once
        /// when an instance is constructed, so later changes to BaseSystemInfo are not seen by an
        /// existing instance.
        /// </summary>
        private string serviceName = "CaiDanModulePic";

        /// <summary>
        /// 用户中心库链接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务库链接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

    }
}
