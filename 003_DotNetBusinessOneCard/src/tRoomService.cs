/*
 * Serves the room table (tRoomEntity) as a WCF service. Every public method opens a user-center
 * connection, used only for BaseLogManager audit entries and BaseExceptionManager exception logs,
 * and then a nested business-database connection. On that inner connection a tRoomManager, or
 * DbLogic for paging, reads or writes the rooms. Each call brackets its work with StartDebug and
 * EndDebug timing, and writes a text line through LogUtil before it touches any database. Failures
 * are logged and rethrown, and the ServiceBehavior attribute lets their details reach the client.
 * The batch writers wrap the business work in a transaction, but audit entries go through the
 * other connection and are not undone by a rollback.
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
    /// 房间服务
    /// </summary>
    [System.ServiceModel.ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRoomService : MarshalByRefObject, ItRoomService, ItRoomServiceAuto
    {
        #region 属性
        /// <summary>
        /// Label passed as the service name on every BaseLogManager audit entry in this class, so
        /// audit rows from these methods can be told apart from those of other services sharing the
        /// same log.
        /// </summary>
        private string serviceName = "tRoom";
        /// <summary>
        /// Read from BaseSystemInfo once, when the service object is constructed. Each method opens
        /// its user-center helper with it and uses that connection only for audit and exception
        /// logging, never for room data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the database that holds the room table. Each method opens a fresh
        /// helper with it inside the user-center block, so both connections are open while the work
        /// runs.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region GetDataTable(1、条件字段取表,返回*)
        /// <summary>
        /// 按条件字段取查询表，返回*列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件与值</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start mark that EndDebug needs at the end. EndDebug sits after
            // the using block, so a call that throws never reaches it and its timing is not closed
            // off.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This line runs before any connection opens and outside every try. A null values
            // array makes string.Join throw ArgumentNullException here, so that failure never
            // reaches BaseExceptionManager. For fieldName "Code" and values {"A","B"} the text
            // reads "Code in (A,B)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table that already has the right name, so the variable is never
            // null. It is replaced by the manager's result when the query succeeds.
            DataTable dataTable = new DataTable(tRoomEntity.TableName);
            // The user-center helper is created first and encloses the business helper. Exception
            // logging in the inner catch therefore still has an open connection when the room
            // query fails.
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opening inside the try sends a failure to connect to the outer catch, which
                    // logs it and rethrows.
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry is written before the query runs, so it is recorded even
                    // when the query then fails.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened only after the audit entry
                            // succeeded. A failure in the audit write means the room database is
                            // never contacted.
                            db.Open(BusinessDbConnection);
                            // The manager is bound to this call's open business connection and to
                            // the calling user. It is created fresh per call and not shared
                            // between requests.
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The condition is fieldName matching any entry of values. Rows come
                            // back ordered by tRoomEntity.FieldSortCode, because this overload
                            // offers the caller no sort choice.
                            dataTable = manager.GetDataTable(fieldName, values, tRoomEntity.FieldSortCode);
                            // Reset because the manager's table may carry another name. A
                            // DataTable needs a non-empty TableName to be serialized, and the
                            // client also relies on the fixed name.
                            dataTable.TableName = tRoomEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center connection, which is still open here
                            // because the outer using block has not been left yet.
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            // Rethrown so the outer catch and then WCF see the failure. The outer
                            // catch passes it to LogException once more on its way out.
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and failure alike, before the using statement
                            // disposes the helper.
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Besides failures rethrown from the inner block, this catch also receives
                    // failures that happen before it, such as the user-center Open or the audit
                    // write.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed after the inner block has already closed the business connection, so
                    // connections are released in the reverse order of opening.
                    userCenterDB.Close();
                }
            }
            // Reached only when nothing threw. The elapsed time is measured from the mark taken at
            // the top of the method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region GetDataTable(2、字段序列取查询返回DataTable)
        /// <summary>
        /// 按给定字段查询数据库返回查询表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>返回DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // String concatenation treats null as empty, so omitted selectField, whereSql or sort
            // simply show as nothing in the log text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so callers may omit it. A sort
            // made only of spaces is not empty and is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomEntity.FieldSortCode;
            }
            // Same placeholder role as in the first overload: the returned table is named
            // tRoomEntity.TableName even before the query replaces it.
            DataTable dataTable = new DataTable(tRoomEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit label differs from the first overload's, so the two query paths
                    // can be told apart in the log.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // selectField and whereSql go straight to the manager. This method
                            // neither checks nor rewrites them, so a null selectField is left for
                            // the manager to interpret.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same serialization reason as in the first overload.
                            dataTable.TableName = tRoomEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            return dataTable;
        }
        #endregion

        #region GetDataTable(3、KeyValuePair取查询表)
        /// <summary>
        /// 按给定条件查询数据库返回查询表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件键值对</param>
        /// <param name="selectField">选择列名</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text log only. The
            // list itself is passed to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the whereSql overload. An omitted sort becomes FieldSortCode before
            // the query runs.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tRoomEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit label number keeps this overload distinct from the other two
                    // GetDataTable paths.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The argument order differs from the public signature: the manager
                            // takes selectField first and the key-value conditions second.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            // Named again so every GetDataTable overload hands back a table with
                            // the same name.
                            dataTable.TableName = tRoomEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            return dataTable;
        }
        #endregion

        #region GetDataTableByPage(4、查询分页数据返回表)
        /// <summary>
        /// 返回查询分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页号</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">选择列名</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageIndex is written to the text log but pageSize is not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder as in the other readers. Unlike GetDataTable 2 and 3, sort has no
            // default here: an empty or null sort is passed to DbLogic as given.
            DataTable dataTable = new DataTable(tRoomEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // This audit entry is written before paging starts, as in the other read
                    // methods.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            // Bypasses tRoomManager. DbLogic builds the page from the table name,
                            // with tRoomEntity.FieldId given as the key column, and fills
                            // recordCount through its own out parameter. pageIndex, pageSize,
                            // selectField, whereSql and group pass through without checks in this
                            // method.
                            dataTable = DbLogic.GetDataTableByPage(db, out recordCount, tRoomEntity.TableName, tRoomEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // DbLogic's table is renamed so paged and unpaged results look alike
                            // to the client.
                            dataTable.TableName = tRoomEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The out parameter needs no default of its own: the only path that returns passes
            // through the DbLogic call, which assigns it.
            return dataTable;
        }
        #endregion

        // -- 实体类 --

        #region GetEntity(1、按Id获得房间实体类)
        /// <summary>
        /// 按Id获得房间实体类
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>房间实体</returns>
        public tRoomEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the id is logged, not the returned entity.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null. Whatever manager.GetEntity returns for an unknown id, null or
            // otherwise, is returned unchanged.
            tRoomEntity roomEntity = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Audit is written before the lookup, so lookups for ids that do not exist are
                    // recorded too.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The whole row is read through the manager by primary key. No table
                            // renaming is needed because an entity, not a DataTable, comes back.
                            roomEntity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The entity is returned as the manager built it, with no further checks.
            return roomEntity;
        }
        #endregion
        #region GetEntityByCode(2、获得房间实体类 )
        /// <summary>
        /// 按Code获得房间类
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>房间实体类</returns>
        public tRoomEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The method label in this text log names the method directly, unlike the numbered
            // labels used elsewhere.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tRoomEntity roomEntity = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit label here is a Chinese description rather than a numbered label.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // Looks the row up by its code column instead of the primary key.
                            // Otherwise the flow matches GetEntity.
                            roomEntity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The result may be null, as in GetEntity, when the manager finds no matching row.
            return roomEntity;
        }
        #endregion

        // -- 节点属性 --

        #region GetIdByCode(1、按Code取Id)
        /// <summary>
        /// 按Code取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">取值的值</param>
        /// <returns>取出来的值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because every path that reaches
            // the return has assigned it inside the inner try.
            string result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The label text stored with this audit entry is fixed here, whatever lookup
                    // is performed.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // GetProperty takes one column=value condition and the column to read
                            // back. Here the row is chosen by FieldCode = code and its FieldId is
                            // returned. For code "R101" the result is the Id stored on the row
                            // whose code column holds "R101".
                            result = manager.GetProperty(new KeyValuePair<string, object>(tRoomEntity.FieldCode, code), tRoomEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // Returned exactly as the manager produced it. This method adds no handling for a code
            // that matches nothing.
            return result;
        }
        #endregion
        #region GetNameByCode(2、按Code取Name)
        /// <summary>
        /// 按Code取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">取值的值</param>
        /// <returns>取出来的值</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log records the code being looked up, not the returned name.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The label text of this audit entry is reused by GetNameById below.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // Same condition as GetIdByCode, on the code column, but FieldName is
                            // the column read back.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tRoomEntity.FieldCode, code), tRoomEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The name is returned as the manager produced it, with no trimming or defaulting
            // here.
            return result;
        }
        #endregion
        #region GetNameById(3、按Id取Name)
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">取值的值</param>
        /// <returns>取出来的值</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter is named Id with a capital letter, unlike the id parameters of the
            // other methods.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // This audit entry carries the same label as GetNameByCode's.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The condition is on the primary key column and FieldName is read
                            // back. This is the reverse direction of GetIdByCode.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tRoomEntity.FieldId, Id), tRoomEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // Returned unchanged from the manager.
            return result;
        }
        #endregion
        #region GetProperty(4、根据Id取值)
        /// <summary>
        /// 根据Id取值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The target column is logged, so the audit trail shows which column a caller asked
            // for.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Numbered label matching the GetProperty02 and GetProperty03 entries of the
                    // next overloads.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The row is chosen by id and the caller chooses the column.
                            // targetField is passed on without checks in this method, so which
                            // names are accepted is decided by the manager.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tRoomEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The result is the manager's string form of the column value.
            return result;
        }
        #endregion
        #region GetProperty(5、根据条件取值)
        /// <summary>
        /// 根据条件取值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs outside any try. A null Value throws
            // NullReferenceException before connecting, and that failure is not sent to
            // BaseExceptionManager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Audit is written before the lookup, as in the other read methods.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The caller's pair is passed on whole, so any column, not only id or
                            // code, can serve as the condition.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // Returned unchanged from the manager.
            return result;
        }
        #endregion
        #region GetProperty(6、按多条件查询取值)
        /// <summary>
        /// 按多条件查询返回值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数列表.</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the log only. The manager receives the list
            // itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Numbered label matching this overload's place in the GetProperty series.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // All conditions in the list go to the manager together, and how they
                            // are combined is left to it. A single target column value comes back
                            // as a string.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // Returned unchanged from the manager.
            return result;
        }
        #endregion
        #region SetProperty(7、按Id更新项)
        /// <summary>
        /// 按Id更新项
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">ID值</param>
        /// <param name="parameters">更新参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The update pairs are written to the text log before any database work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 only if the method throws. Otherwise it holds whatever SetProperty reports.
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written up front here. The entry is written after the
                    // update so that it can include the change log.
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // Called before SetProperty, so whatever it reads from the database
                            // still shows the row before these values replace it.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Runs without a transaction of its own in this method, so the update
                            // stands as soon as the manager completes it.
                            result = manager.SetProperty(id, parameters);
                            // The audit text joins the id with the change log. It is written only
                            // when the update did not throw.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The affected-row count from the manager, passed back unchanged.
            return result;
        }
        #endregion
        #region SetProperty(8、按条件更新项多值)
        /// <summary>
        /// 条件更新项多值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The where pair and the update pairs are both rendered for the log through
            // ConvertUtil.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // As in SetProperty 7, no audit entry is written until the update has run.
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The single condition is first resolved to one id through GetProperty
                            // with FieldId as the target. The update that follows is keyed by that
                            // id, not by the original condition.
                            string id = manager.GetProperty(whereParameter, tRoomEntity.FieldId);
                            // The change log is built for the resolved id before the update, for
                            // the same reason as in SetProperty 7.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The same id-keyed update as in SetProperty 7, with no transaction
                            // opened here.
                            result = manager.SetProperty(id, parameters);
                            // The audit entry records the resolved id, not the condition the
                            // caller passed.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The value comes from the single update call above.
            return result;
        }
        #endregion
        #region SetProperty(9、按条件更新属性值)
        /// <summary>
        /// 给定条件更新属性值.
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both lists are rendered for the log through ConvertUtil.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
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
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // Collects every id that the manager finds for the whereParameters
                            // list. The rows are then updated one by one, so each gets its own
                            // change log and audit entry.
                            string[] ids = manager.GetProperties(whereParameters, tRoomEntity.FieldId);
                            // An empty id array skips the loop, and the method returns 0.
                            foreach (string id in ids)
                            {
                                // Built before the row is changed, as in the single-row overloads.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Per-row results are summed. For example, three matching ids that
                                // each report 1 give 3. No transaction is opened in this overload,
                                // so rows updated before a failing one are not rolled back by this
                                // method.
                                result += manager.SetProperty(id, parameters);
                                // One audit entry per updated id, written right after that row's
                                // update.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The sum of the per-row counts.
            return result;
        }
        #endregion
        #region SetProperty(10、按字段多值条件更新单值)
        /// <summary>
        /// 给定条件更新属性值.
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件参数值</param>
        /// <param name="parameter">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array runs outside any try. A null values array throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entries for this overload are written per row inside the loop, not
                    // up front.
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            // The transaction opens before the id lookup, so the lookup and every
                            // update run inside it. CommitTransaction is reached only if the whole
                            // loop succeeds.
                            db.BeginTransaction();
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The ids are those of rows whose column name holds any entry of
                            // values.
                            string[] ids = manager.GetProperties(name, values, tRoomEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Uses the single-pair form of GetUpdateLog, matching the single
                                // update pair.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Summed as in SetProperty 9. Here all the updates share one
                                // transaction.
                                result += manager.SetProperty(id, parameter);
                                // Each audit entry is written through userCenterDB, which the
                                // business transaction does not cover.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every row was updated and audited.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the business-database changes. Audit entries already written
                            // in the loop remain, because they went through the other connection.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The sum of the counts from updates that were committed.
            return result;
        }
        #endregion
        #region SetProperty(11、按字段多值条件更新多值)
        /// <summary>
        /// 给定条件更新属性值.
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件参数值</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log text is built before the "id" test below, so it shows the column name as the
            // caller gave it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // As in SetProperty 10, audit entries are written per row inside the loop.
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            // The transaction covers both the optional id lookup and all updates.
                            db.BeginTransaction();
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // Filled by exactly one of the two branches below.
                            string[] ids = null;
                            // When name is "id" in any letter case ("Id", "ID"), values are taken
                            // as the ids themselves and no lookup query runs. A null name throws
                            // here, inside the try, so the transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                // Otherwise the ids are those of rows whose column name holds any
                                // entry of values, as in SetProperty 10.
                                ids = manager.GetProperties(name, values, tRoomEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes its string form and null stays null. For
                                // example, values {5, "7", null} give ids {"5", "7", null}. No
                                // check is made that these ids exist.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each id gets its own change log, update and audit entry, in array
                            // order.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // The multi-pair update. Results are summed across ids.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every id has been processed.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every row updated in this call. Audit entries written in
                            // the loop remain.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The sum of the counts from the committed updates.
            return result;
        }
        #endregion
        #region SetBatchProperties(12、批量更新数据：条件根据Id字段码和Id值，更新对应的某列)
        /// <summary>
        /// 批量更新数据：条件根据Id字段码和Id值，更新对应的某列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">ids.</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>返回结果</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log outside any try. A null ids or updateValues array
            // throws ArgumentNullException before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // A start-marker audit entry. It is written before the length check, so it is
                    // recorded even when the call is then refused.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The arrays are paired by position, so they must have the same
                            // length. For example, three ids with two values are refused before
                            // any update runs and before the transaction begins.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                // Logged here. The exception thrown next is then caught by the
                                // catch below, like any other failure.
                                BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                                throw exception;
                            }
                            // The transaction covers only the updates, after the input has passed
                            // the length check.
                            db.BeginTransaction();
                            // Index into updateValues, kept in step with the foreach over ids.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The update pair is built from updateField and this id's value.
                                // With ids {"a","b"} and values {"x","y"}, row a gets "x" and row
                                // b gets "y" in that column.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The same pair as the change log above. Results are summed.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advanced after the audit entry, so the next id reads the next
                                // value.
                                i++;
                            }
                            // Committed only after all pairs have been written.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the business updates. The start marker and the per-row
                            // audit entries remain on the user-center connection.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The sum of the counts from the committed updates.
            return result;
        }
        #endregion
        #region SetBatchPropertiesByCode(13、批量对应更新数据：条件根据Code字段码和Code的值，更新对应Code指定的某列)
        /// <summary>
        /// 批量对应更新数据：条件根据Code字段码和Code的值，更新对应Code指定的某列
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="codes">Codes.</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>返回结果</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log outside any try, as in SetBatchProperties.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start-marker audit entry here. Audit rows are written only inside the
                    // loop.
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The transaction begins without the length check that
                            // SetBatchProperties makes.
                            db.BeginTransaction();
                            // Index into updateValues, kept in step with the foreach over codes.
                            int i = 0;
                            // Codes are processed in array order, each paired with the value at
                            // the same position.
                            foreach (string code in codes)
                            {
                                // The condition is the code column equal to this code, so no id
                                // lookup and no GetUpdateLog take place. If updateValues has fewer
                                // entries than codes, updateValues[i] throws
                                // IndexOutOfRangeException and the catch rolls back. Surplus
                                // values are ignored.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tRoomEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // With no change log, the audit text holds only the code, the
                                // column and the new value.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Advanced after the audit entry, so each code reads its own
                                // value.
                                i++;
                            }
                            // Committed only after all codes have been handled.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the business updates for every code. Audit entries already
                            // written remain.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The sum of the counts from the committed updates.
            return result;
        }
        #endregion
        #region GetProperties(14、根据条件取列列表)
        /// <summary>
        /// 根据条件取列列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标列</param>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array makes string.Join throw before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Read-only, so the audit entry is written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // Returns the targetField value of every row whose fieldName holds any
                            // entry of values. The number and order of entries are decided by the
                            // manager.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // Returned as the manager produced it.
            return result;
        }
        #endregion
        #region GetProperties(15、根据条件取列数值)
        /// <summary>
        /// 根据条件取列列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数列表</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Audit is written before the lookup, as with the first GetProperties
                    // overload.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The list form of the lookup that SetProperty 9 uses internally to
                            // find its ids.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // Returned as the manager produced it.
            return result;
        }
        #endregion

        #region Add(1、添加房间)
        /// <summary>
        /// 添加房间
        /// </summary>
        /// <param name="userInfo">当前用户.</param>
        /// <param name="entity">实体类.</param>
        /// <param name="statusCode">返回状态码.</param>
        /// <param name="statusMessage">返回状态信息.</param>
        /// <returns>新增加记录ID</returns>
        public string Add(BaseUserInfo userInfo, tRoomEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Nothing about the entity is written to the text log, only the method name.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode starts empty. statusMessage is assigned only on success, which C# allows
            // because every failing path leaves by throwing.
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry before the insert. The entry below needs the new id.
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The new id from AddEntity becomes the return value and appears in
                            // the audit text. No transaction is opened for this single insert.
                            result = manager.AddEntity(entity);
                            // Set to OKAdd whenever AddEntity returns without throwing. This
                            // method sets no other status code.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text for that code comes from the manager.
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Written after the insert, so only inserts that succeeded are
                            // audited.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The id produced by AddEntity.
            return result;
        }
        #endregion
        #region Update(2、更新房间)
        /// <summary>
        /// 更新房间
        /// </summary>
        /// <param name="userInfo">当前用户信息.</param>
        /// <param name="entity">实体类.</param>
        /// <param name="statusCode">返回状态码.</param>
        /// <param name="statusMessage">返回状态信息.</param>
        public int Update(BaseUserInfo userInfo, tRoomEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in Add, only the method name is written to the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the change log across the try, for the audit entry below.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry before the update. It is written afterwards with the change
                    // log.
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // Built from the incoming entity before UpdateEntity writes it, so
                            // anything it reads from the database still shows the stored row.
                            updateLog = manager.GetUpdateLog(entity);
                            // The single-entity update, with no transaction opened in this method.
                            result = manager.UpdateEntity(entity);
                            // Set to OKUpdate whenever UpdateEntity returns, whatever count it
                            // returns, including 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry combines the entity's Id with the change log built
                            // before the write.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The count returned by UpdateEntity.
            return result;
        }
        #endregion
        #region SetDeleted(3、置记录是否有效(id))
        /// <summary>
        /// 置记录是否有效(id)
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">Id</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log records only the id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry is written before the business database is touched, so it is
                    // recorded even if the delete flag is never set.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The manager sets the delete flag on the row with this id, and its
                            // return value is passed back.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The manager's count, unchanged.
            return result;
        }
        #endregion
        #region SetDeleted(4、置记录是否有效(条件))
        /// <summary>
        /// 置记录是否有效(条件)
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameter">条件参数</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs outside any try. A null Value throws
            // NullReferenceException before connecting and without exception logging.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // This audit entry formats the condition again with Value.ToString(), as the
                    // text log line did.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The single condition is wrapped in a one-element array so that the
                            // manager's array form of SetDeleted can be used.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The manager's count, unchanged.
            return result;
        }
        #endregion
        #region SetDeleted(5、置记录是否有效(条件多值)
        /// <summary>
        /// 置记录是否有效(条件多值)
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameters">条件的键值对</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The same rendering is stored with the audit entry, written before the
                    // update.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The list is passed to the manager as given, with no transaction
                            // around it.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The manager's count, unchanged.
            return result;
        }
        #endregion
        #region SetDeletedByCode(6、按编码设置有效状态)
        /// <summary>
        /// 按编码设置有效状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log records the code being flagged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike SetDeleted 1 to 3, the audit entry for this method is written after
                    // the work succeeds.
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The condition is the code column equal to code, wrapped in a
                            // one-element array as in SetDeleted 2.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomEntity.FieldCode, code) });
                            // Reached only if SetDeleted did not throw.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The manager's count, unchanged.
            return result;
        }
        #endregion

        #region BatchAdd(1、批量添加)
        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体列表.</param>
        /// <param name="statusCode">返回状态码.</param>
        /// <param name="statusMessage">返回状态信息.</param>
        /// <returns>最后新增记录ID</returns>
        public string BatchAdd(BaseUserInfo userInfo, tRoomEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Neither the number of entities nor their content is logged in the text line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Stays empty when entities is empty. The loop then does nothing, yet statusCode still
            // becomes OKAdd.
            string result = string.Empty;
            statusCode = string.Empty;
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
                            // One transaction covers every insert, so a failure part-way undoes
                            // the rows already added in this call.
                            db.BeginTransaction();
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            foreach (tRoomEntity entity in entities)
                            {
                                // Overwritten on each pass, so only the last new id is returned.
                                // For three entities added as ids a, b and c, the method returns
                                // c.
                                result = manager.AddEntity(entity);
                                // One audit entry per inserted entity. These stay on the
                                // user-center connection even if the transaction is later rolled
                                // back.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set before the commit. If CommitTransaction then throws, the caller
                            // receives only the exception.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits every insert of this call at once.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all inserts made by this call.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The last id inserted, or empty when no entity was given.
            return result;
        }
        #endregion
        #region BatchUpdate(2、批量更新)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体列表.</param>
        /// <param name="statusCode">返回状态码.</param>
        /// <param name="statusMessage">返回状态信息.</param>
        /// <returns>返回影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tRoomEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Accumulates the counts across entities. An empty array returns 0 with status
            // OKUpdate.
            int result = 0;
            statusCode = string.Empty;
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
                            // One transaction covers every update in the array.
                            db.BeginTransaction();
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            foreach (tRoomEntity entity in entities)
                            {
                                // Built per entity before its update, as in Update.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Counts are summed. Two entities that each report 1 give 2.
                                result += manager.UpdateEntity(entity);
                                // One audit entry per entity, joining its Id with its change log.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Set before the commit, as in BatchAdd.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits every update of this call at once.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update of this call. Audit entries already written
                            // remain.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The sum of the counts from the committed updates.
            return result;
        }
        #endregion
        #region BatchSetDelete(3、批量置记录是否有效(Id))
        /// <summary>
        /// 批量置记录是否有效(Id)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">Id列表</param> 
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws in string.Join before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Audits the full id list before the business work starts, so the entry stays
                    // even when the delete is rolled back.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // The transaction wraps the single SetDeleted call that receives the
                            // whole array.
                            db.BeginTransaction();
                            // The whole id array goes to the manager in one call, and its return
                            // value becomes the result.
                            result = manager.SetDeleted(ids);
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back any delete flags set by this call.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The manager's count for the committed call.
            return result;
        }
        #endregion

        #region BatchSetDeleteByCodes(4、批量根据Code设置删除标志)
        /// <summary>
        /// 批量根据Code设置删除标志
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">Code列表</param>
        /// <returns>影响的Id列表的数量</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null codes array throws in string.Join before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the using blocks, though it is read only inside them.
            string[] ids = null;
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
                            tRoomManager manager = new tRoomManager(db, userInfo);
                            // Codes are translated into ids before the transaction begins, so this
                            // lookup is not part of it. A code with no matching row adds no id.
                            ids = manager.GetProperties(tRoomEntity.FieldCode, codes, tRoomEntity.FieldId);
                            // Only the delete-flag update is inside the transaction.
                            db.BeginTransaction();
                            // The array form of SetDeleted, as in BatchSetDelete, fed with the ids
                            // found above.
                            result = manager.SetDeleted(ids);
                            db.CommitTransaction();
                            // Written after the commit. It lists the resolved ids, not the codes
                            // the caller passed.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the delete flags. An audit entry, if already written,
                            // remains on the user-center connection.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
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
            // The manager's count from the committed SetDeleted call.
            return result;
        }
        #endregion
    }
}
