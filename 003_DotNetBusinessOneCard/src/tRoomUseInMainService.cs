/*
 * Serves the records of one business table as a WCF service. Each public method opens a
 * user-center helper and a business helper, delegates the table work to a tRoomUseInMainManager
 * built on the business helper (paging calls DbLogic instead), and returns its result. The
 * user-center helper carries only usage, audit and exception logging, while every read and write
 * of the table uses the business helper. Each method starts with StartDebug and a LogUtil line and
 * ends with EndDebug. Batch writes and the SetProperty overloads that take a name and values run
 * in a business transaction; single-record writes and the list-condition SetProperty do not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 水卡房用水表-主表 Service
    /// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRoomUseInMainService: MarshalByRefObject, ItRoomUseInMainService,ItRoomUseInMainServiceAuto
    {
        /// <summary>
        /// Passed as the business name to every BaseLogManager entry and embedded in most LogUtil
        /// lines, so renaming it relabels this service's entries in both logs. The two readonly
        /// connection strings below are copied from BaseSystemInfo each time an instance is built,
        /// so an instance does not see a later change to BaseSystemInfo.
        /// </summary>
        private string serviceName = "tRoomUseInMain"; // 取得业务名称。

        /// <summary>
        /// 数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 通过表名取得此表对应的对象集合
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">字段集合</param>
        /// <param name="values">值集合</param>
        /// <returns>数据表(DataTable)</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns an int that is handed back to EndDebug just before the return.
            // Every exception below is rethrown out of the using blocks and skips EndDebug, so
            // only calls that succeed are closed out. The same bracket is used in every method of
            // this class.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // This text line is written before any connection is opened. string.Join throws
            // ArgumentNullException when values is null, and userInfo.RealName is read here, so
            // both must be non-null. For example, fieldName "Code" with values {"A1","A2"} is
            // logged as "Code in (A1,A2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",",values) + ")");
            System.Data.DataTable dtReturnDataTable = new DataTable(tRoomUseInMainEntity.TableName); // 返回的数据表。
            // The user-center helper is created first and disposed last. It is used only for the
            // usage entry and for exception logging, while the nested business helper runs the
            // query. Each helper is closed in its own finally and then disposed by its using
            // block, so both are released on success and on failure.
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    // The user-center connection must be open before BaseLogManager writes through
                    // it. The usage entry is added before the business connection is even opened,
                    // so a call that later fails still leaves its usage entry.
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            // The business connection is opened inside the inner try, so a failure
                            // to open it is caught, logged, closed and rethrown like a query
                            // failure.
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The manager is bound to the business helper, so its queries run
                            // against the business database. The sort is always FieldSortCode in
                            // this overload; the others let the caller choose one.
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            dtReturnDataTable = myManager.GetDataTable(fieldName, values, tRoomUseInMainEntity.FieldSortCode);
                            // The table from the manager replaces the placeholder built above, so
                            // its name is set again here. A DataTable needs a non-empty TableName
                            // to be serialized back to a caller, and this also gives every result
                            // of this service the entity's table name.
                            dtReturnDataTable.TableName = tRoomUseInMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Exceptions are logged through the user-center helper, not the
                            // business helper. After this rethrow the outer catch logs the same
                            // exception a second time, so each failure in the business block
                            // yields two exception entries.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query returned or threw. The using block then disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures of opening the user-center connection and of writing the
                    // usage entry, as well as whatever the inner block rethrows.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturnDataTable;
        }

        /// <summary>
        /// 通过表名取得此表对应的对象集合
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择列集合</param>
        /// <param name="whereSql">条件SQL</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表(DataTable)</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Unlike the first overload, this text line includes the service name. It is written
            // before the sort is defaulted, so it records the sort the caller passed, which may be
            // empty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode. For example, sort null is sent to
            // the manager as FieldSortCode, while a non-empty sort is passed on unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseInMainEntity.FieldSortCode;
            }
            System.Data.DataTable dtReturnDataTable = new DataTable(tRoomUseInMainEntity.TableName); // 返回的数据表。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The usage entry names this overload, so the three GetDataTable overloads can
                    // be told apart in the usage log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // selectField and whereSql reach the manager exactly as given,
                            // including null. Only the sort has been resolved by this method.
                            dtReturnDataTable = myManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first overload: the manager's
                            // table replaces the placeholder, and serialization needs a named
                            // table.
                            dtReturnDataTable.TableName = tRoomUseInMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturnDataTable;
        }

        /// <summary>
        /// 根据参数取得数据集
        /// 类型 parameters 参数集合 例如： Parameters[0] = new KeyValuePair<string, object>("IsDelete", 1); // T : 类别
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text line. The
            // line is written before the sort is defaulted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the previous overload: a null or empty sort becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseInMainEntity.FieldSortCode;
            }
            System.Data.DataTable dtReturnDataTable = new DataTable(tRoomUseInMainEntity.TableName); // 返回的数据表。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The manager takes selectField before parameters, the reverse of this
                            // method's own parameter order. Keep the two orders in mind when
                            // changing either signature.
                            dtReturnDataTable = myManager.GetDataTable(selectField, parameters, sort);
                            dtReturnDataTable.TableName = tRoomUseInMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturnDataTable;
        }

        /// <summary>
        /// 通过表名取得分页数据集(DataTable)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">返回的记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">取得数据的页码</param>
        /// <param name="pageSize">取得数据的记录数</param>
        /// <param name="selectField">选择列集合</param>
        /// <param name="whereSql">条件SQL</param>
        /// <param name="group">分组</param>
        /// <returns>数据表(DataTable)</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, 
            string selectField = null, string whereSql = null, string group = null)
        {
            // The text line records the sort, the condition and the page index. It does not record
            // pageSize or group.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + 
                selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Note that sort is not defaulted in this method; a null or empty sort goes to DbLogic
            // unchanged.
            System.Data.DataTable dtReturnDataTable = new DataTable(tRoomUseInMainEntity.TableName); // 返回的数据表。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly with the
                            // table name and FieldId as the key column. This call is the only
                            // place that assigns the out parameter recordCount, which is valid
                            // because every other path leaves the method by throwing.
                            dtReturnDataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tRoomUseInMainEntity.TableName
                                , tRoomUseInMainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The paged table is renamed to the entity's table name so it can be
                            // serialized like the other results.
                            dtReturnDataTable.TableName = tRoomUseInMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturnDataTable;
        }

        /// <summary>
        /// 取得单个实体
        /// </summary>
        /// <param name="userInfo">用户</param>
		/// <param name="id">编号</param>
        /// <returns>实体</returns>
        public tRoomUseInMainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The local shares its name with the entity type. C# still resolves
            // tRoomUseInMainEntity.Member to a static member of the type when the name is used
            // that way, so static field access keeps working in this method. The local starts as
            // null and is replaced by the manager's result.
            tRoomUseInMainEntity tRoomUseInMainEntity = null; // 实体。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The manager's entity is returned as given, with no null check here.
                            // Callers must handle whatever the manager yields for an id with no
                            // record.
                            tRoomUseInMainEntity = myManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tRoomUseInMainEntity;
        }

        /// <summary>
        /// 根据编号取得实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tRoomUseInMainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Starts as null and holds the manager's entity once the lookup returns.
            tRoomUseInMainEntity tRoomUseInMainEntity = null; // 实体。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The lookup is by the code column rather than by the primary key.
                            // Which record is returned when several share a code is decided by the
                            // manager.
                            tRoomUseInMainEntity = myManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tRoomUseInMainEntity;
        }

        /// <summary>
        /// 根据编号取得主键
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Starts as string.Empty and is replaced by the manager's answer once the lookup
            // returns.
            string tRoomUseInMainIdString = string.Empty; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // A single-condition lookup: the condition is FieldCode equal to code
                            // and the column read is FieldId. For example, code "R01" becomes the
                            // pair (FieldCode, "R01"), and the string the manager returns for
                            // FieldId is the result.
                            tRoomUseInMainIdString = myManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInMainEntity.FieldCode, code), tRoomUseInMainEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tRoomUseInMainIdString;
        }

        /// <summary>
        /// 根据编号取得名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Starts as string.Empty and holds the looked-up name once the manager returns.
            string tRoomUseInMainNameString = string.Empty; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // Same lookup as GetIdByCode, but the column read is FieldName. For
                            // example, code "R01" returns the name stored with that code.
                            tRoomUseInMainNameString = myManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInMainEntity.FieldCode, code), tRoomUseInMainEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tRoomUseInMainNameString;
        }

        /// <summary>
        /// 根据主键取得名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Starts as string.Empty and holds the looked-up name once the manager returns.
            string tRoomUseInMainNameString = string.Empty; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The condition here is on the primary key FieldId, not on the code.
                            // The column read is FieldName.
                            tRoomUseInMainNameString = myManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInMainEntity.FieldId, Id), tRoomUseInMainEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tRoomUseInMainNameString;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">实体</param>
        /// <returns>获取属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Starts as string.Empty and is replaced by the manager's answer.
            string propertyString = string.Empty; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The id is wrapped in a FieldId condition. targetField is any column
                            // name the caller supplies and is passed to the manager unchanged.
                            propertyString = myManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInMainEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyString;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">实体</param>
        /// <param name="targetField">实体</param>
        /// <returns>获取属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection is opened, so a null Value
            // throws NullReferenceException here instead of reaching the query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string propertyString = string.Empty; // 返回值。
            using (IDbHelper dbHelper =
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The caller's condition pair is passed through unchanged, so any
                            // column can be the condition.
                            propertyString = myManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyString;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">实体</param>
        /// <param name="targetField">实体</param>
        /// <returns>获取属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition list is rendered by ConvertUtil.ParametersToString. How several
            // conditions are combined is left to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string propertyString = string.Empty; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // All conditions go to the manager in a single GetProperty call, which
                            // returns one string.
                            propertyString = myManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyString;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds the count the manager reports for the update.
            int intReturnValue = 0; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    // Unlike the read methods, no usage entry is written before the work. The only
                    // BaseLogManager entry is the audit entry written after the update, which
                    // carries the change log.
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The change log is built before SetProperty runs, so anything it
                            // reads from the database is the record as it stood before this
                            // update. Swapping the two calls would make it read the new values. No
                            // transaction is opened, so the update and its audit entry are not
                            // grouped.
                            string updateLog = myManager.GetUpdateLog(id, parameters);
                            intReturnValue = myManager.SetProperty(id, parameters);
                            // 审计使用日志。
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter
            , List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" 
                + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Holds the count the manager reports for the update.
            int intReturnValue = 0; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The condition is first reduced to one Id through GetProperty on
                            // FieldId, and the update is then applied by that Id. Only that single
                            // Id is passed on, even when the condition matches several rows.
                            // Whatever string the lookup yields, including an empty one, is used
                            // as the Id.
                            string id = myManager.GetProperty(whereParameter, tRoomUseInMainEntity.FieldId);
                            // Built before the update for the same reason as in the id overload:
                            // it must see the values as they stood before the change.
                            string updateLog = myManager.GetUpdateLog(id, parameters);
                            intReturnValue = myManager.SetProperty(id, parameters);
                            // 审计使用日志。
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置属性
        /// 类型 parameters 参数集合 例如： Parameters[0] = new KeyValuePair<string, object>("IsDelete", 1); // T : 类别
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters
            , List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the counts of all per-Id updates.
            int intReturnValue = 0; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // GetProperties returns the Id of every row matching the conditions,
                            // and each one is updated in turn. An empty array skips the loop, and
                            // the method returns 0 with no audit entries.
                            string[] ids = myManager.GetProperties(whereParameters, tRoomUseInMainEntity.FieldId);
                            // No transaction is opened here, so an exception partway through stops
                            // the loop and is rethrown. Updates and audit entries for the Ids
                            // already handled are not undone.
                            foreach (string id in ids)
                            {
                                string updateLog = myManager.GetUpdateLog(id, parameters);
                                // Counts are summed. For example, three matching Ids that each
                                // report 1 give a return value of 3.
                                intReturnValue += myManager.SetProperty(id, parameters);
                                // 审计使用日志。
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置属性
        /// 类型 parameters 参数集合 例如： Parameters[0] = new KeyValuePair<string, object>("IsDelete", 1); // T : 类别
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">名称</param>
        /// <param name="values">值</param>
        /// <param name="parameter">更新设置</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over the object array uses each element's ToString. A null values array
            // throws ArgumentNullException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" 
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Accumulates the counts of all per-Id updates.
            int intReturnValue = 0; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins right after the business connection opens, so
                            // both the Id lookup and every update below run inside it.
                            businessDbHelper.BeginTransaction();
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // Finds the Ids of the rows that match the given column and values.
                            // Matching is done by the manager, and the Ids are then updated one by
                            // one.
                            string[] ids = myManager.GetProperties(name, values, tRoomUseInMainEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single-pair overloads of GetUpdateLog and SetProperty are
                                // used, because this method changes only one column.
                                string updateLog = myManager.GetUpdateLog(id, parameter);
                                intReturnValue += myManager.SetProperty(id, parameter);
                                // 审计使用日志。
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit is reached only after every Id is updated. An exception in
                            // any iteration goes to the catch, whose rollback undoes the business
                            // updates. Audit entries already written go through the user-center
                            // helper, not through the helper being rolled back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes before logging, so the business changes are undone
                            // before the exception entry is written and the exception rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置属性
        /// 类型 parameters 参数集合 例如： Parameters[0] = new KeyValuePair<string, object>("IsDelete", 1); // T : 类别
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">名称</param>
        /// <param name="values">值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // As in the previous overload, a null values array makes string.Join throw before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" 
                + name + ":" + string.Join(",", values) + "），更新：（"  + ConvertUtil.ParametersToString(parameters) + "）");
            int intReturnValue = 0; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The transaction covers the optional Id lookup and all updates.
                            businessDbHelper.BeginTransaction();
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // The comparison lowercases name, so "id", "Id" and "ID" all skip the
                            // lookup and treat values as Ids directly. A null name throws
                            // NullReferenceException here, which lands in the catch and triggers
                            // the rollback.
                            if (name.ToLower() != "id")
                            {
                                // For any other column name, the Ids are looked up from the
                                // matching rows, as in the previous overload.
                                ids = myManager.GetProperties(name, values, tRoomUseInMainEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes its string form, and null elements stay null.
                                // For example, name "ID" with values {5, "7", null} gives the Ids
                                // {"5", "7", null}, and all three are passed to SetProperty.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                string updateLog = myManager.GetUpdateLog(id, parameters);
                                // Counts are summed over the Ids. Each Id gets the whole list of
                                // column changes in a single SetProperty call.
                                intReturnValue += myManager.SetProperty(id, parameters);
                                // 审计使用日志。
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">源键值</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新字段</param>
        /// <returns>影响的条数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text line joins both arrays, so a null ids or updateValues array throws
            // ArgumentNullException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" 
                + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int intReturnValue = 0; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // This usage entry is written before the lengths are checked, so even a
                    // rejected call leaves a start entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // Values are paired with Ids by position, so both arrays must be the
                            // same length. For example, ids {"a","b"} with updateValues {"x"} is
                            // rejected here before any update. The exception is logged here and
                            // again by each catch it passes through, which makes three entries in
                            // all.
                            if (ids.Length != updateValues.Length) 
                            {
                                var exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                                throw exception;
                            }
                            // The transaction begins only after the length check, so a rejected
                            // call has run no update.
                            businessDbHelper.BeginTransaction();
                            // count is the shared position into updateValues. For example, ids
                            // {"a","b"} with field "Remark" and values {"x","y"} set Remark to "x"
                            // on a and to "y" on b, returning 2 if each call reports 1.
                            int count = 0;
                            foreach (string id in ids)
                            {
                                // GetUpdateLog and SetProperty each get their own pair built from
                                // the same field and value. The log is built first, so it sees the
                                // value before the change.
                                string updateLog = myManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                intReturnValue += myManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // 审计使用日志。
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Incremented at the end of each iteration so the next Id reads
                                // the next value.
                                count++;
                            }
                            // Committed only after every pair is applied. Any failure rolls back
                            // all updates made in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 按编号设置批量属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号集</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>影响的条数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" 
                + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int intReturnValue = 0; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // There is no length check in this method. If updateValues is shorter
                            // than codes, updateValues[count] throws IndexOutOfRangeException and
                            // the whole batch is rolled back. If it is longer, the extra values
                            // are ignored.
                            businessDbHelper.BeginTransaction();
                            // count pairs each code with the value at the same position. For
                            // example, codes {"C1","C2"} with values {"x","y"} give C1 "x" and C2
                            // "y".
                            int count = 0;
                            foreach (string code in codes)
                            {
                                // The manager's where/set pair overload is called with the code as
                                // the condition, so no Id lookup or change log happens. The audit
                                // entry therefore records the raw field and value instead of a
                                // GetUpdateLog diff.
                                intReturnValue += myManager.SetProperty(new KeyValuePair<string, object>(tRoomUseInMainEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // 审计使用日志。
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), 
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[count]);
                                count++;
                            }
                            // Committed only after every code is processed. The counts summed
                            // above are returned.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 获取多属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">条件</param>
        /// <param name="values">条件</param>
        /// <param name="targetField">目标</param>
        /// <returns>获取属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // A null values array makes string.Join throw before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Starts as null and is replaced by the manager's array. The array is returned as the
            // manager gives it.
            string[] propertyResult = null; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The manager looks up targetField for every row whose fieldName
                            // matches one of values.
                            propertyResult = myManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyResult;
        }

        /// <summary>
        /// 获取多属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标</param>
        /// <returns>获取属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" 
                + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Starts as null and holds the manager's array on success.
            string[] propertyResult = null; // 返回值。
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // All conditions are passed to the manager together, and one value of
                            // targetField is returned per matching row.
                            propertyResult = myManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyResult;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">信息</param>
        /// <returns>序列号</returns>
        public string Add(BaseUserInfo userInfo, tRoomUseInMainEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string tRoomUseInMainIdString = string.Empty;
            // statusCode is cleared up front. statusMessage is an out parameter assigned only on
            // the success path, which is allowed because every other path throws.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // AddEntity returns the new record's Id as a string. That Id is both
                            // the return value and the content of the audit entry.
                            tRoomUseInMainIdString = myManager.AddEntity(entity);
                            // The enum member's name becomes the status code text, and
                            // GetStateMessage turns that code into the message returned to the
                            // caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = myManager.GetStateMessage(statusCode);
                            
                            // 审计使用日志。
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + tRoomUseInMainIdString + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tRoomUseInMainIdString;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">信息</param>
        /// <returns>影响条数</returns>
        public int Update(BaseUserInfo userInfo, tRoomUseInMainEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int intReturnValue = 0;
            statusCode = string.Empty;
            // Declared outside the try so the audit entry after the update can use the change log.
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The change log is built before UpdateEntity, so anything it reads
                            // from the database is the old record. Calling it after the update
                            // would compare the entity with itself.
                            updateLog = myManager.GetUpdateLog(entity);
                            intReturnValue = myManager.UpdateEntity(entity);
                            // The status is set only after UpdateEntity returns. A failed update
                            // leaves the method by exception instead.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = myManager.GetStateMessage(statusCode);
                            
                            // 审计使用日志。
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">实体</param>
        /// <returns>影响条数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int intReturnValue = 0;
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry with the Id is written before the deletion is attempted, so
                    // it exists even when SetDeleted fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The second argument is false, as in every id-based and list-based
                            // SetDeleted call in this class.
                            intReturnValue = myManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 按条件置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响条数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated here and again in the audit entry, so a null
            // Value throws NullReferenceException before anything is deleted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int intReturnValue = 0;
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry precedes the deletion, as in the id overload.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The single condition is wrapped in a one-element array so that the
                            // manager's array overload handles it. That overload takes no boolean
                            // argument.
                            intReturnValue = myManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 按条件置删除标志
        /// 类型 parameters 参数集合 例如： Parameters[0] = new KeyValuePair<string, object>("IsDelete", 1); // T : 类别
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响条数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int intReturnValue = 0;
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The condition list is rendered into the audit entry before the deletion
                    // runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The whole list goes to the manager in one call with the second
                            // argument false. How the conditions are combined is decided by the
                            // manager.
                            intReturnValue = myManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 按编号置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响条数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int intReturnValue = 0;
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    // Unlike the other SetDeleted methods, no entry is written before the
                    // deletion. The audit entry comes only after it succeeds.
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The code is turned into a one-element condition array on FieldCode,
                            // so every record the manager matches on that code is flagged.
                            intReturnValue = myManager.SetDeleted(new KeyValuePair<string, object>[] 
                            { new KeyValuePair<string, object>(tRoomUseInMainEntity.FieldCode, code) });
                            
                            // 审计使用日志。
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">信息</param>
        /// <returns>序列号</returns>
        public string BatchAdd(BaseUserInfo userInfo, tRoomUseInMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Holds the Id of the most recently added entity. That is the only Id returned to the
            // caller.
            string tRoomUseInMainIdString = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins before the manager is created, so every
                            // AddEntity call below belongs to it.
                            businessDbHelper.BeginTransaction();
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // A null entities array throws NullReferenceException here, which
                            // rolls back. An empty array skips the loop, and the method still
                            // reports OKAdd, commits, and returns string.Empty.
                            foreach (var item in entities)
                            {
                                // Each Id overwrites the previous one. For example, adding three
                                // entities returns only the third entity's Id, although each Id
                                // gets its own audit entry.
                                tRoomUseInMainIdString = myManager.AddEntity(item);
                                // 审计使用日志。
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + tRoomUseInMainIdString + "）");
                            }
                            // The status is set once after the loop, just before the commit, so it
                            // covers the whole batch.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = myManager.GetStateMessage(statusCode);
                            // All inserts become permanent together here. A failure in any of them
                            // rolls back the whole batch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tRoomUseInMainIdString;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">信息</param>
        /// <returns>影响条数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tRoomUseInMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Accumulates the counts UpdateEntity reports across the batch.
            int intReturnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // One transaction covers all entities in the batch.
                            businessDbHelper.BeginTransaction();
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            foreach (tRoomUseInMainEntity entity in entities)
                            {
                                // Each entity's change log is built before that entity is updated,
                                // so it sees the stored record before the change.
                                string updateLog = myManager.GetUpdateLog(entity);
                                // Counts are summed. For example, two entities that each report 1
                                // give a return value of 2.
                                intReturnValue += myManager.UpdateEntity(entity);
                                // 审计使用日志。
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = myManager.GetStateMessage(statusCode);
                            // Committed only after every entity is updated. Otherwise the catch
                            // rolls back the whole batch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">实体</param>
        /// <returns>影响条数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："  + string.Join(",", ids));
            int intReturnValue = 0;
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The Ids are joined into the audit entry before the deletion. A null ids
                    // array makes string.Join throw, both here and in the text line above.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // The transaction wraps a single SetDeleted call that receives the
                            // whole Id array.
                            businessDbHelper.BeginTransaction();
                            intReturnValue = myManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }

        /// <summary>
        /// 按编号置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">实体</param>
        /// <returns>影响条数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code："  + string.Join(",",codes));
            int intReturnValue = 0;
            // Declared outside the try so the resolved Ids stay available to the audit entry after
            // the commit.
            string[] ids = null;
            using (IDbHelper dbHelper = 
                DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null)) // 用户中心数据库连接。
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = 
                        DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null)) // 业务数据库连接。
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tRoomUseInMainManager myManager = 
                                new tRoomUseInMainManager(businessDbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so this
                            // lookup runs outside it. Only the deletion is part of the
                            // transaction.
                            ids = myManager.GetProperties(tRoomUseInMainEntity.FieldCode, codes, tRoomUseInMainEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The resolved Ids are flagged with the same second argument false as
                            // in BatchSetDelete.
                            intReturnValue = myManager.SetDeleted(ids, false);
                            // The audit entry after the commit lists the resolved Ids, not the
                            // codes. For example, codes {"C1","C2"} that resolve to {"11","12"}
                            // are logged as "11,12".
                            businessDbHelper.CommitTransaction();
                            
                            // 审计使用日志。
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",",ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturnValue;
        }
    }
}
