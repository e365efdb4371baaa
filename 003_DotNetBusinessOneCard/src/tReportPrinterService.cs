/*
 * Exposes queries, property updates, inserts, updates and soft deletes on tReportPrinter rows as a
 * WCF service class that also derives from MarshalByRefObject. Each method starts a debug timer
 * and writes a text log. It then opens a user-center helper, used only for access, change and
 * exception records, and nests a business-database helper where the work happens: through a
 * tReportPrinterManager built for the caller, or through DbLogic for paging. Both connections are
 * closed in finally blocks. Exceptions are logged, rethrown and, under the ServiceBehavior
 * setting, sent to clients with their details. SetProperty04, SetProperty05, the batch setters and
 * the Batch methods write inside a business-database transaction, and the rest run without one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using DotNet.Utilities;

using System.ServiceModel;
using System.Reflection;
using System.Data.SqlClient;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tReportPrinter
    /// 用户中心——tReportPrinter 业务逻辑类 tReportPrinterService 。(非静态,不要修改类名否则客户端代理调用会产生错误)
    /// 描 述：用户中心——tReportPrinter
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tReportPrinterService : System.MarshalByRefObject, ItReportPrinterService, ItReportPrinterServiceAuto
    {
        #region 属性

        /// <summary>
        /// Label passed as the service name to every BaseLogManager.Add call in the class, so the
        /// access and change records written by these methods can be grouped under one name in the
        /// user-center log.
        /// </summary>
        private string serviceName = "tReportPrinter";
        /// <summary>
        /// The field initializer reads BaseSystemInfo.UserCenterDbConnection once, when the
        /// instance is constructed, so a later change to that setting does not reach an instance
        /// that already exists. Each method opens its user-center helper with this string, and that
        /// helper is used for nothing but opening, writing access, change and exception records,
        /// and closing.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Connection string for the business database, captured at construction in the same way as
        /// the user-center one; every read and write of tReportPrinter rows in this class goes
        /// through a helper opened with it.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion

        #region 取数据表

        /// <summary>
        /// 取数据表01
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">value1,value2,value3</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start mark that EndDebug needs to time the call. The EndDebug
            // call sits after both using blocks, so it runs only when the method returns normally;
            // an exception skips it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values is joined straight into the text log, so a null array makes string.Join throw
            // here, before any connection is opened and without passing through
            // BaseExceptionManager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // The initial empty table is replaced whenever the manager call succeeds, and on
            // failure the method throws, so callers never receive this placeholder instance.
            DataTable dt = new DataTable(tReportPrinterEntity.TableName);

            // The user-center helper is created first and wraps the business helper, so its catch
            // and finally blocks still run when opening or using the business database fails.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business database because the access record written next
                    // goes through this connection.
                    dbHelper.Open(this.UserCenterDbConnection);

                    // The access record is written before the query runs, so a request whose query
                    // then fails still leaves an entry in the user-center log alongside its
                    // exception record.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // A separate helper on the business database with its own try/finally, so this
                    // connection is closed before the outer block closes the user-center one.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // The condition is built from fieldName and values, which the text log
                            // above renders as fieldName in (value1,value2,...). The sort is fixed
                            // to the entity's sort-code field, and this overload gives the caller
                            // no way to choose another order.
                            dt = tReportPrinterManager.GetDataTable(fieldName, values, tReportPrinterEntity.FieldSortCode);
                            // The name is set again after the manager returns, so the table sent
                            // back always carries tReportPrinterEntity.TableName whatever name the
                            // manager gave it.
                            dt.TableName = tReportPrinterEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The failure is recorded through the user-center helper, not the
                            // business one, and then rethrown. The rethrow sends it on to the
                            // outer catch, which calls LogException again before passing it to the
                            // caller.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is
                            // released even when the query throws; the using block then disposes
                            // the helper.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Reached for failures in opening either database, in writing the access
                    // record, and for anything rethrown by the inner catch. With
                    // IncludeExceptionDetailInFaults set on the class, the exception details
                    // travel to the client inside the fault.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last, after the nested business block has
                    // finished and closed its own connection.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Reached only on success; the returned table is the manager's result under the
            // entity's table name.
            return dt;
        }


        /// <summary>
        /// 取数据表02
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="selectField">字段名列表</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // selectField, whereSql and sort may each be null, and string concatenation turns null
            // into an empty string, so the text log simply shows nothing for an omitted argument.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the entity's sort-code field before the manager
            // sees it; for example sort = "" becomes tReportPrinterEntity.FieldSortCode.
            // selectField and whereSql get no such default and are passed on as given, null
            // included.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tReportPrinterEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tReportPrinterEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // whereSql is handed to the manager exactly as the caller wrote it,
                            // together with the column list and the resolved sort.
                            dt = tReportPrinterManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tReportPrinterEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Rethrows after logging so the outer catch and then the service
                            // caller see the same exception object.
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
                    // Closing here, in finally, means the user-center connection is released even
                    // if the access record or the query threw.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取数据表03
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="selectField">字段名(为空时交给业务层实现类全部获取)</param>
        /// <param name="sort">排序(为空时交给业务层实现类默认排序)</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition pairs only for the text log;
            // the list itself reaches the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same fallback as the string-condition overload: an empty or null sort becomes the
            // sort-code field. selectField is not defaulted and goes to the manager as null when
            // omitted.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tReportPrinterEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tReportPrinterEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // The manager takes the column list first, then the condition pairs,
                            // then sort, which is a different order from this method's own
                            // parameters.
                            dt = tReportPrinterManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tReportPrinterEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 分页取数据表

        /// <summary>
        /// 分页取数据表
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页号</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组</param>
        /// <returns>记录集表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Unlike the GetDataTable overloads, sort is not defaulted here; whatever the caller
            // passes, null included, goes straight to DbLogic.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Replaced by the page DbLogic returns on success; on failure the method throws, so
            // this empty table is never what a caller receives.
            DataTable dt = new DataTable(tReportPrinterEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // Paging goes through DbLogic directly, not through the manager. It
                            // receives the table name and the entity's id field name together with
                            // sort, pageIndex, pageSize and the optional select, where and group
                            // parts, and it fills recordCount through its out parameter. This call
                            // is the only place recordCount is assigned, which the out rule allows
                            // because every path that skips it ends in a throw.
                            dt = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tReportPrinterEntity.TableName, tReportPrinterEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table name is forced to the entity's name here as well, matching
                            // the non-paged queries.
                            dt.TableName = tReportPrinterEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 取实体

        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">实体主键</param>
        /// <returns>tReportPrinter实体</returns>
        public tReportPrinterEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null until the manager returns. Whatever GetEntity yields for the given id is
            // passed back as it is.
            tReportPrinterEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Looks the row up by primary key. The id string is handed over with
                            // no check for null or empty in this method.
                            entity = tReportPrinterManager.GetEntity(id);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Reached only on success and returns the manager's result without any further check.
            return entity;
        }


        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="code">实体编号</param>
        /// <returns>tReportPrinter实体</returns>
        public tReportPrinterEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tReportPrinterEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // The access record is written before the lookup, as in the other read
                    // methods.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Same shape as GetEntity, but keyed on the code column through the
                            // manager's GetEntityByCode.
                            entity = tReportPrinterManager.GetEntityByCode(code);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        #endregion

        #region 按编号取Id

        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="code">实体编号</param>
        /// <returns>实体主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            string value = String.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Reads one column from the row matching one condition: the pair
                            // (FieldCode, code) is the condition and FieldId is the column read.
                            // For code "A01" the manager is asked for the Id column of the row
                            // whose code column equals "A01", and that string is returned.
                            value = tReportPrinterManager.GetProperty(new KeyValuePair<string, object>(tReportPrinterEntity.FieldCode, code), tReportPrinterEntity.FieldId);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="code">实体编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string value = String.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // The same single-condition lookup as GetIdByCode, but the column read
                            // is FieldName, so the method returns the name stored on the row with
                            // that code.
                            value = tReportPrinterManager.GetProperty(new KeyValuePair<string, object>(tReportPrinterEntity.FieldCode, code), tReportPrinterEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region 按Id取Name

        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string value = String.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Here the condition pair uses FieldId, so the row is found by primary
                            // key rather than by code, and FieldName is read from it.
                            value = tReportPrinterManager.GetProperty(new KeyValuePair<string, object>(tReportPrinterEntity.FieldId, Id), tReportPrinterEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region 获取属性

        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="id">实体主键</param>
        /// <param name="targetField">列名</param>
        /// <returns>指定属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string value = String.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // The condition is fixed to the primary key, and targetField, the
                            // column to read, comes from the caller unchecked. For id "7" and
                            // targetField FieldName the result is the name on the row whose Id is
                            // "7".
                            value = tReportPrinterManager.GetProperty(new KeyValuePair<string, object>(tReportPrinterEntity.FieldId, id), targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>指定属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() runs for the text log, so a null Value throws a
            // NullReferenceException here, before any connection is opened and without an
            // exception record.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string value = String.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // The caller's pair is used directly as the single condition, so the
                            // key must be a column of the table.
                            value = tReportPrinterManager.GetProperty(parameter, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>指定属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The whole condition list is rendered for the text log; it reaches the manager
            // unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string value = String.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Every pair in parameters is part of the condition, and the manager's
                            // list overload decides how they are combined.
                            value = tReportPrinterManager.GetProperty(parameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region 设置属性

        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="id">实体主键</param>
        /// <param name="parameters">需要更新的属性对列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds the count of affected rows reported by the manager and is returned as is.
            int executeResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // The update log is built before SetProperty runs, so anything it
                            // reads from the stored row is read before the change is applied;
                            // putting it after the write would change what it sees.
                            string log = tReportPrinterManager.GetUpdateLog(id, parameters);
                            // No transaction wraps this write. The update and the change record
                            // below run on different connections, so if the record fails to write,
                            // the update has already been applied.
                            executeResult = tReportPrinterManager.SetProperty(id, parameters);
                            // Written only after the update returns, and unlike the read methods
                            // this record carries the change text. A failed update therefore
                            // leaves no change record, only the exception record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">需要更新的属性对列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int executeResult = 0;
            // Declared outside the try blocks; it is filled by the lookup below before being used.
            string id = "";
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Resolves the condition to one Id first and then updates by that Id.
                            // GetProperty returns a single string, so even when several rows match
                            // the condition, only the row whose Id comes back is updated.
                            id = tReportPrinterManager.GetProperty(whereParameter, tReportPrinterEntity.FieldId);
                            // With the Id known, the flow is the same as SetProperty01: the update
                            // log first, then the write, then the change record.
                            string log = tReportPrinterManager.GetUpdateLog(id, parameters);
                            executeResult = tReportPrinterManager.SetProperty(id, parameters);
                            // The change record names the resolved Id rather than the caller's
                            // condition pair.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">需要更新的属性对列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int executeResult = 0;
            // Replaced by the lookup result before the loop runs.
            string[] ids = { };
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Collects the Id of every row matching the condition list, and each
                            // row is then updated separately by Id. If the lookup returns an empty
                            // array the loop is skipped and 0 is returned.
                            ids = tReportPrinterManager.GetProperties(whereParameters, tReportPrinterEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = tReportPrinterManager.GetUpdateLog(id, parameters);
                                // Counts add up across rows: if three Ids match and each
                                // SetProperty reports 1, executeResult ends at 3. No transaction
                                // wraps the loop, so rows updated before a failure keep their new
                                // values.
                                executeResult += tReportPrinterManager.SetProperty(id, parameters);
                                // One change record per row, each naming its own Id and the log
                                // text taken before that row was written.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="name">列名（Id列时为主键）</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">需要更新的属性对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join over object[] calls ToString on each element, so the condition values
            // appear in the text log in their string forms; a null array throws here, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int executeResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // update in the loop are issued on this helper after it has been
                            // opened.
                            dbHelperBusiness.BeginTransaction();
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Unlike SetProperty05, a name of "id" gets no special handling here;
                            // the Ids are always looked up by matching the name column against
                            // values.
                            string[] ids = tReportPrinterManager.GetProperties(name, values, tReportPrinterEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = tReportPrinterManager.GetUpdateLog(id, parameter);
                                // The single-pair SetProperty overload is used for each row, not
                                // the list form.
                                executeResult += tReportPrinterManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit happens only after every row has been updated and recorded.
                            // The change records go through the user-center helper and are not
                            // part of this transaction.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Runs when any step throws, including a failed change-record write
                            // inside the loop, and rolls back the business-database updates of
                            // this call. Records already written to the user-center log stay.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="name">列名（Id列时为主键）</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">需要更新的属性对列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int executeResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            string[] ids = null;
                            // If name is "id" in any letter case, the values are taken as the Ids
                            // themselves and no lookup runs; otherwise the Ids are fetched by
                            // matching the name column against values. For name "ID" and values
                            // {5, "9"} the Ids become {"5", "9"}; a null element stays null and is
                            // passed on as null. A null name throws at ToLower inside the try, so
                            // it is rolled back and logged like any other failure.
                            if (name.ToLower() != "id") ids = tReportPrinterManager.GetProperties(name, values, tReportPrinterEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            foreach (string id in ids)
                            {
                                string log = tReportPrinterManager.GetUpdateLog(id, parameters);
                                // Sums the affected rows across all Ids inside one transaction, as
                                // SetProperty04 does, but applies a list of pairs to each row.
                                executeResult += tReportPrinterManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commits only after the whole Id list has been processed without an
                            // exception.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates of this call on any failure, including a
                            // failed lookup or a failed change-record write.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">要对应更新的键值数组</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">要更新的值, 要与对应更新键值数组内个数相符.</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined for the text log, so a null ids or updateValues throws here,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int executeResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // This record is written before validation, so a call rejected for mismatched
                    // array lengths still leaves it in the user-center log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);

                            // 源键值数组与更新值数组必须相符
                            if (!(ids.Length == updateValues.Length))
                            {
                                // For ids {"a","b"} and updateValues {"x"} the lengths 2 and 1
                                // differ, so this exception is recorded and thrown before the
                                // transaction begins and before any row is touched.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }

                            // The transaction starts only after the length check has passed.
                            dbHelperBusiness.BeginTransaction();

                            // Position counter that pairs each id with the update value at the
                            // same index: ids[0] gets updateValues[0], ids[1] gets
                            // updateValues[1], and so on.
                            int updateId = 0;
                            foreach (string id in ids)
                            {
                                // Each row gets its own single-column pair built from updateField
                                // and its matching value, and the update log is taken before the
                                // write, as in the other setters.
                                string log = tReportPrinterManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[updateId]));
                                executeResult += tReportPrinterManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[updateId]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                // Advanced after each row so the next id takes the next value.
                                // Because the lengths were checked to be equal, the index never
                                // runs past the end of updateValues.
                                updateId++;
                            }
                            // One commit after all rows; executeResult is the sum of the per-row
                            // counts.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure inside the loop undoes every update made so far in this
                            // call; change records already written to the user-center log stay.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        /// <summary>
        /// 按编号设置批量属性
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="codes">实体Code数组</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">要更新的值, 要与对应更新键值数组内个数相符.</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int executeResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);

                            // The transaction starts right after the helper is opened, and no
                            // length check comes first.
                            dbHelperBusiness.BeginTransaction();

                            // Pairs codes with updateValues by position, like SetBatchProperties,
                            // but lengths are not compared. If updateValues is shorter than codes,
                            // indexing past its end throws IndexOutOfRangeException inside the try
                            // and the transaction is rolled back. Values beyond codes.Length are
                            // never read.
                            int updateId = 0;
                            foreach (string code in codes)
                            {
                                // Updates by code through the manager's condition-based
                                // SetProperty, without resolving an Id or building an update log
                                // first.
                                executeResult += tReportPrinterManager.SetProperty(new KeyValuePair<string, object>(tReportPrinterEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[updateId]));
                                // Because no update log is built, the change record lists the
                                // code, the field and the new value instead.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[updateId]);
                                updateId++;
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }
        #endregion

        #region 获取属性列表

        /// <summary>
        /// 获取属性列表01
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="values">条件值</param>
        /// <param name="fieldName">列名（Id列时为主键）</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values is joined for the text log, so a null array throws here, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] propertyValues = { };

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Returns the targetField values of the rows whose fieldName column
                            // matches values, which the text log renders as fieldName in (values).
                            // The manager's overloads of this method, with FieldId as the target
                            // column, are how the SetProperty overloads and BatchSetDeleteByCodes
                            // turn a condition into an Id array.
                            propertyValues = tReportPrinterManager.GetProperties(fieldName, values, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }

        /// <summary>
        /// 获取属性列表02
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Replaced by the manager's array whenever the call succeeds.
            string[] propertyValues = { };

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // The condition pairs are passed unchanged; SetProperty03 uses the
                            // same manager overload, with FieldId as the target, to collect the
                            // Ids it updates.
                            propertyValues = tReportPrinterManager.GetProperties(whereParameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion

        #region 新增、更新实体

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="entity">tReportPrinter实体</param>
        /// <returns>返回实体主键</returns>
        public string Add(BaseUserInfo userInfo, tReportPrinterEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

            string Id = string.Empty;
            // statusCode is set up front, but statusMessage is assigned only on success; the out
            // rule is still met because every other path ends in a throw.
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // AddEntity returns the new row's key, which is both returned to the
                            // caller and written into the change record.
                            Id = tReportPrinterManager.AddEntity(entity);
                            // On a normal return the status is always OKAdd; a failure throws
                            // instead of producing another status code.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tReportPrinterManager.GetStateMessage(statusCode);
                            // The change record is written after the insert, and no transaction
                            // covers the pair, so a failed record write leaves the inserted row in
                            // place while the caller receives the exception.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + Id + ")");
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return Id;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="entity">tReportPrinter实体</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tReportPrinterEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");

            int executeResult = 0;
            // Set up front; statusMessage, like in Add, is assigned only on the success path.
            statusCode = string.Empty;

            string log = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Built from the entity before UpdateEntity writes it, so anything it
                            // reads from the stored row is read before the change.
                            log = tReportPrinterManager.GetUpdateLog(entity);
                            // Returns the manager's affected-row count unchanged.
                            executeResult = tReportPrinterManager.UpdateEntity(entity);
                            // OKUpdate is reported whatever count UpdateEntity returned, including
                            // 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tReportPrinterManager.GetStateMessage(statusCode);
                            // The change record names the entity's Id and carries the log text
                            // built before the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        #endregion

        #region 删除实体

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="id">实体Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int executeResult = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // The access record is written before the delete, so it exists even if the
                    // delete then fails. SetDeleted02 and SetDeleted03 follow the same order,
                    // while SetDeletedByCode writes its record only after success.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Calls the manager's SetDeleted with the single id and a false flag
                            // and returns its count as is; no transaction is opened.
                            executeResult = tReportPrinterManager.SetDeleted(id, false);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() runs for the text log, so a null Value throws here,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int executeResult = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array overload, which is called without the false flag
                            // that the id and list overloads pass.
                            executeResult = tReportPrinterManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int executeResult = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // The whole condition list is written into the access record before the delete
                    // runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // One manager call handles the whole list with the false flag; there
                            // is no loop and no transaction here.
                            executeResult = tReportPrinterManager.SetDeleted(parameters, false);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        /// <summary>
        /// 按编号删除实体
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="code">tReportPrinter实体编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int executeResult = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Builds a one-element condition array on the code column, the same
                            // shape SetDeleted builds for a single pair; with code "P1" the
                            // condition is FieldCode = "P1".
                            executeResult = tReportPrinterManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tReportPrinterEntity.FieldCode, code) });
                            // Written only after the delete returns, so a failed delete leaves no
                            // change record, only the exception record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        #endregion

        #region 批量新增、更新实体

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="entities">tReportPrinter实体数组</param>
        /// <returns>返回实体主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tReportPrinterEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

            // Overwritten by each AddEntity call, so only the key of the last inserted entity is
            // returned. For three entities with new keys "10", "11" and "12" the method returns
            // "12"; for an empty array it returns string.Empty.
            string Id = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // One transaction covers every insert, so a failure on any entity
                            // rolls back the inserts this call made before it. The per-entity
                            // change records already written to the user-center log are not
                            // undone.
                            dbHelperBusiness.BeginTransaction();

                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);

                            foreach (tReportPrinterEntity entity in entities)
                            {
                                // Each new key is written to its own change record, even though
                                // only the last one is returned.
                                Id = tReportPrinterManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + Id + "）");
                            }
                            // Set after the loop, so OKAdd is reported only when every entity was
                            // inserted; an empty array also yields OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tReportPrinterManager.GetStateMessage(statusCode);

                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert from this call before the exception is
                            // recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return Id;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="entities">tReportPrinter实体数组</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tReportPrinterEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

            int executeResult = 0;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Each entity is logged, updated and recorded in turn, and
                            // executeResult sums the per-entity counts: counts of 1, 0 and 1 give
                            // 2.
                            foreach (tReportPrinterEntity entity in entities)
                            {
                                string log = tReportPrinterManager.GetUpdateLog(entity);
                                executeResult += tReportPrinterManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            // OKUpdate is reported even when the sum is 0, as long as no update
                            // threw.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tReportPrinterManager.GetStateMessage(statusCode);
                            // Commits all updates together after the status has been set.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        #endregion

        #region 批量删除实体

        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="ids">tReportPrinter实体Id数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ids is joined for the text log, so a null array throws here, before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int executeResult = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // The Ids are recorded before the delete, so a rolled-back delete still leaves
                    // this record in the user-center log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // The transaction wraps a single manager call, so a failure inside it
                            // rolls back whatever that call had already done.
                            dbHelperBusiness.BeginTransaction();

                            // The whole id array goes to the manager in one call with the false
                            // flag, and the returned count is passed back unchanged.
                            executeResult = tReportPrinterManager.SetDeleted(ids, false);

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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        /// <summary>
        /// 按编号批量删除实体
        /// </summary>
        /// <param name="userInfo">用户０</param>
        /// <param name="codes">tReportPrinter实体编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int executeResult = 0;
            string[] ids = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelperBusiness, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so this
                            // lookup is not part of it. For codes {"A","B"} matching rows with Ids
                            // "3" and "8", SetDeleted receives {"3","8"}.
                            ids = tReportPrinterManager.GetProperties(tReportPrinterEntity.FieldCode, codes, tReportPrinterEntity.FieldId);
                            // Only the delete itself runs inside the transaction.
                            dbHelperBusiness.BeginTransaction();

                            // The same manager call as BatchSetDelete, applied to the resolved
                            // Ids.
                            executeResult = tReportPrinterManager.SetDeleted(ids, false);

                            dbHelperBusiness.CommitTransaction();
                            // Written after the commit, and it lists the resolved Ids rather than
                            // the codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return executeResult;
        }

        #endregion
    }
}
