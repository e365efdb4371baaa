/*
 * Provides read, update, add and delete-flag operations on the Merchant_Ticket table as a service;
 * every method takes a BaseUserInfo for the calling user. Each call first opens a user-center
 * connection, which is used only for BaseLogManager audit entries and for exception logging.
 * Inside it, a nested business connection does the real work through a fresh
 * Merchant_TicketManager, or through DbLogic for paging, and both connections are closed in
 * finally blocks, inner one first. Read methods write their audit entry before querying; the add
 * and update methods write theirs only after the change has succeeded. The SetProperty overloads
 * that take a column name with a value array, the batch methods and the two WithCheck methods wrap
 * their business work in a transaction that is committed at the end or rolled back in the catch.
 * No per-call state is kept: serviceName and the two connection strings are set when the instance
 * is built and are only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Merchant_TicketService
    /// 服务类
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Merchant_TicketService : MarshalByRefObject, IMerchant_TicketService,IMerchant_TicketServiceAuto
    {
        #region 构造函数

        /// <summary>
        /// Merchant_TicketService构造函数
        /// </summary>
        public Merchant_TicketService()
        {
        }

        #endregion

        #region 私有变量

        /// <summary>
        /// 默认表名
        /// </summary>
        private string serviceName = "Merchant_Ticket";

        /// <summary>
        /// 用户中心数据源
        /// </summary>
        readonly string UserCenterDbConnection = DotNet.Utilities.BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务中心数据源
        /// </summary>
        readonly string BusinessDbConnection = DotNet.Utilities.BaseSystemInfo.BusinessDbConnection;

        #endregion

        #region IMerchant_TicketService 成员

        #region 获取数据集

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">键值列表</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that is handed back to EndDebug at the end. Because
            // EndDebug sits after the using block, it only runs when no exception escapes, so a
            // failed call gets a start but no end.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The text log is written before any connection is opened. It dereferences
            // userInfo.RealName, so a null userInfo throws NullReferenceException here, and a null
            // values array makes string.Join throw ArgumentNullException. For fieldName "Code" and
            // values {"A1","B2"}, the logged condition reads Code in (A1,B2).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName +
                             " in (" + string.Join(",", values) + ")");

            // Preset with the entity table name so the variable is never null before the query
            // runs; on success the manager's table replaces it.
            DataTable dataTable = new DataTable(Merchant_TicketEntity.TableName);
            // The user-center helper is the outer resource because both the audit entry and every
            // exception log go through it. It has to be open before the business connection and
            // must stay open until that connection has been closed.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is recorded before the query runs, so the attempt is logged
                    // even when the query itself later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // A new manager is bound to this call's business helper and user; it
                            // is not kept after the call returns.
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);

                            // Selects rows whose fieldName value is one of values, ordered by the
                            // entity's sort-code column. This overload accepts no sort from the
                            // caller.
                            dataTable = manager.GetDataTable(fieldName, values, Merchant_TicketEntity.FieldSortCode);

                            // The result is renamed to the entity table name, so clients get the
                            // same name whatever the manager produced. A DataTable also needs a
                            // non-empty TableName to be serialized.
                            dataTable.TableName = Merchant_TicketEntity.TableName;
                        }
                        catch (Exception exceptionThrow)
                        {
                            // Business-side failures are logged through the user-center
                            // connection, which is still open at this point, and then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            // The rethrown exception leaves the service; because the class sets
                            // IncludeExceptionDetailInFaults, its details are sent in the fault to
                            // the client.
                            throw exceptionThrow;
                        }
                        finally
                        {
                            // Runs on both success and failure, so the business connection is
                            // released before the outer catch or finally sees an exception.
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    // An exception rethrown by the inner catch arrives here too and is handed to
                    // LogException a second time. This block also receives failures from opening
                    // the user-center connection or writing the audit entry.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    // Closed last, after the business helper, because both logging paths above
                    // depend on this connection.
                    userCenterDbHelper.Close();
                }
            }

            // Reached only when nothing was thrown; it receives the same method and the start
            // value that StartDebug returned.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Null optional arguments are concatenated as empty text, so a call with only userInfo
            // logs empty field, condition and sort parts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code column, so callers who pass nothing
            // still get a fixed order. A caller value such as "Name DESC" is passed through
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = Merchant_TicketEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(Merchant_TicketEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label is specific to this overload, which lets audit entries tell
                    // the three GetDataTable variants apart.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // selectField and whereSql go to the manager exactly as received; any
                            // handling of null values for them happens in the manager.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = Merchant_TicketEntity.TableName;
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }


        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString turns the condition list into text only for the log;
            // the list itself is passed to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same fallback as the string-condition overload: an empty sort becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = Merchant_TicketEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(Merchant_TicketEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // The manager takes selectField first, then the key/value conditions,
                            // then sort, which differs from the parameter order of this method.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = Merchant_TicketEntity.TableName;
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        #endregion

        #region 分页获取数据集

        /// <summary>
        /// 取分页数据集
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="recordCount">返回记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">选择列名，默认全部 * ，如仅几个列需求为：Column1,Column2,Column3</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组语句</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort,
            int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The log records pageIndex but not pageSize.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // The sort argument is not defaulted in this method, so an empty sort is passed on
            // exactly as given.
            DataTable dataTable = new DataTable(Merchant_TicketEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging goes through the shared DbLogic helper rather than a manager,
                            // with the table name and Id column passed explicitly. recordCount is
                            // assigned only by this out argument. The method still compiles
                            // because every path that skips this call ends in a thrown exception.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, Merchant_TicketEntity.TableName, Merchant_TicketEntity.FieldId,
                                                                            sort, pageIndex, pageSize, selectField, whereSql, group);

                            // Renamed for the same reason as the other table-returning methods, so
                            // clients see the entity table name.
                            dataTable.TableName = Merchant_TicketEntity.TableName;
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        #endregion

        #region 取实体

        #region 按Id取实体

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键Id</param>
        /// <returns>实体</returns>
        public Merchant_TicketEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced only by the manager's result. This method adds no
            // not-found handling, so whatever the manager returns for an unknown id is passed back
            // unchanged.
            Merchant_TicketEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // The id string is handed to the manager as is, with no parsing or
                            // validation here.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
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

        #region 按编号取实体

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public Merchant_TicketEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Unlike the numbered labels used by the other read methods, this log line names the
            // method directly, followed by the code being looked up.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            Merchant_TicketEntity entity = null;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);

                            // The lookup by code is delegated to the manager; as with GetEntity,
                            // its result is returned without checks.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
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

        #endregion

        #region 取名称

        /// <summary>
        /// 根据编号找到相应的Id
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>主键ID</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Has no initial value. The compiler accepts this because the only path to the return
            // goes through the assignment in the inner try, and every other path throws.
            string returnValue;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // Builds a Code = code condition and reads the Id column of a matching
                            // row as a string. For code "T001", a row whose Code is T001 supplies
                            // the Id that is returned.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(Merchant_TicketEntity.FieldCode, code), Merchant_TicketEntity.FieldId);
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 根据编号找到名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string returnValue;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // Same Code-keyed lookup as GetIdByCode, but it reads the Name column
                            // instead of the Id column.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(Merchant_TicketEntity.FieldCode, code), Merchant_TicketEntity.FieldName);
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 根据Id找到名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string returnValue;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // Here the key is the Id column and the value read is Name, so it is
                            // the reverse of GetIdByCode in both key and target.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(Merchant_TicketEntity.FieldId, Id), Merchant_TicketEntity.FieldName);
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        #endregion

        #region 取指定表，指定列的属性值

        #region 取单属性

        /// <summary>
        /// 获取指定列的值-字符串
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键Id</param>
        /// <param name="targetField">获取的列</param>
        /// <returns>获取的内容</returns>
        public String GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Holds the single value read by this call; nothing is cached, and each call runs a
            // fresh query.
            string cachedColumn;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // Wraps id into a single Id = id condition and reads targetField. This
                            // makes the method the Id-keyed shortcut of the key/value overload
                            // below. targetField is used as a column name as given.
                            cachedColumn = manager.GetProperty(new KeyValuePair<string, object>(Merchant_TicketEntity.FieldId, id), targetField);

                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return cachedColumn;
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() is evaluated for the log before any connection opens, so
            // a null Value throws NullReferenceException at this point.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string cachedColumn;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // The caller's key/value pair is passed to the manager unchanged, so
                            // any column can serve as the lookup key.
                            cachedColumn = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return cachedColumn;
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The whole condition list is rendered into the log text before the query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string cachedColumn;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // All conditions in the list are handed to the manager together in one
                            // call, and a single value of targetField comes back.
                            cachedColumn = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return cachedColumn;
        }

        #endregion

        #region 设值

        #region 单属性设置

        /// <summary>
        /// 单属性更新
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键ID</param>
        /// <param name="parameters">参数键值对列表</param>
        /// <returns>更新行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Stays 0 unless the manager's SetProperty returns; otherwise it holds the
            // affected-row count reported by the manager.
            int rev = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no audit entry is written up front; it is added
                    // only after the update succeeds, with the change description attached.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // The update log is built before SetProperty changes the row, so it is
                            // computed against the row as stored before the change. Building it
                            // after the update would describe the already-changed row.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // A single-row update; this method starts no transaction.
                            rev = manager.SetProperty(id, parameters);
                            // The audit text combines the Id with the update log built before the
                            // change.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }

        /// <summary>
        /// 单属性更新
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数键值对列表</param>
        /// <returns>更新行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int rev = 0;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // The where-pair is first reduced to one Id through GetProperty, and
                            // the update then goes by that Id. So only the row whose Id comes back
                            // is changed: for Code = T001, that row's Id is fetched and then
                            // updated.
                            string id = manager.GetProperty(whereParameter, Merchant_TicketEntity.FieldId);
                            // The update log uses the resolved Id, so it describes the same row
                            // that SetProperty is about to change.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            rev = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);

                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }

        /// <summary>
        /// 单属性更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">参数键值对列表</param>
        /// <returns>更新行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int rev = 0;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);

                            // All Ids matching the combined conditions are fetched first, then
                            // each is updated separately. An empty result leaves rev at 0 and
                            // writes no audit entries.
                            string[] ids = manager.GetProperties(whereParameters, Merchant_TicketEntity.FieldId);
                            // No transaction is started here. If the update for a later Id throws,
                            // this method issues no rollback for the Ids it has already updated.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // rev adds up the per-Id counts: three matching Ids that each
                                // update one row give 3.
                                rev += manager.SetProperty(id, parameters);
                                // One audit entry is written per Id, right after that Id's update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }

        /// <summary>
        /// 单属性更新
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">键名（键名可为Id、Code）</param>
        /// <param name="values">键值列表</param>
        /// <param name="parameter">参数键值对</param>
        /// <returns>更新行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // string.Join on a null values array throws ArgumentNullException here, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int rev = 0;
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
                            // One transaction covers the Id lookup and every update, so the whole
                            // batch is committed or rolled back together.
                            dbHelper.BeginTransaction();
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);

                            // name may be any column, and each of its values is mapped to Ids. For
                            // name "Code" and values {"A","B"}, the result is the Ids of rows
                            // whose Code is A or B.
                            string[] ids = manager.GetProperties(name, values, Merchant_TicketEntity.FieldId);

                            foreach (string id in ids)
                            {
                                // Only one key/value pair changes here, so the single-pair
                                // overloads of GetUpdateLog and SetProperty are used.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                rev += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Commit comes after all audit entries have been written through the
                            // user-center helper. The rollback below is issued only on the
                            // business helper, not on the helper that wrote those entries.
                            dbHelper.CommitTransaction();

                        }
                        catch (Exception exceptionThrow)
                        {
                            // Undoes every update made so far in this call before the exception is
                            // logged and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }

        /// <summary>
        /// 单属性更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">参数键值对列表</param>
        /// <returns>更新行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Same validation as SetProperty04 applies to the log: a null values array fails in
            // string.Join before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int rev = 0;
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
                            // The transaction is started before the Id lookup, so the lookup and
                            // all updates share it.
                            dbHelper.BeginTransaction();

                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);

                            string[] ids = null;
                            // ToLower makes the comparison with "id" case-insensitive, so "Id" or
                            // "ID" skip the lookup and use the values directly as Ids; null
                            // entries stay null and others become their ToString text, e.g. {5,
                            // null} becomes {"5", null}. Any other column, such as "Code", is
                            // resolved to Ids through GetProperties first. A null name throws
                            // NullReferenceException here, which rolls back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, Merchant_TicketEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // When Ids are taken directly from values, nothing checks that each Id
                            // has a row; every Id goes straight to the update.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Each Id's affected-row count is added to rev, and the multi-pair
                                // parameters list is applied to every Id.
                                rev += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exceptionThrow)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }

        #endregion

        #region 批量设置属性

        /// <summary>
        /// 批量更新属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">主键ID串列表</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值列表</param>
        /// <returns>更新行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined for the log before any check, so a null ids or updateValues
            // throws ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int rev = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry is recorded before any row changes, in addition to the per-row
                    // entries written inside the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. With ids {"1","2"} and values {"A"}, the exception is raised
                            // before the transaction starts and before any row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            dbHelper.BeginTransaction();
                            // index advances in step with the foreach over ids: ids {"7","9"} with
                            // values {"X","Y"} set updateField to X on Id 7 and Y on Id 9.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The update log for each Id is built from the same single pair
                                // that the next line applies, and before it is applied.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                rev += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                index++;
                            }
                            // Reached only after every pair has been applied; a failure on any Id
                            // skips this and leads to the rollback in the catch.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exceptionThrow)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }

        /// <summary>
        /// 批量更新属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值列表</param>
        /// <returns>更新行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The log joins codes and updateValues separately, so arrays of different lengths are
            // still logged without error.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int rev = 0;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);

                            // updateValues is read at the same position as codes. If it is
                            // shorter, reading past its end throws IndexOutOfRangeException inside
                            // the transaction, and the catch rolls back the codes already
                            // processed. Values beyond the length of codes are never read.
                            dbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Each code is updated through the manager's where-pair overload,
                                // with no Id lookup and no update log built first. The audit entry
                                // therefore records only the code, the field and the new value.
                                rev += manager.SetProperty(new KeyValuePair<string, object>(Merchant_TicketEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，" + "字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exceptionThrow)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }

        #endregion

        #endregion

        #region 取属性数组

        /// <summary>
        /// 获取指定列的值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值列表</param>
        /// <param name="targetField">获取的列</param>
        /// <returns>获取的内容</returns>
        public String[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // A null values array makes string.Join throw before the audit entry or the query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] cachedColumn;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);

                            // Returns the targetField value of every row whose fieldName is one of
                            // values, in whatever order and with whatever repeats the manager
                            // returns.
                            cachedColumn = manager.GetProperties(fieldName, values, targetField);

                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return cachedColumn;
        }


        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">列名</param>
        /// <returns>属性数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] cachedColumn;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // The condition list is passed whole to the manager, and one string
                            // per matching row comes back.
                            cachedColumn = manager.GetProperties(whereParameters, targetField);

                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return cachedColumn;
        }

        #endregion

        #endregion

        #region 增删改

        #region 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态编号</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, Merchant_TicketEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // statusCode is cleared up front. statusMessage is assigned only on success, which
            // compiles because every failing path throws instead of returning.
            string returnValue = string.Empty;
            statusCode = string.Empty;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // A single insert with no transaction started here; AddEntity's return
                            // value is passed straight back as the new key.
                            returnValue = manager.AddEntity(entity);
                            // The status code is the text of StatusCode.OK, and the message is
                            // whatever the manager maps that code to.
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged only after the insert returns, with the new Id in the entry,
                            // so failed inserts leave only the exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");

                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态编号</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>受影响的行数</returns>
        public int Update(BaseUserInfo userInfo, Merchant_TicketEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int returnValue = 0;
            statusCode = string.Empty;
            // Declared outside the using blocks but only filled and used inside the inner try.
            string updateLog = string.Empty;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // Built before UpdateEntity so it describes the stored row as it was
                            // before the change.
                            updateLog = manager.GetUpdateLog(entity);
                            // UpdateEntity's count of affected rows becomes the return value; no
                            // transaction is started for this single update.
                            returnValue = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is a nullable value, given the ?? 0 used elsewhere on it,
                            // and ToString on an empty nullable yields an empty string instead of
                            // throwing. So an entity without an Id still produces an audit entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);

                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }


        #endregion

        #region 设置删除状态
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">目标Id</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Here the audit entry, carrying the Id, is written before the change, so it
                    // exists even when SetDeleted fails afterwards.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // The manager's SetDeleted is called for this one Id without a
                            // transaction, and its count is returned.
                            returnValue = manager.SetDeleted(id);

                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">键值对</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // A null parameter.Value throws NullReferenceException in this log line, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The condition is rendered a second time for the audit entry, which is
                    // written before the change, as in SetDeleted01.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // The key/value pair goes to the manager unchanged, so any column can
                            // select the rows to mark.
                            returnValue = manager.SetDeleted(parameter);

                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">键值对列表</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The condition list is converted to text twice, once for the log file and
                    // once for this audit entry written before the change.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // All conditions are passed in one call, and the manager's
                            // affected-row count is returned.
                            returnValue = manager.SetDeleted(parameters);
                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        /// <summary>
        /// 设置删除状态（根据编号）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>受影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int returnValue = 0;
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // Builds a Code = code condition and reuses the manager's key/value
                            // SetDeleted, so this behaves like SetDeleted02 on the Code column.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>(Merchant_TicketEntity.FieldCode, code));
                            // Unlike SetDeleted02, the audit entry is written after the change, so
                            // a failed call leaves no audit entry here.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);

                        }
                        catch (Exception exceptionThrow)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        #endregion

        #region 批量增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态编号</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, Merchant_TicketEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // rev is overwritten by each insert, so the method returns the key of the last entity
            // added. An empty array returns string.Empty with statusCode still set to OK.
            string rev = string.Empty;
            statusCode = string.Empty;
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
                            // One transaction covers every insert, so a failure on any entity
                            // undoes the earlier ones in this call.
                            dbHelper.BeginTransaction();
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            foreach (var entity in entities)
                            {
                                rev = manager.AddEntity(entity);
                                // Each insert gets its own audit entry with its key, written
                                // before the next entity is added.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + rev + "）");
                            }
                            // The status values are set before commit; an exception in the loop
                            // skips them and ends in the rollback and rethrow.
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exceptionThrow)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }
        #endregion

        #region 批量修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态编号</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>受影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, Merchant_TicketEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // Adds up the affected-row counts from each UpdateEntity: three entities that each
            // update one row return 3.
            int rev = 0;
            statusCode = string.Empty;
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
                            dbHelper.BeginTransaction();
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            foreach (var entity in entities)
                            {

                                // Built before each entity's update, so every entry describes that
                                // row as it was before this call changed it.
                                string updateLog = manager.GetUpdateLog(entity); ;
                                rev += manager.UpdateEntity(entity);
                                // entity.Id is concatenated directly, so an entity without an Id
                                // shows empty text after the label.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exceptionThrow)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }


        #endregion

        #region 批量设置删除状态
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">目标Id列表</param>
        /// <returns>受影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int rev = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry listing every Id is written before the transaction starts,
                    // so it remains even when the deletion is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // The whole Id array goes to the manager in one SetDeleted call, and
                            // the count it returns is the method's result.
                            rev = manager.SetDeleted(ids);
                            dbHelper.CommitTransaction();

                        }
                        catch (Exception exceptionThrow)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }


        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号</param>
        /// <returns>受影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int returnValue = 0;
            // Declared at method level but only assigned and read inside the inner try.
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
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so the
                            // lookup runs outside the transaction and the marking inside it. For
                            // codes {"A","B"}, the Ids of those rows are fetched and then marked
                            // in one call.
                            ids = manager.GetProperties(Merchant_TicketEntity.FieldCode, codes, Merchant_TicketEntity.FieldId);
                            dbHelper.BeginTransaction();
                            returnValue = manager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // Written after commit and listing the resolved Ids rather than the
                            // codes the caller passed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                        }
                        catch (Exception exceptionThrow)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region 新增（带检查）
        /// <summary>
        /// 新增（带检查）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">状态编号</param>
        /// <param name="statusMessage">错误信息</param>
        /// <returns>主键，名称已存在时为空</returns>
        public string AddWithCheck(BaseUserInfo userInfo, Merchant_TicketEntity entity, out string statusCode, out string statusMessage)
        {
            // Makes no StartDebug or EndDebug calls and writes no LogUtil line; its only record is
            // the audit entry after a successful insert, plus exception logs.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            // Both out values start empty, so a rejected name comes back with statusCode still
            // empty and only statusMessage set. Success sets statusCode to OK, which lets callers
            // tell the two outcomes apart.
            statusMessage = string.Empty;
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
                            // Opened before code generation and the name check, so these reads and
                            // the insert all run on the same transaction.
                            dbHelper.BeginTransaction();
                            // A null or empty Code is replaced by Common.GetValidMaxCodeUnDel's
                            // result for the code column of Merchant_Ticket, converted to a
                            // string; a supplied Code is kept. The entity instance is changed in
                            // place before the insert.
                            if (entity.Code == null || entity.Code.Length == 0)
                            {
                                entity.Code = Common.GetValidMaxCodeUnDel(dbHelper, "Merchant_Ticket", "code").ToString();
                            }
                            // Any positive result from CheckName on the name column rejects the
                            // insert: the transaction is rolled back and string.Empty is returned.
                            // Returning from inside the try still runs both finally blocks, so
                            // both connections get closed.
                            if (Common.CheckName(dbHelper, "Merchant_Ticket", entity.Name, "name") > 0)
                            {
                                statusMessage = "名称已存在";
                                dbHelper.RollbackTransaction();
                                return returnValue;
                            }
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // Reached only when the name check passed; the key AddEntity returns
                            // becomes the method's return value.
                            returnValue = manager.AddEntity(entity);
                            // Committed before the status values and audit entry are produced, so
                            // the insert is already final when they are written.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");

                        }
                        catch (Exception exceptionThrow)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return returnValue;
        }
        #endregion

        #region 修改（带检查）
        /// <summary>
        /// 修改（带检查）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">状态编号</param>
        /// <param name="statusMessage">错误信息</param>
        /// <returns>受影响的行数</returns>
        public int UpdateWithCheck(BaseUserInfo userInfo, Merchant_TicketEntity entity, out string statusCode, out string statusMessage)
        {
            int returnValue = 0;
            statusCode = string.Empty;
            // As in AddWithCheck, a rejected name leaves statusCode empty, while success sets it
            // to OKUpdate.
            statusMessage = string.Empty;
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
                            dbHelper.BeginTransaction();
                            // The CheckName result for the new name is compared with the entity's
                            // own Id, where a null Id counts as 0. A result of 0, or one equal to
                            // that Id, lets the update proceed. With Id 7, a result of 7 passes
                            // and a result of 12 is rejected.
                            int nameExistId = Common.CheckName(dbHelper, "Merchant_Ticket", entity.Name, "name");
                            if (nameExistId > 0 && nameExistId != (entity.Id ?? 0))
                            {
                                statusMessage = "名称已存在";
                                // Rolls back the transaction opened above and returns 0; both
                                // finally blocks still close the connections.
                                dbHelper.RollbackTransaction();
                                return returnValue;
                            }
                            Merchant_TicketManager manager = new Merchant_TicketManager(dbHelper, userInfo);
                            // Unlike Update, no GetUpdateLog is built here, so the audit entry
                            // below carries only the Id.
                            returnValue = manager.UpdateEntity(entity);
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written after commit; entity.Id.ToString() gives empty text for an
                            // entity without an Id rather than throwing.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），");

                        }
                        catch (Exception exceptionThrow)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                            throw exceptionThrow;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }

                }
                catch (Exception exceptionThrow)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionThrow);
                    throw exceptionThrow;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return returnValue;
        }

        #endregion

        #endregion
        #endregion
    }
}
