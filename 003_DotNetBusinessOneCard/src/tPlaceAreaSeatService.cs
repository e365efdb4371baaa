/*
 * Exposes create, read, update and delete-flag operations on the tPlaceAreaSeat table as a WCF
 * service class. Most methods forward to tPlaceAreaSeatManager, while paging goes to DbLogic.
 * Every method except the area-and-seats Add follows the same path: start a debug timer, write a
 * text log line, open the user-center database for audit and exception logging, open the business
 * database, run the data call, close both connections in finally blocks, then stop the timer. The
 * Batch and SetBatch methods, the two SetProperty overloads keyed by a column name and a value
 * array, and the area Add wrap their business work in a transaction; the rest run without one.
 * Instances share only three fields set at construction: the service label and two connection
 * strings.
 */
using System;
using System.Collections.Generic;

using System.ServiceModel;
using DotNet.Utilities;
using System.Data;
using System.Data.Common;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tPlaceAreaSeat
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]//解决生产环境下WCF发生异常时，尽量把异常详细信息传出来。
    public class tPlaceAreaSeatService : MarshalByRefObject, ItPlaceAreaSeatService, ItPlaceAreaSeatServiceAuto
    {
        /// <summary>
        /// Label passed to every BaseLogManager.Instance.Add call and written into each LogUtil
        /// text line. It is the entity's table name, so every audit row and text line from this
        /// class carries the table name as its service.
        /// </summary>
        private string serviceName = tPlaceAreaSeatEntity.TableName;
        /// <summary>
        /// Both connection strings are read from BaseSystemInfo once, when the instance is
        /// constructed. Because strings are immutable, a later reassignment in BaseSystemInfo does
        /// not reach an instance that already exists. The user-center connection receives the audit
        /// and exception log writes. The business connection carries every tPlaceAreaSeat read and
        /// write, and in the area Add also the area and seat-type statements.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 获取数据集 - Table GetDataTable(userInfo,fieldName,values)

        /// <summary>
        /// Returns the rows whose fieldName column matches any entry in values, ordered by the
        /// entity's sort-code column. As in every method below, the work runs inside two nested
        /// helpers: the outer one on the user-center database for logging, the inner one on the
        /// business database for the data. Each helper is closed in its own finally block and then
        /// disposed by its using statement. Both connections are therefore released whether the
        /// query succeeds or throws.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes at the end of the method.
            // EndDebug is reached only after both using blocks finish normally, so a call that
            // throws never reaches it.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The text log is built before any connection is opened. userInfo must be non-null,
            // because its RealName is read here. values must also be non-null, since string.Join
            // throws ArgumentNullException for a null array, and that failure happens before
            // either database is touched. An empty array logs as an empty "in ()" list and is
            // passed on to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starting with an empty table named after the entity gives dt a value from the
            // outset. On every path that returns normally, the manager's table replaces it.
            DataTable dt = new DataTable(tPlaceAreaSeatEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first and stays open for the whole
                    // call. Both catch blocks and the audit call below need it, including when the
                    // business connection fails to open.
                    userCenterDb.Open(UserCenterDbConnection);

                    // The audit entry is issued as soon as the user-center database is open, ahead
                    // of the query. A call whose query then fails has therefore already passed its
                    // audit call before the exception is logged.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opening happens inside the inner try, so a failure to reach the
                            // business database is logged through the user-center helper like any
                            // query error. The finally block still calls Close on this helper.
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // A new manager is built around the freshly opened business helper on
                            // each call, so no manager state survives between service calls. The
                            // third argument fixes the ordering to the sort-code column, and this
                            // overload offers no way to choose another sort.
                            dt = tPlaceAreaSeatManager.GetDataTable(fieldName, values, tPlaceAreaSeatEntity.FieldSortCode);
                            // The table name is set again after the manager returns. Callers
                            // therefore receive a table named after the entity, whatever name the
                            // manager gave it.
                            dt.TableName = tPlaceAreaSeatEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Errors from the business side are logged through the user-center
                            // connection and rethrown. The rethrow lands in the outer catch, which
                            // logs the same exception a second time and rethrows it to the service
                            // caller. The ServiceBehavior attribute on the class controls how much
                            // of it reaches the client.
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // This Close runs before the outer finally closes the user-center
                            // connection, so the business connection is always released first. The
                            // using statement then disposes the helper as well.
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

        #endregion

        #region 获取数据集 - Table GetDataTable(userInfo,selectField,whereSql,sort)

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="sort">排序字符，为空时取tPlaceAreaSeatEntity.FieldSortCode</param>
        /// <param name="selectField">选择返回的字段,为空时为*(所有)</param>
        /// <param name="whereSql">条件语对象</param>
        /// <returns>返回带表结构的数据集,以便前台绑定</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column. For example, sort
            // = "" becomes tPlaceAreaSeatEntity.FieldSortCode, while a caller-supplied sort such
            // as "Code DESC" passes through untouched. selectField and whereSql get no default
            // here, so a null value reaches the manager as null.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPlaceAreaSeatEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tPlaceAreaSeatEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // whereSql is handed to the manager exactly as the caller wrote it, so
                            // its text must already suit the business database. As in the first
                            // overload, the returned table is renamed after the entity before it
                            // leaves the method.
                            dt = tPlaceAreaSeatManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tPlaceAreaSeatEntity.TableName;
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

        #endregion

        #region 获取数据集 - Table GetDataTable(userInfo,parameters,selectField,sort)

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="sort">排序字符，为空时取tPlaceAreaSeatEntity.FieldSortCode</param>
        /// <param name="selectField">选择返回的字段,为空时为*(所有)</param>
        /// <param name="parameters">参数</param>
        /// <returns>返回带表结构的数据集,以便前台绑定</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString is used here only to render the condition pairs into
            // the text log. The list itself reaches the manager unchanged, and a null list is left
            // to whatever ParametersToString does with it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                // Same sort default as the whereSql overload: only a null or empty sort is
                // replaced by the sort-code column.
                sort = tPlaceAreaSeatEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tPlaceAreaSeatEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // The manager overload receives selectField first and the condition
                            // list second, the reverse of this method's own parameter order.
                            dt = tPlaceAreaSeatManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tPlaceAreaSeatEntity.TableName;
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

        #endregion

        #region 获取数据集(分索引页) - Table GetDataTableByPage(statrtIndex,endIndex,selectField,whereSql,sort)

        /// <summary>
        /// 获取分索引的数据集(分页)
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="recordCount">返回记录总数</param>
        /// <param name="sort">排序字符，为空时取tPlaceAreaSeatEntity.FieldSortCode</param>
        /// <param name="pageIndex">分页索引</param>
        /// <param name="pageSize">每页项数，为-1或0时为普通全部取出</param>
        /// <param name="selectField">选择返回的字段,为空时为*(所有)</param>
        /// <param name="whereSql">条件语对象</param>
        /// <returns>返回带表结构的数据集,以便前台绑定</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The text line records the page index but not the page size. Both values are still
            // forwarded unchanged to the paging call.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(tPlaceAreaSeatEntity.TableName);
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // Paging goes straight to DbLogic.GetDataTableByPage rather than
                            // through the manager, naming the table and its Id column as the key.
                            // Unlike the GetDataTable overloads, sort is not replaced by a default
                            // here, so an empty sort reaches DbLogic as given. recordCount is
                            // filled by DbLogic as an out argument. If anything throws first, the
                            // method leaves by exception and the caller never sees a count.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tPlaceAreaSeatEntity.TableName, tPlaceAreaSeatEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = tPlaceAreaSeatEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 获取实体对象 - tPlaceAreaSeatEntity GetEntity(userInfo,id)

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">唯一标示</param>
        /// <returns></returns>
        public tPlaceAreaSeatEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The entity variable starts as null and is replaced only by the manager's answer for
            // id. Whatever GetEntity returns for an id with no row, null included, is handed back
            // unchanged.
            tPlaceAreaSeatEntity tPlaceAreaSeatEntity = null;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // The lookup is by primary key through the manager. A failure here is
                            // logged twice, once by each catch, before it reaches the caller.
                            tPlaceAreaSeatEntity = tPlaceAreaSeatManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tPlaceAreaSeatEntity;
        }

        #endregion

        #region 获取对象 - tPlaceAreaSeatEntity GetEntityByCode(userInfo,code)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public tPlaceAreaSeatEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tPlaceAreaSeatEntity tPlaceAreaSeatEntity = null;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // This lookup uses the code column instead of the primary key. The
                            // result comes back from GetEntityByCode unchanged, and the entity
                            // variable stays null until it does.
                            tPlaceAreaSeatEntity = tPlaceAreaSeatManager.GetEntityByCode(code);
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
            return tPlaceAreaSeatEntity;
        }

        #endregion

        #region 获取主键 - string GetIdByCode(userInfo,code)
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // The id is fetched as one column value: the condition pairs the code
                            // column with code, and the Id column is the target. result is
                            // assigned only inside the try. The compiler accepts this because
                            // every other path leaves by throwing.
                            result = tPlaceAreaSeatManager.GetProperty(new KeyValuePair<string, object>(tPlaceAreaSeatEntity.FieldCode, code), tPlaceAreaSeatEntity.FieldId);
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
            return result;
        }
        #endregion

        #region 获取名称 - string GetNameByCode(userInfo,code)
        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // This is the same single-value lookup as GetIdByCode, but it reads
                            // the name column for the given code. The string the manager returns
                            // is passed back as is.
                            result = tPlaceAreaSeatManager.GetProperty(new KeyValuePair<string, object>(tPlaceAreaSeatEntity.FieldCode, code), tPlaceAreaSeatEntity.FieldName);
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
            return result;
        }
        #endregion

        #region 获取Id对应的名称 - string GetNameById(userInfo,Id)
        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // Here the condition uses the Id column, so this is the primary-key
                            // counterpart of GetNameByCode. The Id parameter keeps its capitalised
                            // name and is logged as given.
                            result = tPlaceAreaSeatManager.GetProperty(new KeyValuePair<string, object>(tPlaceAreaSeatEntity.FieldId, Id), tPlaceAreaSeatEntity.FieldName);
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
            return result;
        }
        #endregion

        #region 取出一个列值 - string GetProperty(userInfo,targetField, id)

        /// <summary>
        /// 取出一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">索引Id</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>返回取得的名称</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // A general single-value read keyed by Id. targetField is passed
                            // straight to the manager as the column to read, so any column name
                            // the manager accepts can be requested this way.
                            result = tPlaceAreaSeatManager.GetProperty(new KeyValuePair<string, object>(tPlaceAreaSeatEntity.FieldId, id), targetField);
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
            return result;
        }
        #endregion

        #region 取出一个列值 - string GetProperty(userInfo,targetField, parameter)

        /// <summary>
        /// 取出一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>返回取得的名称</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() runs while the log text is built. A pair whose Value is
            // null therefore throws NullReferenceException here, before any connection opens or
            // any audit entry is issued.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // The caller's condition pair is forwarded as is. This lets a single
                            // value be read by any column, not only Id or code.
                            result = tPlaceAreaSeatManager.GetProperty(parameter, targetField);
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
            return result;
        }
        #endregion

        #region 取出一个列值 - string GetProperty(userInfo,parameters, targetField)

        /// <summary>
        /// 取出一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>返回取得的名称</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // The whole condition list goes to the manager in one call together
                            // with the target column. How the pairs combine into a condition is up
                            // to the manager.
                            result = tPlaceAreaSeatManager.GetProperty(parameters, targetField);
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
            return result;
        }
        #endregion

        #region 设置一个列值 - int SetProperty(userInfo,id, parameters)
        /// <summary>
        /// 设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">索引值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // No transaction is opened in this overload. The single SetProperty call below
                    // is the only business write.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // GetUpdateLog is called before SetProperty. Whatever it reads of the
                            // row therefore reflects the values before the change. Moving it after
                            // the write would describe the row only after it had already been
                            // changed.
                            string updateLog = tPlaceAreaSeatManager.GetUpdateLog(id, parameters);
                            // Result is the count returned by the manager for this id. It starts
                            // at 0, and 0 is also what the caller receives if the manager reports
                            // that nothing changed.
                            Result = tPlaceAreaSeatManager.SetProperty(id, parameters);
                            // Unlike the read methods, the audit entry is issued only after the
                            // update and carries the change description with the id. If the update
                            // throws, no audit call is made, only the exception log.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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
            return Result;
        }

        #endregion

        #region 设置一个列值 - int SetProperty(userInfo,whereParameter, parameters)
        /// <summary>
        /// 设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int Result = 0;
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

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // The where pair is first resolved to a single Id through GetProperty,
                            // and only that id is updated. When several rows match, only the row
                            // whose id GetProperty returns changes. SetProperty03 handles many
                            // rows through GetProperties. The lookup, the description and the
                            // update run as separate calls without a transaction.
                            var id = tPlaceAreaSeatManager.GetProperty(whereParameter, tPlaceAreaSeatEntity.FieldId);
                            string updateLog = tPlaceAreaSeatManager.GetUpdateLog(id, parameters);
                            Result = tPlaceAreaSeatManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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
            return Result;
        }
        #endregion

        #region 设置一个列值 - int SetProperty(userInfo,whereParameters, parameters)
        /// <summary>
        /// 设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int Result = 0;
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

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // All matching ids are fetched first, then each row is described,
                            // updated and audited in turn. No transaction is opened, so if one
                            // update throws, rows updated in earlier passes keep their changes.
                            var ids = tPlaceAreaSeatManager.GetProperties(whereParameters, tPlaceAreaSeatEntity.FieldId);
                            foreach (var id in ids)
                            {
                                string updateLog = tPlaceAreaSeatManager.GetUpdateLog(id, parameters);
                                // Result adds up the counts from each pass. For example, three
                                // matching ids each reporting 1 give 3. When no ids match, the
                                // loop body never runs, Result stays 0 and no audit call is made.
                                Result += tPlaceAreaSeatManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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
            return Result;
        }
        #endregion

        #region 设置一个列值 - int SetProperty(userInfo,name, values, parameter)

        /// <summary>
        /// 设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件列值</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int Result = 0;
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
                            // The transaction opens before the id lookup. The lookup and every
                            // update below therefore run on the same transaction and are committed
                            // or rolled back together.
                            dbHelper.BeginTransaction();

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // values are matched against the name column to collect the ids. The
                            // loop then applies the single parameter pair to each of those ids.
                            var ids = tPlaceAreaSeatManager.GetProperties(name, values, tPlaceAreaSeatEntity.FieldId);
                            foreach (var id in ids)
                            {
                                string updateLog = tPlaceAreaSeatManager.GetUpdateLog(id, parameter);
                                Result += tPlaceAreaSeatManager.SetProperty(id, parameter);
                                // The audit write goes through userCenterDb, on which no
                                // transaction is begun here, so the rollback in the catch does not
                                // cover it.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit happens only after every id has been processed. An
                            // exception in any pass skips it and reaches the rollback instead.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolling back undoes every update made in the loop on the business
                            // connection. The batch therefore applies either to all matched rows
                            // or to none of them.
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
            return Result;
        }
        #endregion

        #region 设置一个列值 - int SetProperty(userInfo,name, values, parameters)
        /// <summary>
        /// 设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件列值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int Result = 0;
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

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            string[] ids = null;
                            // name is compared with "id" in lower case. For "Id" or "ID" the
                            // values are already primary keys and are converted to strings
                            // directly, with null entries kept as null. Any other column name
                            // costs a lookup through GetProperties. name must not be null, because
                            // ToLower is called on it. For example, name = "ID" with values {5,
                            // "a7"} gives ids {"5", "a7"} without a query.
                            if (name.ToLower() != "id")
                                ids = tPlaceAreaSeatManager.GetProperties(name, values, tPlaceAreaSeatEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each id gets its own description, update and audit call, and Result
                            // adds up the counts. The transaction begun above makes the whole loop
                            // commit or roll back as one.
                            foreach (var id in ids)
                            {
                                string updateLog = tPlaceAreaSeatManager.GetUpdateLog(id, parameters);
                                Result += tPlaceAreaSeatManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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
            return Result;
        }
        #endregion

        #region 批量设置一个列值 - int SetBatchProperties(userInfo,ids, updateField, updateValues)
        /// <summary>
        /// 批量设置一个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">批量更新值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // This audit entry marks the start of the batch. It is issued before the
                    // length check, so even a batch that is rejected reaches it.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPlaceAreaSeatManager manager = new tPlaceAreaSeatManager(dbHelper, userInfo);

                            // ids and updateValues pair up by position, so a length mismatch is
                            // rejected before the transaction starts and before any row changes.
                            // For example, ids {"a","b"} with updateValues {"1","2"} set row a to
                            // 1 and row b to 2. The same ids with {"1"} are refused.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                throw ex;
                            }
                            // The transaction begins only after the length check has passed. Every
                            // update in the loop below is covered by it.
                            dbHelper.BeginTransaction();
                            int index = 0;
                            // index walks updateValues in step with the foreach over ids. It is
                            // advanced at the end of each pass; otherwise later rows would receive
                            // an earlier value.
                            foreach (string Id in ids)
                            {
                                // Each update writes one column for one id, built as a pair of
                                // updateField and the value at the same position. The description
                                // is taken before the write, as in the single-id SetProperty.
                                string updateLog = manager.GetUpdateLog(Id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                Result += manager.SetProperty(Id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + Id + ")：" + updateLog);
                                index++;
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
            return Result;
        }
        #endregion

        #region 按编码批量更新 - int SetBatchPropertiesByCode(userInfo,codes, updateField, updateValues)
        /// <summary>
        /// 按编码批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编码数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">批量更新值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int Result = 0;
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
                            tPlaceAreaSeatManager manager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // codes and updateValues pair by position. If updateValues is shorter,
                            // indexing past its end throws IndexOutOfRangeException inside the
                            // transaction, and the rollback then undoes the rows already changed.
                            // Values beyond the number of codes are not used.
                            dbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string Code in codes)
                            {
                                // Each update is keyed by the code column rather than by a
                                // resolved Id, so the manager applies the value to the rows
                                // matching that code. The count it returns is added to Result.
                                Result += manager.SetProperty(new KeyValuePair<string, object>(tPlaceAreaSeatEntity.FieldCode, Code)
                                    , new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // No change description is taken before this write. The audit text
                                // records only the code, the column and the new value.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：" + "Code(" + Code + ")" + "，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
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
            return Result;
        }
        #endregion

        #region 取出多个列值 - string[] GetProperties(userInfo,fieldName,values, targetField)
        /// <summary>
        /// 取出多个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">值</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>返回取得的列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // values must be non-null, because string.Join throws for a null array while the log
            // line is built, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // values are matched against fieldName, and the targetField column of
                            // each match comes back from the manager as a string array.
                            // BatchSetDeleteByCodes and the name-keyed SetProperty overloads use
                            // the same manager call to turn codes or other values into ids.
                            result = tPlaceAreaSeatManager.GetProperties(fieldName, values, targetField);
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
            return result;
        }
        #endregion

        #region 取出多个列值 - string[] GetProperties(userInfo,whereParameters, targetField)
        /// <summary>
        /// 取出多个列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>返回取得的列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // The condition list and target column go to the manager in one call.
                            // Its array is returned unchanged.
                            result = tPlaceAreaSeatManager.GetProperties(whereParameters, targetField);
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
            return result;
        }
        #endregion


        #region 添加一个实体对象 - string Add(userInfo,entity, statusCode, statusMessage)

        /// <summary>
        /// 添加一个实体对象
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public string Add(BaseUserInfo userInfo, tPlaceAreaSeatEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Result and statusCode start empty and are replaced only after AddEntity succeeds.
            // Every failure rethrows, so a normal return carries the id returned by AddEntity
            // together with the OKAdd status.
            string Result = string.Empty;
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

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // A single insert needs no transaction here. The value AddEntity
                            // returns becomes both the method's result and the id written into the
                            // audit text.
                            Result = tPlaceAreaSeatManager.AddEntity(entity);
                            // The status code is the enum name produced by ToString. The matching
                            // text comes from the manager, so callers receive both without a
                            // lookup of their own.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tPlaceAreaSeatManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + Result + ")");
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
            return Result;
        }

        #endregion

        #region 更新一个实体对象 - int Update(userInfo,entity, statusCode, statusMessage)

        /// <summary>
        ///  更新一个实体对象
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体对象</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, tPlaceAreaSeatEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int Result = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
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
                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // The change description is built from the incoming entity before
                            // UpdateEntity writes it. It therefore reflects what the row held
                            // before the write.
                            updateLog = tPlaceAreaSeatManager.GetUpdateLog(entity);
                            Result = tPlaceAreaSeatManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tPlaceAreaSeatManager.GetStateMessage(statusCode);
                            // The audit entry is issued only after the update succeeds. It reads
                            // entity.Id for its text, together with the description taken before
                            // the write.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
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
            return Result;
        }

        #endregion

        #region 置删除标志 - int SetDeleted(userInfo,id)
        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">当前登录用户的信息</param>
        /// <param name="id">主键值</param>
        /// <returns>是否设置成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // In the id- and condition-keyed delete-flag methods the audit entry is issued
                    // before the flag is set. SetDeletedByCode and BatchSetDeleteByCodes issue
                    // theirs only after the change.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // This is a single manager call with no transaction. The count it
                            // returns goes back to the caller unchanged.
                            Result = tPlaceAreaSeatManager.SetDeleted(id);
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
            return Result;
        }

        #endregion

        #region 置删除标志 - int SetDeleted(userInfo,parameter)
        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">当前登录用户的信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>是否设置成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() appears in the text log and again in the audit text. A
            // null Value therefore throws here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array overload. SetDeletedByCode does the same with a code
                            // pair.
                            Result = tPlaceAreaSeatManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
            return Result;
        }

        #endregion

        #region 置删除标志 - int SetDeleted(userInfo,parameters)

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">当前登录用户的信息</param>
        /// <param name="parameters">条件列表</param>
        /// <returns>是否设置成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // The list is passed straight to the manager's list overload, without
                            // the array wrapping used for a single pair.
                            Result = tPlaceAreaSeatManager.SetDeleted(parameters);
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
            return Result;
        }

        #endregion

        #region 置删除标志 - int SetDeletedByCode(userInfo,code)

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">当前登录用户的信息</param>
        /// <param name="code">编号</param>
        /// <returns>是否设置成功</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int Result = 0;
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

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // The pair targets the code column, so the flag is set on the rows
                            // matching that code rather than on one resolved id. The audit entry
                            // below is issued only when this call succeeds.
                            Result = tPlaceAreaSeatManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tPlaceAreaSeatEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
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
            return Result;
        }

        #endregion

        #region 批量添加一组实体对象 - string BatchAdd(userInfo,entities, statusCode, statusMessage)

        /// <summary>
        /// 批量添加一组实体对象
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, tPlaceAreaSeatEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string Result = string.Empty;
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
                            // The transaction starts before the first insert. Either every entity
                            // in the array is added, or on any failure none of them remain.
                            dbHelper.BeginTransaction();
                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            foreach (tPlaceAreaSeatEntity entity in entities)
                            {
                                // Result is overwritten on each pass, so the method returns the id
                                // of the last entity added. An empty array skips the loop and
                                // returns an empty string, yet still sets the OKAdd status and
                                // commits an empty transaction.
                                Result = tPlaceAreaSeatManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + Result + "）");
                            }
                            // The status is set after the loop but before the commit. A commit
                            // failure therefore reaches the catch with these outputs already
                            // assigned, and the caller receives only the exception.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tPlaceAreaSeatManager.GetStateMessage(statusCode);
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
            return Result;
        }

        #endregion

        #region 批量更新一组实体对象 - int BatchUpdate(userInfo,entities, statusCode, statusMessage)

        /// <summary>
        /// 批量更新一组实体对象
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, tPlaceAreaSeatEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int Result = 0;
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
                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            foreach (tPlaceAreaSeatEntity entity in entities)
                            {
                                // Each entity is described before it is written, as in the single
                                // Update. The description and the entity's Id go into a separate
                                // audit entry for each entity.
                                string updateLog = tPlaceAreaSeatManager.GetUpdateLog(entity);
                                // The counts from each UpdateEntity call add up. For example, two
                                // entities each reporting 1 return 2, and an empty array returns 0
                                // with OKUpdate set.
                                Result += tPlaceAreaSeatManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tPlaceAreaSeatManager.GetStateMessage(statusCode);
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
            return Result;
        }

        #endregion

        #region 批量置删除标志 - int BatchSetDelete(userInfo,ids)
        /// <summary>
        /// 批量置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>是否设置成功</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int Result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    // The audit entry lists every id and is issued before the transaction starts.
                    // A batch that later rolls back has still reached it.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // All ids go to the manager in a single call inside the transaction.
                            // The flag is set on all of them, or, if that call throws, the
                            // rollback discards the change.
                            dbHelper.BeginTransaction();
                            Result = tPlaceAreaSeatManager.SetDeleted(ids);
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
            return Result;
        }

        #endregion

        #region 批量置删除标志 - int BatchSetDeleteByCodes(userInfo,codes)
        /// <summary>
        /// 批量置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>是否设置成功</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int Result = 0;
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
                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // Codes are turned into ids before the transaction starts, so this
                            // lookup is not part of it; only the SetDeleted call is. Codes with no
                            // matching row simply add no id.
                            ids = tPlaceAreaSeatManager.GetProperties(tPlaceAreaSeatEntity.FieldCode, codes, tPlaceAreaSeatEntity.FieldId);
                            dbHelper.BeginTransaction();
                            Result = tPlaceAreaSeatManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // The audit entry is issued after the commit and lists the resolved
                            // ids rather than the codes, which appear only in the text log line.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
            return Result;
        }

        #endregion

        #region 添加一个实体对象 - string Add(userInfo,tPlaceAreaEntity, tPlaceAreaSeatEntityLst, statusCode, statusMessage)
        /// <summary>
        /// 添加一个实体对象
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tPlaceAreaEntity">区域实体</param>
        /// <param name="tPlaceAreaSeatEntityLst">座位实体列表</param>
        /// <returns></returns>
        public string Add(BaseUserInfo userInfo, tPlaceAreaEntity tPlaceAreaEntity, List<tPlaceAreaSeatEntity> tPlaceAreaSeatEntityLst, out string statusCode, out string statusMessage)
        {
            // This overload saves one area together with its full list of seats in one business
            // transaction. It starts no debug timer and writes no text log or audit entry. Its
            // catch blocks rethrow without calling BaseExceptionManager.
            string Result = string.Empty;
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
                            // The transaction begins before the seat deletion. The deletion, the
                            // area save, the seat inserts and the seat-count update below all
                            // share it.
                            dbHelper.BeginTransaction();
                            // A non-empty area Id marks an existing area. Its current seat rows
                            // are deleted first, and the list below replaces them entirely. The
                            // area id is bound as a parameter: GetParameter supplies the
                            // placeholder in the statement text, and MakeParameter supplies the
                            // value under the same name.
                            if (tPlaceAreaEntity.Id != null && !string.IsNullOrEmpty(tPlaceAreaEntity.Id.ToString()))
                            {
                                string sql = "delete  from  tPlaceAreaSeat  where  PlaceAreaID=" + dbHelper.GetParameter("PlaceAreaID");
                                dbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { dbHelper.MakeParameter("PlaceAreaID", tPlaceAreaEntity.Id.ToString()) });
                            }

                            tPlaceAreaManager tPlaceAreaManager = new tPlaceAreaManager(dbHelper, userInfo);

                            // This test agrees with the one above. An empty Id means a new area,
                            // which takes its Code as its Id before being added. For example, an
                            // area with Code "A01" and no Id is saved with Id "A01", no seat rows
                            // are deleted beforehand, and Result takes whatever Add returns.
                            if (string.IsNullOrEmpty(tPlaceAreaEntity.Id))
                            {
                                tPlaceAreaEntity.Id = tPlaceAreaEntity.Code;
                                Result = tPlaceAreaManager.Add(tPlaceAreaEntity);
                            }
                            else
                            {
                                // For an existing area the result is the id it already has, and
                                // the area row is updated in place. The value returned by Update
                                // is not used.
                                Result = tPlaceAreaEntity.Id.ToString();
                                tPlaceAreaManager.Update(tPlaceAreaEntity);
                            }

                            tPlaceAreaSeatManager tPlaceAreaSeatManager = new tPlaceAreaSeatManager(dbHelper, userInfo);
                            // Every seat is stamped with the area id chosen above before it is
                            // added, so any PlaceAreaID already set in the list is overwritten.
                            // For an existing area, an empty list leaves it with no seats, since
                            // its earlier rows were deleted above.
                            for (int i = 0; i < tPlaceAreaSeatEntityLst.Count; i++)
                            {
                                tPlaceAreaSeatEntityLst[i].PlaceAreaID = Result;
                                tPlaceAreaSeatManager.Add(tPlaceAreaSeatEntityLst[i]);
                            }

                            //统计座位数
                            string sql2 = @"update tPlaceSeatType set SeatCount =a.SeatCount
                                from v_tPlaceSeatTypeStock a where tPlaceSeatType.PlaceID=a.PlaceID and tPlaceSeatType.ID=a.SeatType";
                            // This statement copies SeatCount from the v_tPlaceSeatTypeStock view
                            // into tPlaceSeatType, using the UPDATE ... FROM join form. Rows are
                            // matched on PlaceID and on the view's SeatType equalling the type's
                            // ID. It has no filter on the area just saved, so every seat type with
                            // a matching view row is recounted. It runs after the seat inserts, on
                            // the same connection and transaction.
                            dbHelper.ExecuteNonQuery(sql2);

                            // The commit comes after the seat-count update. The deletion, area
                            // save, seat inserts and recount therefore succeed or fail as one
                            // unit.
                            dbHelper.CommitTransaction();

                            // The status is set only after the commit. On a normal return it
                            // always reports OKAdd with the manager's message, and Result holds
                            // the area id.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tPlaceAreaSeatManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // The rollback also discards the seat deletion. An existing area whose
                            // new seats fail to insert therefore keeps its previous seats and its
                            // previous area values.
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
                    // The outer catch only rethrows. Any failure in this method reaches the caller
                    // without an exception log entry, after the finally block closes the
                    // user-center connection.
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            return Result;
        }
        #endregion
    }
}
