/*
 * Exposes read and update operations on the tpaidformain records as service methods, and every
 * method takes the same path. It starts a debug timer and writes a text log line, then opens a
 * user-center database connection and a separate business database connection. It hands the real
 * work to tpaidformainManager, or to DbLogic for paging, then closes both connections and stops
 * the timer. Read methods record the call in the user-center log before querying, while the two
 * SetProperty methods build an update log first and record it only after the write returns. Any
 * exception is logged through BaseExceptionManager on the user-center connection and rethrown, so
 * callers still see the failure. Nothing is kept between calls beyond the class members
 * serviceName and the two connection strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 回款区域匹配表服务
    /// </summary>
    public partial class tpaidformainService : MarshalByRefObject, ItpaidformainService, ItpaidformainServiceAuto
    {
        #region GetDataTable 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
		/// <param name='fieldName'>过滤字段</param>
		/// <param name='values'>值集合</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start stamp that EndDebug needs at the end of the method.
            // Exceptions are rethrown, so EndDebug runs only on a successful call and a failed
            // call leaves no end record.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Written before any connection opens, so the call is logged even if a database is
            // down. string.Join needs a non-null values array. For example, fieldName "Code" with
            // values {"A","B"} logs "Code in (A,B)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table named after the entity table. On success it is replaced by
            // the manager's table at the GetDataTable call below.
            DataTable dtReturn = new DataTable(tpaidformainEntity.TableName);
            // The user-center connection is opened first and stays open for the whole call. Both
            // the access log and any exception log go through it, including exceptions raised by
            // the business query nested inside.
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The access record is written before the business database is touched, so a
                    // call is logged even when the query that follows fails.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // This second connection uses its own database type and connection string.
                    // Being nested, it is closed and disposed before the user-center connection,
                    // which the catch blocks still need for logging.
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // This overload always sorts by FieldSortCode, so callers cannot
                            // choose the order.
                            dtReturn = tpaidformainManager.GetDataTable(fieldName, values, tpaidformainEntity.FieldSortCode);
                            // A DataTable must have a name to be serialized. This line pins the
                            // name to the entity table name, whatever name the manager's table
                            // came back with.
                            dtReturn.TableName = tpaidformainEntity.TableName;
                        }
                        catch (Exception eDetail)
                        {
                            // The exception is logged here, rethrown, and then caught again by the
                            // outer catch, which logs it a second time before passing it on to the
                            // caller.
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is closed
                            // before the using block disposes the helper.
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection, from writing the
                    // access log, and anything rethrown by the inner block.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after every log write through this connection has finished.
                    userCenterDB.Close();
                }
            }
            // Reached only when no exception escaped, which pairs this end record with the
            // StartDebug stamp taken on entry.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region GetDataTable 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件sql</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null selectField, whereSql or sort values are joined into the log line as empty
            // text, so logging never fails on them.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Null or empty sort falls back to the entity's sort-code field. For example, sort
            // null becomes FieldSortCode, while "Id desc" passes through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tpaidformainEntity.FieldSortCode;
            }
            // Placeholder table; it is only returned if the manager call below assigns a new one.
            DataTable dtReturn = new DataTable(tpaidformainEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The label "02" tells this overload apart from the other GetDataTable methods
                    // in the access log.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // selectField and whereSql go to the manager exactly as given. This
                            // method adds no checks on them, and only sort gets a default.
                            dtReturn = tpaidformainManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first overload: the returned
                            // table must carry the entity table name so it can be serialized.
                            dtReturn.TableName = tpaidformainEntity.TableName;
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region GetDataTable03 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString turns the list into text for the log line only; the list itself
            // is passed untouched to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the second overload: an empty or null sort becomes FieldSortCode
            // before the query is built.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tpaidformainEntity.FieldSortCode;
            }
            DataTable dtReturn = new DataTable(tpaidformainEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The label "03" marks the parameter-list overload in the access log.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // The manager takes selectField before parameters, the reverse of this
                            // method's own parameter order, so check the order when editing this
                            // call.
                            dtReturn = tpaidformainManager.GetDataTable(selectField, parameters, sort);
                            // Keeps the returned table's name consistent with the other
                            // GetDataTable overloads.
                            dtReturn.TableName = tpaidformainEntity.TableName;
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region GetDataTableByPage 获取分页数据表
        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">返回记录</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件sql</param>
        /// <param name="group">分组字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log records pageIndex but not pageSize or group, so two calls that differ only
            // in those look the same here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Replaced by the DbLogic result on success; on failure the method exits by exception
            // and this table is never returned.
            DataTable dtReturn = new DataTable(tpaidformainEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Recorded under "取分页数据表01" before the page query runs.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            // Unlike the other reads, this bypasses the manager and passes the
                            // table name and FieldId straight to DbLogic. sort is not defaulted
                            // here, so an empty sort reaches DbLogic as given. recordCount is set
                            // through DbLogic's out parameter, which satisfies C#'s rule that an
                            // out parameter is assigned before a normal return.
                            dtReturn = DbLogic.GetDataTableByPage(db, out recordCount, tpaidformainEntity.TableName, tpaidformainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Same renaming as the other table-returning methods.
                            dtReturn.TableName = tpaidformainEntity.TableName;
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // The out recordCount is already set by this point, since only the DbLogic call
            // assigns it and the method can get here only after that call succeeds.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region GetEntity  取实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">获取实体Id</param>
        /// <returns>实体</returns>
        public tpaidformainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager call assigns it. The method returns whatever the
            // manager gave, so callers must allow for a null entity.
            tpaidformainEntity entity = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The access record is written before the lookup, so the request shows in the
                    // log even if no entity is found.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // The id string is passed through as received; this method does not
                            // check it.
                            entity = tpaidformainManager.GetEntity(id);
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion


        #region GetEntityByCode 按编号取实体
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">获取实体编码</param>
        /// <returns>实体</returns>
        public tpaidformainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Same null-start pattern as GetEntity; the returned entity is whatever
            // GetEntityByCode hands back.
            tpaidformainEntity entity = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Logged with a Chinese label rather than a numbered one.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // The lookup by code is done wholly by the manager; this method only
                            // supplies the connection, the user and the logging around it.
                            entity = tpaidformainManager.GetEntityByCode(code);
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion



        #region GetIdByCode  按编号取Id
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>按 Code 返回 Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned on purpose. The only path to the return passes through the
            // GetProperty call, so the compiler accepts it, and an exception leaves the method
            // without needing a value.
            string returnValue;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // This label text is what appears in the access log for calls to this method.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // Builds a single key pair (FieldCode = code) and reads FieldId from
                            // the matching row. It is the same lookup GetProperty02 would do with
                            // that pair and target field.
                            returnValue = tpaidformainManager.GetProperty(new KeyValuePair<string, object>(tpaidformainEntity.FieldCode, code), tpaidformainEntity.FieldId);
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region GetNameByCode  按编号取Name
        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>按 Code 返回 name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line includes the code searched for, so empty or null codes show up as blank
            // text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string returnValue;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // Same lookup as GetIdByCode but reads FieldName instead of FieldId.
                            returnValue = tpaidformainManager.GetProperty(new KeyValuePair<string, object>(tpaidformainEntity.FieldCode, code), tpaidformainEntity.FieldName);
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region GetNameById  按Id取Name
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">主键Id</param>
        /// <returns>按 Id 返回 name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Definite assignment works as in GetIdByCode: the only normal path to the return goes
            // through the manager call.
            string returnValue;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // Keys on FieldId rather than FieldCode, so this is GetProperty01 with
                            // targetField fixed to FieldName.
                            returnValue = tpaidformainManager.GetProperty(new KeyValuePair<string, object>(tpaidformainEntity.FieldId, Id), tpaidformainEntity.FieldName);
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion


        #region GetProperty  获取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">那列的值</param>
        /// <returns>那列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the requested column name are logged, which makes each lookup
            // traceable in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string strReturn;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // targetField is passed through unchanged, so any column name the
                            // manager accepts can be read. For example, passing FieldName gives
                            // the same result as GetNameById.
                            strReturn = tpaidformainManager.GetProperty(new KeyValuePair<string, object>(tpaidformainEntity.FieldId, id), targetField);
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }
        #endregion

        #region GetProperty  根据参数获取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">那列的值</param>
        /// <returns>那列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null, because ToString is called on it to build this log
            // line, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string strReturn;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // The caller picks both the key column and the target column. This is
                            // the general form behind GetIdByCode, GetNameByCode and GetNameById.
                            strReturn = tpaidformainManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }
        #endregion

        #region GetProperty  根据参数获取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="targetField">那列的值</param>
        /// <returns>那列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is flattened into the log line, so a long list gives a long
            // log entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string strReturn;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // The full list goes to the manager, which decides how the pairs are
                            // combined into a condition.
                            strReturn = tpaidformainManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }
        #endregion


        #region SetProperty  根据id设置列值
        /// <summary>
        /// 根据id设置列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键id</param>
        /// <param name="parameters">设置的列</param>
        /// <returns> 错误码  大于0表示成功</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the requested changes, not the old values. The before-and-after record comes
            // later from GetUpdateLog.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at 0; the documented contract treats only values above 0 as success.
            int intReturnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record is written here, unlike the read methods. The only log
                    // entry for this call is added after the update.
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // Called before SetProperty, so whatever it reads from the row is read
                            // before the new values are written. Moving it after the update would
                            // change what the log records.
                            var updateLog = tpaidformainManager.GetUpdateLog(id, parameters);
                            // Returns the manager's result as is. A value of 0 or less is passed
                            // to the caller as non-success without an exception.
                            intReturnValue = tpaidformainManager.SetProperty(id, parameters);
                            // Written only after SetProperty returns, so a failed update never
                            // produces a "设置属性01" entry; it only shows through the exception log.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }
        #endregion

        #region SetProperty  根据条件设置列值
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数集合</param>
        /// <returns> 错误码  大于0表示成功</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Uses ParametersToString on both the single condition pair and the update list, so
            // the log shows the condition and the changes separately.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int intReturnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // Turns the condition into one id first, and everything after this
                            // works by that id. Only the row with the returned id is updated, even
                            // if the condition could match more than one.
                            string id = tpaidformainManager.GetProperty(whereParameter, tpaidformainEntity.FieldId);
                            // As in SetProperty01, the update log is built before the write so it
                            // is read ahead of the new values.
                            var updateLog = tpaidformainManager.GetUpdateLog(id, parameters);
                            // Updates by the resolved id rather than by the original condition,
                            // which keeps this path the same as SetProperty01 once the id is
                            // known.
                            intReturnValue = tpaidformainManager.SetProperty(id, parameters);
                            // The entry records the resolved id, not the original condition, so
                            // the log ties the change to a specific row.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception eDetail)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, eDetail);
                            throw eDetail;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Same return contract as SetProperty01: the manager's value is passed through, and
            // values above 0 mean success.
            return intReturnValue;
        }
        #endregion
    }
}
