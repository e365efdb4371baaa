/*
 * Exposes reads, column updates, deletion-flag changes and batch writes on TicketYHRecord rows as
 * a WCF service, and wraps each manager call (or DbLogic call) in the same frame. Every method
 * starts a debug timer and writes a text log line. It then opens a helper on the user-center
 * database for operation-log and exception records, and a second helper on the business database
 * where TicketYHRecordManager does the actual work. Exceptions raised by the work are recorded
 * through the user-center helper and rethrown. Both helpers are closed in finally blocks, the
 * business one first. The batch methods, SetProperty04 and SetProperty05 open a transaction on the
 * business helper only: they commit after their loop and roll back in the inner catch.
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
    /// TicketYHRecord
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketYHRecordService : MarshalByRefObject, ITicketYHRecordService, ITicketYHRecordServiceAuto
    {
        /// <summary>
        /// Service label passed to every BaseLogManager entry and embedded in most text-log lines;
        /// the log line of the first GetDataTable overload is the one that leaves it out.
        /// </summary>
        private string serviceName = "TicketYHRecord";
        /// <summary>
        /// Readonly initializers run when the service instance is constructed, so the connection
        /// string is copied from BaseSystemInfo once per instance; changing BaseSystemInfo later
        /// only affects instances created after the change.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the database that holds the TicketYHRecord rows; every method
        /// opens its business helper with it, and TicketYHRecordManager and DbLogic only ever
        /// receive that business helper.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 取得TicketYHRecord的数据表DataTable GetDataTable...
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">可能值列表</param>
        /// <returns>符合条件的数据列表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName column equals any entry of values, always ordered
            // by FieldSortCode because this overload has no sort argument. The start value from
            // StartDebug is handed to EndDebug at the end. EndDebug is only reached when no
            // exception escapes, so a failed call never gets its matching EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // This line dereferences userInfo, and string.Join throws ArgumentNullException for a
            // null values array. Either null therefore stops the call here, before any database
            // helper is created.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Initial value only: on success the manager's table replaces it, and on failure the
            // method throws instead of returning, so an empty table with this name is never handed
            // back.
            DataTable dataTable = new DataTable(TicketYHRecordEntity.TableName);

            // The user-center helper is opened first and kept open around all business work,
            // because both catch blocks record exceptions through it; the business helper is
            // nested inside so that it always closes before the user-center one.
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The operation-log entry is written before the business database is touched,
                    // so the read is recorded even when the query that follows fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // A new manager is built for every call over the just-opened business
                            // helper and the caller's user info; nothing is cached between calls,
                            // so a manager never outlives the connection it was given.
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The sort column is fixed to FieldSortCode here, unlike the other two
                            // GetDataTable overloads, where FieldSortCode is only the fallback for
                            // an empty sort argument.
                            dataTable = manager.GetDataTable(fieldName, values, TicketYHRecordEntity.FieldSortCode);
                            // Whatever name the manager's table carries, the caller always
                            // receives it named TicketYHRecordEntity.TableName; a DataTable
                            // without a name cannot be serialized, which matters because the table
                            // is returned through the service.
                            dataTable.TableName = TicketYHRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from the business work are recorded here and rethrown;
                            // the rethrown exception then lands in the outer catch too, so the
                            // same failure reaches LogException a second time there.
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on success and
                            // on failure. When an exception is propagating, this runs before the
                            // outer catch body executes, so the outer log call sees an already
                            // closed business helper.
                            businessDb.Close();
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
                    // The user-center helper is closed last because the inner blocks may still
                    // need it for logging; after both Close calls the using statements dispose
                    // each helper.
                    userCenterDb.Close();
                }
            }
            // Paired with StartDebug through debugStartTime; because it sits after the using
            // block, only calls that finish without throwing reach it.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }


        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回数据列</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Reads rows with an optional column list, an optional condition and an optional sort.
            // whereSql is handed to the manager as condition text, whereas the third overload
            // passes its condition as key/value pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Null arguments just concatenate as empty text here, so calling with only userInfo
            // logs empty select, condition and sort parts without failing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // The sort fallback is checked before any helper is created. With sort null or "" the
            // rows come back ordered by FieldSortCode, while a caller-supplied sort such as "Id
            // DESC" is passed on unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketYHRecordEntity.FieldSortCode;
            }

            // Unlike the first overload, the sort variable may have been rewritten above, so the
            // logged sort text can differ from the sort actually used: a null sort is logged as
            // empty but executes as FieldSortCode.
            DataTable dataTable = new DataTable(TicketYHRecordEntity.TableName);

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The manager receives all three strings in the same order as this
                            // method's parameters; a null selectField or whereSql is passed
                            // through, and how the manager treats it is decided there.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = TicketYHRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">返回数据列</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the string-condition overload, but the condition arrives as key/value
            // pairs that the manager turns into the query, so callers do not build condition text
            // themselves.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString formats the pairs only for this text log line; the
            // list itself is passed on to the manager untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the string-condition overload: a null or empty sort becomes
            // FieldSortCode before the query is built.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketYHRecordEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(TicketYHRecordEntity.TableName);

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The manager's overload takes selectField first and the parameters
                            // second, the reverse of this method's signature; swapping them here
                            // would not compile, because the types differ.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = TicketYHRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 分页取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序表达式</param>
        /// <param name="pageIndex">要取第几页，第一页的页码为0</param>
        /// <param name="pageSize">每页有多少条数据</param>
        /// <param name="selectField">返回数据列</param>
        /// <param name="whereSql">条件表达式</param>
        /// <param name="group">分组字段</param>
        /// <returns>分页DT</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Reads one page through DbLogic directly instead of the manager, naming the table and
            // FieldId explicitly. pageIndex starts at 0 per the parameter docs, so with pageSize
            // 20 a pageIndex of 2 asks for the third page. Unlike the GetDataTable overloads, sort
            // is passed through without a fallback.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The log line records the page index but not the page size, so two calls that differ
            // only in pageSize produce identical text-log lines.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(TicketYHRecordEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // Only DbLogic assigns recordCount. The compiler requires an out
                            // parameter to be set on every normal return, which is satisfied
                            // because any path that skips this call ends in a throw.
                            dataTable = DbLogic.GetDataTableByPage(businessDb, out recordCount, TicketYHRecordEntity.TableName, TicketYHRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Same renaming as the other table readers, so paged and unpaged
                            // results reach the client under one table name.
                            dataTable.TableName = TicketYHRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion 取得TicketYHRecord的数据表DataTable GetDataTable...

        #region 取得TicketYHRecord实体GetEntity...
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <returns>实体</returns>
        public TicketYHRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by its primary key. entity starts as null, and the manager's result
            // is returned exactly as received, so whatever the manager yields for an unknown id is
            // what the caller gets; there is no TableName step because no DataTable is involved.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            TicketYHRecordEntity entity = null;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // A single manager call does the lookup; no transaction is opened,
                            // since this is a read of one row.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }


        /// <summary>
        /// 取实体02 按Code
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public TicketYHRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same frame as GetEntity, but the lookup key is the code column rather than the
            // primary key, through the manager's GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            TicketYHRecordEntity entity = null;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The operation-log entry is written before the lookup, with a label that
                    // differs from the text-log method name; searches of the two logs need both
                    // names.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion 取得TicketYHRecord实体GetEntity...

        #region 取得TicketYHRecord属性GetProperty

        #region 按Code取Id或Name
        /// <summary>
        /// 按Code取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Returns the Id of the row whose code equals code. returnValue has no initializer;
            // the compiler accepts that because every path that reaches the return assigns it
            // through the manager call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string returnValue;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The code becomes the condition pair {FieldCode: code} and FieldId is
                            // the target column. For a code of "A01", this asks the manager for
                            // the Id stored on the row whose code is "A01".
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(TicketYHRecordEntity.FieldCode, code), TicketYHRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 按Code取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Identical flow to GetIdByCode; only the target column differs, FieldName instead of
            // FieldId, so both lookups share the same condition pair on FieldCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string returnValue;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The condition is still on FieldCode; to look up by key instead,
                            // GetNameById builds the same pair on FieldId.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(TicketYHRecordEntity.FieldCode, code), TicketYHRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 按Code取Id或Name

        #region 按Id取Name
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">编号</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Returns the Name column of the row whose primary key equals Id, through the
            // manager's single-condition GetProperty, exactly like GetProperty01 with targetField
            // fixed to FieldName.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string returnValue;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The condition pair is built on FieldId here, while the two Code
                            // methods above build it on FieldCode.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(TicketYHRecordEntity.FieldId, Id), TicketYHRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 按Id取Name

        #region 取单属性
        /// <summary>
        /// 取属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主健</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General single-column read by primary key: targetField goes to the manager as given,
            // so any column name the manager accepts can be read with this one method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // This is the same manager call that GetNameById makes, with the
                            // caller choosing the target column instead of FieldName.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(TicketYHRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 取得实体属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">查询参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column of the row matched by a single arbitrary condition pair. The log
            // line calls parameter.Value.ToString(), so a pair whose Value is null throws
            // NullReferenceException before any helper is created.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The pair is forwarded unchanged; the manager returns one string, so
                            // a condition matching several rows still yields a single value.
                            returnValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 取得实体属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Like GetProperty02, but with a list of condition pairs that the manager combines
            // into one query; the result is still a single string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string returnValue;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // Passing an empty list is not guarded here; what an unfiltered
                            // single-value read returns is decided by the manager.
                            returnValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters on the row with the given id and returns
            // the manager's count. No operation-log entry is written before the work; the only
            // entry is written after a successful update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The update log is built before the write, so anything it reads from
                            // the stored row reflects the values as they were before this update.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The count comes straight from the manager; no transaction is opened,
                            // because a single SetProperty call is the only write.
                            returnValue = manager.SetProperty(id, parameters);
                            // Logged only after SetProperty returns, so a failed update leaves an
                            // exception record but no operation-log entry.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves the one id matched by whereParameter, then updates that row by id.
            // GetProperty returns a single string, so even when several rows match the condition,
            // only the row behind that one id is changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The id lookup and the update use the same manager and connection, so
                            // the update log and the operation-log entry both refer to the id
                            // found here.
                            string id = manager.GetProperty(whereParameter, TicketYHRecordEntity.FieldId);
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            returnValue = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching whereParameters, one id at a time, and sums the counts.
            // No transaction is opened, so rows updated before a failing one keep their changes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // GetProperties returns the Id of every matching row. For example,
                            // three matches that each report one changed row make this method
                            // return 3; no matches return 0 with no operation-log entries.
                            string[] ids = manager.GetProperties(whereParameters, TicketYHRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts are accumulated with +=, so returnValue is the total of
                                // per-row results, not the number of ids.
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段</param>
        /// <param name="values">可能值</param>
        /// <param name="parameter">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Updates every row whose name column equals one of values with a single column pair,
            // all inside one business transaction, so a failure on any row undoes the earlier rows
            // too.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join on a null values array throws ArgumentNullException here, before any
            // helper is created.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // The transaction starts right after the connection opens, so the id
                            // lookup below runs inside it as well as the updates.
                            businessDb.BeginTransaction();
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            string[] ids = manager.GetProperties(name, values, TicketYHRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single-pair overloads of GetUpdateLog and SetProperty are
                                // used, because this method changes exactly one column per row.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                returnValue += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // BeginTransaction was called on the business helper only, so the
                            // operation-log entries written during the loop through the
                            // user-center helper are kept even when the transaction is rolled
                            // back.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes first so the business changes are undone before the
                            // exception is recorded and passed on.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段</param>
        /// <param name="values">可能值</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as SetProperty04, but it can set several columns per row, and it can skip the
            // id lookup when the match column is the primary key itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            businessDb.BeginTransaction();

                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);

                            string[] ids = null;
                            // name is lower-cased before the comparison, so "Id", "ID" or "id" all
                            // count as the key column and skip the extra lookup; any other name,
                            // such as "Code", resolves the matching ids first.
                            if (name.ToLower() != "id") ids = manager.GetProperties(name, values, TicketYHRecordEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // An empty ids array leaves returnValue at 0 and still commits the
                            // transaction with no writes.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 取单属性

        #region 批量设置属性
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">要更新的列</param>
        /// <param name="updateValues">更新列的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids with updateValues by position and sets the single column updateField on
            // each row, all in one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined for this log line, so a null ids or updateValues array throws
            // ArgumentNullException before any helper is created.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // This start entry is written before the length check, so even a call rejected
                    // below leaves it in the operation log.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The length check runs before BeginTransaction: 3 ids with 2 values
                            // throw here, before any row is read or changed.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exBatch = new Exception("源键值数组与更新键值数组数量不符");
                                // The exception is recorded explicitly and then thrown; it passes
                                // through the inner and outer catch blocks, which record it again.
                                BaseExceptionManager.LogException(userCenterDb, userInfo, exBatch);
                                throw exBatch;
                            }
                            businessDb.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids: with ids
                            // {"a", "b"} and values {"1", "2"}, row "a" gets "1" and row "b" gets
                            // "2".
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each row gets its own single-pair update log built before its
                                // write, followed by a per-row operation-log entry after the
                                // write.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 按Code批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">要更新的列</param>
        /// <param name="updateValues">更新列的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Sets updateField on the rows matched by each code, pairing codes with updateValues
            // by position inside one transaction. No update log is built; the entries record the
            // code, the column and the raw value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            businessDb.BeginTransaction();
                            int i = 0;
                            // There is no length check here. With 3 codes and 2 values,
                            // updateValues[2] throws IndexOutOfRangeException on the third pass,
                            // the catch rolls back the first two updates, and surplus values are
                            // simply never read.
                            foreach (string code in codes)
                            {
                                // The manager is called with a code condition pair instead of an
                                // id, so this method does no id lookup of its own.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(TicketYHRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 批量设置属性

        #region 取多属性

        /// <summary>
        /// 取多属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">属性字段</param>
        /// <param name="values">关联键值</param>
        /// <param name="targetField">目标字段</param>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of the rows whose fieldName column equals any entry
            // of values, as a string array from the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValue;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // Only a read, so no transaction is opened; the array is passed back
                            // exactly as the manager returns it.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 取多属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标字段</param>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as GetProperties01, but the rows are selected by a list of condition pairs
            // instead of one column and a value list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValue;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The whereParameters list goes to the manager unchanged; ConvertUtil
                            // only formats it for the text log.
                            returnValue = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        #endregion 取多属性

        #endregion 取得TicketYHRecord属性GetProperty

        #region 增删改TicketYHRecord实体...
        #region 新增...
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, TicketYHRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key the manager reports. Both out parameters get
            // their real values only after AddEntity returns, and an exception leaves the caller
            // with no result at all.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Both initializers are overwritten on every normal return; AddEntity supplies the
            // key, and statusCode is set right after it.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // No transaction is opened for a single insert; the manager's
                            // AddEntity call is the only write.
                            returnValue = manager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text is looked up by the manager from the OKAdd code
                            // just set, so code and message always describe the same outcome.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The operation-log entry is written after the insert and includes the
                            // new key, so it only exists for inserts that succeeded.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 新增...

        #region 修改...
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, TicketYHRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the manager's count, with status code OKUpdate and
            // its message on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The update log is built from the entity before UpdateEntity runs, so
                            // anything it reads from the stored row shows the values before this
                            // update.
                            updateLog = manager.GetUpdateLog(entity);
                            returnValue = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entry is written after the update and carries the entity's Id
                            // with the update log.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 修改...

        #region 删除...
        /// <summary>
        /// 设置删除状态01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主健</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Sets the deletion state of the row with the given id through the manager's
            // SetDeleted, passing false as the second argument, and returns the manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The operation-log entry is written before the business helper opens, so the
                    // attempt is recorded even if the update fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            returnValue = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }



        /// <summary>
        /// 设置删除状态02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">查找参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Sets the deletion state of the rows matched by one condition pair. The log line
            // calls parameter.Value.ToString(), so a null Value throws before any helper is
            // created.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // Logged before the business work, with the same condition text as the text
                    // log line.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The pair is wrapped in a one-element array so that the manager's
                            // array overload can be used; no second argument is passed, unlike
                            // SetDeleted01 and SetDeleted03.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置删除状态03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查找参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Sets the deletion state of the rows matched by a list of condition pairs, with false
            // as the manager's second argument.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The condition list is formatted for both the text log and the operation log
                    // before any business work starts.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // A single manager call covers every matching row; no transaction is
                            // opened here.
                            returnValue = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }





        /// <summary>
        /// 按编号设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Sets the deletion state of the rows whose code equals code, using the same array
            // overload as SetDeleted02 with a condition pair built on FieldCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(TicketYHRecordEntity.FieldCode, code) });
                            // The entry is written after the manager returns, so a failed call
                            // leaves only the exception record.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 删除...

        #region 批量操作...

        #region 批量新增...
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketYHRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts all entities in one business transaction and returns the key of the last
            // one. With 3 entities, the key of the third is returned; with an empty array nothing
            // is inserted, the result stays string.Empty, and the status is still OKAdd.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            businessDb.BeginTransaction();
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            foreach (var entity in entities)
                            {
                                // returnValue is overwritten on each pass, so the keys of all but
                                // the last entity are only kept in the per-entity operation-log
                                // entries.
                                returnValue = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // Status and message are set before CommitTransaction, but if the
                            // commit throws, the exception propagates and the caller never
                            // receives them.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 批量新增...

        #region 批量修改...
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketYHRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates all entities in one transaction and returns the sum of the manager's counts:
            // three entities that each report 1 give 3.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            businessDb.BeginTransaction();
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            foreach (var entity in entities)
                            {
                                // Each entity's update log is built just before its own write, so
                                // anything it reads from the stored row predates that entity's
                                // update.
                                string updateLog = manager.GetUpdateLog(entity);
                                returnValue += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // The status is OKUpdate for any completed loop, including an empty
                            // array with a total of 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 批量修改...

        #region 批量删除...
        /// <summary>
        /// 批量设置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Sets the deletion state of all given ids through one manager call inside a
            // transaction and returns that call's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The entry listing every id is written before the business helper opens, so
                    // it is recorded even when the update later rolls back.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            businessDb.BeginTransaction();
                            // The whole array goes to the manager in one call with false as the
                            // second argument, so there is no per-id loop or per-id log entry
                            // here.
                            returnValue = manager.SetDeleted(ids, false);
                            businessDb.CommitTransaction();

                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 按Code批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Translates codes to ids first, then sets the deletion state of those ids in a
            // transaction, and returns the manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            string[] ids = null;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            TicketYHRecordManager manager = new TicketYHRecordManager(businessDb, userInfo);
                            // The code-to-id lookup runs before BeginTransaction, so only the
                            // deletion update itself is inside the transaction.
                            ids = manager.GetProperties(TicketYHRecordEntity.FieldCode, codes, TicketYHRecordEntity.FieldId);
                            businessDb.BeginTransaction();
                            returnValue = manager.SetDeleted(ids, false);
                            businessDb.CommitTransaction();
                            // The entry is written after the commit and lists the resolved ids,
                            // not the codes; codes with no matching row simply contribute no id.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 批量删除...
        #endregion 批量操作...
        #endregion 增删改TicketYHRecord实体...
    }
}
