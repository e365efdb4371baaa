/*
 * Serves reads and writes on the tbticketsalezuhedetail table of the business database, and
 * records each call in the user-center database. Each public method takes the same path: it starts
 * a debug timer, writes a text log line, opens a user-center helper, opens a business helper
 * inside it, and builds a tbticketsalezuhedetailManager on the business helper. It hands the real
 * query or write to that manager, closes both helpers in finally blocks and stops the timer. No
 * connection or manager outlives a call. The instance keeps only a service label and two
 * connection strings. Methods that begin a business-database transaction roll it back on any
 * exception; the other writes run without one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using DotNet.Utilities;
using DotNet.Business.OneCard;
namespace DotNet.Business.OneCard
{
    /// <summary> 服务类 </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tbticketsalezuhedetailService: MarshalByRefObject, ItbticketsalezuhedetailService, ItbticketsalezuhedetailServiceAuto
    {
        #region 属性设置
        /// <summary>
        /// Passed as the service name to every BaseLogManager.Add call in this class, so audit
        /// entries from all of its methods are filed under the same label.
        /// </summary>
        private string serviceName = "tbticketsalezuhedetail";
        /// <summary> 获取用户服务中心连接字符串 </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary> 获取业务数据中心库连接字符串 </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        /// <summary>构造函数</summary>
        public tbticketsalezuhedetailService() { }
        #endregion

        #region 获取数据表 GetDataTable
        /// <summary>获取数据表</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns a filtered table: rows whose fieldName column holds any of the given values,
            // in sort-code order. StartDebug returns a start value that must be handed back to
            // EndDebug at the end. EndDebug sits after the using block, so a thrown exception
            // skips it and no end is recorded for that call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo.RealName is read before anything else, so a null userInfo throws
            // NullReferenceException before any connection opens. string.Join also throws if
            // values is null. Example: fieldName "Code" with values {"A","B"} is logged as the
            // condition Code in (A,B).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // The placeholder table already carries the entity's table name. It is replaced by the
            // manager's result, which is renamed below so callers receive that name whatever the
            // manager set.
            DataTable dt = new DataTable(tbticketsalezuhedetailEntity.TableName);
            // The user-center helper is opened first and stays open for the whole call, because
            // the audit entry and any exception log from the inner block are written through it.
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    // For reads, the audit entry is written before the business query runs, so it
                    // is recorded even when the query later fails.
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block so that an
                    // exception from the query can still be logged through the user-center helper,
                    // which is still open.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // A fresh manager is built on the business helper for each call and
                            // carries userInfo, so each call works with its own manager bound to
                            // its own connection.
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // Matches rows whose fieldName column holds any item of values and
                            // orders them by the entity's sort-code column. This overload gives
                            // the caller no way to choose the order.
                            dt = m_tbticketsalezuhedetailManager.GetDataTable(fieldName, values, tbticketsalezuhedetailEntity.FieldSortCode);
                            // Renaming after the call keeps the returned table's name equal to the
                            // entity's table name, whatever name the manager's table had.
                            dt.TableName = tbticketsalezuhedetailEntity.TableName;
                        }
                        catch(Exception ex)
                        {
                            // The exception is logged through the user-center helper and rethrown.
                            // It then reaches the outer catch, which logs the same exception again
                            // before passing it to the caller.
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both success
                            // and failure. The enclosing using then disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Catches failures from opening the user-center connection or writing the
                    // audit entry, as well as exceptions passed up from the inner block.
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, because the inner block may still
                    // need it for exception logging until it finishes.
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>获取数据表</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">需要返回的列</param>
        /// <param name="whereSql">查询条件（为空则查询全部）</param>
        /// <param name="sort">排序字符串</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns rows chosen by a raw where clause and column list. The sort falls back to
            // the sort-code column when none is given, and all three strings are optional.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort may be null; string concatenation treats null as
            // empty, so the log line shows blanks for them.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort is replaced by the sort-code column, so results always have a
            // defined order. For example, sort "" becomes
            // tbticketsalezuhedetailEntity.FieldSortCode before the query.
            if(string.IsNullOrEmpty(sort))
            {
                sort = tbticketsalezuhedetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tbticketsalezuhedetailEntity.TableName);
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // whereSql and selectField are passed to the manager as given, after
                            // the sort default above has been applied.
                            dt = m_tbticketsalezuhedetailManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tbticketsalezuhedetailEntity.TableName;
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    // Reached both by failures of the user-center steps and by exceptions already
                    // logged and rethrown by the inner catch.
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>获取数据表</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">需要返回的列</param>
        /// <param name="sort">排序字符串</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null)
        {
            // Returns rows matching a list of column/value conditions, with the same sort fallback
            // as the where-clause overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list as text for the log line,
            // so the whole list is visible in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the other overloads: an empty sort becomes the sort-code column.
            if(string.IsNullOrEmpty(sort))
            {
                sort = tbticketsalezuhedetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tbticketsalezuhedetailEntity.TableName);
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The manager takes selectField first, then the condition list, then
                            // sort, which is a different order from this method's own parameters.
                            dt = m_tbticketsalezuhedetailManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tbticketsalezuhedetailEntity.TableName;
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 获取分页数据表 GetDataTableByPage
        /// <summary>获取分页数据表</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="selectField">需要返回的列</param>
        /// <param name="whereSql">查询条件（为空则查询全部）</param>
        /// <param name="sort">排序字符串</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="group">分组汇总</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows and, through recordCount, the total count that the paging
            // query reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group are not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(tbticketsalezuhedetailEntity.TableName);
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly with the
                            // table name and the Id column. recordCount is assigned only by this
                            // call, which the compiler accepts because every other path throws.
                            // Unlike the GetDataTable overloads, an empty sort is not defaulted
                            // here and reaches DbLogic as given.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tbticketsalezuhedetailEntity.TableName, tbticketsalezuhedetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = tbticketsalezuhedetailEntity.TableName;
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 获取实体 GetEntity

        /// <summary>获取实体</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public tbticketsalezuhedetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key through the manager and returns it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            // Starts as null and is overwritten by whatever the manager's GetEntity yields for the
            // id.
            tbticketsalezuhedetailEntity m_tbticketsalezuhedetailEntity = null;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The manager decides what comes back for an id that matches no row;
                            // this method returns that result unchanged.
                            m_tbticketsalezuhedetailEntity = m_tbticketsalezuhedetailManager.GetEntity(id);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return m_tbticketsalezuhedetailEntity;
        }
        /// <summary>按编号获取实体</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">唯一键</param>
        /// <returns>实体</returns>
        public tbticketsalezuhedetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the lookup is keyed by the Code column instead of the
            // primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tbticketsalezuhedetailEntity m_tbticketsalezuhedetailEntity = null;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // Whatever the manager returns for the code, including for a code with
                            // no matching row, is passed back unchanged.
                            m_tbticketsalezuhedetailEntity = m_tbticketsalezuhedetailManager.GetEntityByCode(code);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return m_tbticketsalezuhedetailEntity;
        }
        /// <summary>按编号获取Id</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">Code编号</param>
        /// <returns>主键Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a Code to its primary key with a single-column lookup instead of loading
            // the whole entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared unassigned. The compiler accepts the later return because every path that
            // reaches it runs the assignment inside the try, and all other paths throw.
            string id;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // Builds the pair (FieldCode, code) and asks for FieldId. For example,
                            // code "X01" reads the Id of the row whose Code equals "X01". What
                            // comes back when no row or several rows match is decided by the
                            // manager's GetProperty.
                            id = m_tbticketsalezuhedetailManager.GetProperty(new KeyValuePair<string, object>(tbticketsalezuhedetailEntity.FieldCode, code), tbticketsalezuhedetailEntity.FieldId);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        /// <summary>按编号获取Name</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">Code编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a Code to the Name column through the same single-column lookup used by
            // GetIdByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // Keyed by FieldCode and reads FieldName, so only the target column
                            // differs from GetIdByCode.
                            name = m_tbticketsalezuhedetailManager.GetProperty(new KeyValuePair<string, object>(tbticketsalezuhedetailEntity.FieldCode, code), tbticketsalezuhedetailEntity.FieldName);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        /// <summary>按Id获取Name</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">主键Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Resolves a primary key to the Name column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // Keyed by FieldId rather than FieldCode; apart from that it matches
                            // GetNameByCode.
                            name = m_tbticketsalezuhedetailManager.GetProperty(new KeyValuePair<string, object>(tbticketsalezuhedetailEntity.FieldId, Id), tbticketsalezuhedetailEntity.FieldName);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region 获取属性 GetProperty

        /// <summary>获取属性</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标列值</param>
        /// <returns>对象</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any one column, named by targetField, from the row with the given primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string obj;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // targetField is a column name supplied by the caller and handed to
                            // the manager as given. The condition is always the Id column.
                            obj = m_tbticketsalezuhedetailManager.GetProperty(new KeyValuePair<string, object>(tbticketsalezuhedetailEntity.FieldId, id), targetField);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return obj;
        }

        /// <summary>按编号获取指定属性</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">查询条件键值对</param>
        /// <param name="targetField">目标列名（需要获取的属性）</param>
        /// <returns>目标属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column from the row matched by a single caller-supplied column/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null, so
            // a null condition value fails here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Holds the value of targetField, whichever column that is.
            string id;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The pair and the target column go to the manager unchanged; this
                            // overload adds no Id lookup of its own.
                            id = m_tbticketsalezuhedetailManager.GetProperty(parameter, targetField);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        /// <summary>按条件获取指定属性</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">多个查询条件</param>
        /// <param name="targetField">目标列名（需要获取的属性）</param>
        /// <returns>目标属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads one column from the row matched by several column/value conditions taken
            // together.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string obj;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The manager combines the whole condition list. When several rows
                            // match, the choice of value is the manager's.
                            obj = m_tbticketsalezuhedetailManager.GetProperty(parameters, targetField);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return obj;
        }

        #endregion

        #region 设置属性 SetProperty

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">更新参数列表</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, Object>> parameters)
        {
            // Updates the listed columns of the row with the given id and returns the manager's
            // affected-row count. No transaction is begun, so the single update stands alone.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at 0 and is replaced by the manager's count. A failed update throws instead
            // of returning 0.
            int obj = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written before the update. The only entry comes after the
                    // write succeeds and carries the change description, so a failed update leaves
                    // none.
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // GetUpdateLog runs ahead of SetProperty, so whatever it reads from
                            // the stored row is read before the write changes it.
                            string log = m_tbticketsalezuhedetailManager.GetUpdateLog(id, parameters);
                            obj = m_tbticketsalezuhedetailManager.SetProperty(id, parameters);
                            // The description built before the write is stored with the id in the
                            // user-center database.
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return obj;
        }

        /// <summary>按编号设置属性</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">更新属性</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, Object>> parameters)
        {
            // Finds a single row by one column/value pair, then updates the listed columns of that
            // row by its Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The single-pair overload of ConvertUtil.ParametersToString renders the where
            // condition, and the list overload renders the updates.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int obj = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The condition is resolved to one Id first, and only that Id is
                            // updated. If several rows match, only the row whose Id GetProperty
                            // returns is changed.
                            string id = m_tbticketsalezuhedetailManager.GetProperty(whereParameter, tbticketsalezuhedetailEntity.FieldId);
                            string log = m_tbticketsalezuhedetailManager.GetUpdateLog(id, parameters);
                            obj = m_tbticketsalezuhedetailManager.SetProperty(id, parameters);
                            // The audit entry names the resolved Id, not the original condition.
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return obj;
        }

        /// <summary>
        /// 按条件批量设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件集合</param>
        /// <param name="parameters">更新列键值对</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, Object>> parameters)
        {
            // Updates every row matching all of the where conditions, one row at a time, and
            // returns the sum of the per-row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int obj = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // Collects the Id of every row matching the conditions. An empty
                            // result skips the loop, and the method returns 0.
                            string[] ids = m_tbticketsalezuhedetailManager.GetProperties(whereParameters, tbticketsalezuhedetailEntity.FieldId);
                            // No transaction is begun here. If the update for the third id throws,
                            // the first two stay changed, and their audit entries have already
                            // been written.
                            foreach(string id in ids)
                            {
                                string log = m_tbticketsalezuhedetailManager.GetUpdateLog(id, parameters);
                                // Counts add up per id. For example, three matched ids each
                                // reporting 1 give a result of 3.
                                obj += m_tbticketsalezuhedetailManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return obj;
        }

        /// <summary>
        /// 按条件批量设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">条件集合</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, Object> parameter)
        {
            // Updates one column on every row whose name column holds any of the values. All
            // updates run in one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join joins the object array through each element's string form, and a null
            // values array throws ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int obj = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // update in the loop commit or roll back together.
                            businessDbHelper.BeginTransaction();
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // Finds every row whose name column holds any of values and keeps only
                            // their Ids for the loop below.
                            string[] ids = m_tbticketsalezuhedetailManager.GetProperties(name, values, tbticketsalezuhedetailEntity.FieldId);
                            foreach(string id in ids)
                            {
                                // The single-pair overloads of GetUpdateLog and SetProperty are
                                // used because this method updates exactly one column.
                                string log = m_tbticketsalezuhedetailManager.GetUpdateLog(id, parameter);
                                obj += m_tbticketsalezuhedetailManager.SetProperty(id, parameter);
                                // Audit entries go through the user-center helper, which is
                                // outside the business transaction. A later rollback therefore
                                // does not remove entries already added in this loop.
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit is reached only when every id in the loop has been updated
                            // without an exception.
                            businessDbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            // Undoes every update made so far in the loop, then logs and rethrows.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return obj;
        }

        /// <summary>
        /// 按条件批量设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">条件集合</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, Object>> parameters)
        {
            // Same as the single-pair overload, but it updates several columns and can take ids
            // directly instead of looking them up.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int obj = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The whole lookup-and-update sequence runs in one business
                            // transaction. A null name fails on ToLower inside it and is rolled
                            // back.
                            businessDbHelper.BeginTransaction();
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // Two ways to get the ids: a lookup when name is any other column, or
                            // the values taken as ids directly.
                            string[] ids = null;
                            // The comparison ignores case. Example: name "ID" with values {5, "a",
                            // null} skips the lookup and yields ids {"5", "a", null}. Name "Code"
                            // with values {"A"} instead asks the manager for the Ids of rows whose
                            // Code is "A".
                            if (name.ToLower() != "id")
                                ids = m_tbticketsalezuhedetailManager.GetProperties(name, values, tbticketsalezuhedetailEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // A null entry from values reaches GetUpdateLog and SetProperty as a
                            // null id; what happens then is up to the manager.
                            foreach (string id in ids)
                            {
                                string log = m_tbticketsalezuhedetailManager.GetUpdateLog(id, parameters);
                                // Each id's count is added to the total, so the result is the
                                // number of rows the manager reports changed across all ids.
                                obj += m_tbticketsalezuhedetailManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit runs only after every id has been updated and logged.
                            businessDbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            // Rolls back every update from this call, including those already
                            // written before the failing id.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return obj;
        }

        /// <summary>
        /// 批量设置编号设置指定属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">批量更新值</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets one column to a different value on each listed row, pairing ids and
            // updateValues by position, inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log, so a null ids or updateValues throws
            // ArgumentNullException here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + 
                "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int obj = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    // A start entry is written before any work, separate from the per-row entries
                    // written in the loop.
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The length check runs before the transaction starts, so no row is
                            // touched when the counts differ. For example, 3 ids with 2 values
                            // throws with the mismatch message.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the arrays are known to be the
                            // same length.
                            businessDbHelper.BeginTransaction();
                            // i pairs each id with the value at the same position. For example,
                            // ids {"a","b"} with values {"1","2"} set row a to "1" and row b to
                            // "2".
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each value is wrapped with updateField into a one-column pair,
                                // so the description and the update use exactly the same column
                                // and value.
                                string log = m_tbticketsalezuhedetailManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The counts from all rows are summed into the return value.
                                obj += m_tbticketsalezuhedetailManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                // Advanced only after the id's update and audit entry succeed, so
                                // i always matches the position of the current id.
                                i += 1;
                            }
                            // Commit makes all positional updates visible at once.
                            businessDbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            // Rolls back every positional update made before the failure.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return obj;
        }

        /// <summary>
        /// 批量设置根据编号设置指定属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">批量更新值</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Sets one column to a different value on each row named by code, pairing codes and
            // updateValues by position, inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log, so a null codes or updateValues throws
            // ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + 
                "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int obj = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start entry is written. Audit entries appear only per code, inside the
                    // loop.
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The transaction starts after the manager is built and covers every
                            // code's update.
                            businessDbHelper.BeginTransaction();
                            // updateValues must hold at least as many items as codes. A shorter
                            // array throws IndexOutOfRangeException at the first missing index,
                            // and the rollback undoes every earlier update. Extra values are
                            // ignored.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by code directly through the manager's pair-based
                                // SetProperty. There is no Id lookup and no change description
                                // here.
                                obj += m_tbticketsalezuhedetailManager.SetProperty(new KeyValuePair<string, object>(tbticketsalezuhedetailEntity.FieldCode, code),
                                    new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Without a change description, the audit entry records the code,
                                // the field and the new value instead.
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i += 1;
                            }
                            // Commit is reached only after every code in the array has been
                            // processed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            // Rolls back every code's update from this call before logging the
                            // failure.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return obj;
        }

        #endregion

        #region 获取多属性 GetProperty

        /// <summary>获取多属性值</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">值数组</param>
        /// <param name="targetField">目标列名（需要获取的属性）</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns one column from every row whose fieldName column holds any of the values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array throws ArgumentNullException in string.Join before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] ids;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The result is the manager's array of targetField values, returned as
                            // is.
                            ids = m_tbticketsalezuhedetailManager.GetProperties(fieldName, values, targetField);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ids;
        }

        /// <summary>按条件获取多个属性值</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">查询条件多键值对</param>
        /// <param name="targetField">目标列名（需要获取的属性）</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns one column from every row matching all of the given conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] ids;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The conditions go to the manager unchanged, and the result array is
                            // passed straight back.
                            ids = m_tbticketsalezuhedetailManager.GetProperties(whereParameters, targetField);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ids;
        }
        #endregion

        #region 添加、修改 Add、Update   -- 无 BatchAdd

        /// <summary>添加</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">对象实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, tbticketsalezuhedetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity, returns its key, and reports OKAdd with its message through the
            // out parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Returned as is if AddEntity yields an empty key.
            string id = string.Empty;
            // statusCode is set before any work. statusMessage is assigned only on the success
            // path, which the compiler accepts because every failure path throws.
            statusCode = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // AddEntity's result serves as both the return value and the id in the
                            // audit entry.
                            id = m_tbticketsalezuhedetailManager.AddEntity(entity);
                            // The status is set to OKAdd only after AddEntity returns. The manager
                            // turns that code into the message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = m_tbticketsalezuhedetailManager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert, so a failed insert
                            // leaves only the exception log.
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">对象实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>受影响的行数</returns>
        public int Update(BaseUserInfo userInfo, tbticketsalezuhedetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity, returns the affected-row count, and reports OKUpdate with its
            // message through the out parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int count = 0;
            statusCode = string.Empty;
            // Holds the change description; it is built before the update so it can go into the
            // audit entry afterwards.
            string log = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The description is taken before UpdateEntity, so anything it reads
                            // from the stored row reflects the values being replaced.
                            log = m_tbticketsalezuhedetailManager.GetUpdateLog(entity);
                            // There is no transaction, so the update stands even if a later step
                            // in this block throws.
                            count = m_tbticketsalezuhedetailManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = m_tbticketsalezuhedetailManager.GetStateMessage(statusCode);
                            // The audit entry combines entity.Id with the description taken before
                            // the update.
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region 置删除状态 SetDeleted
        /// <summary>置删除状态</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Flags the row with the given id as deleted through the manager and returns its
            // affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int count = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the change, so it is recorded even if the
                    // delete flag later fails.
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The id and false go to the manager's SetDeleted. The manager's
                            // affected-row count is returned.
                            count = m_tbticketsalezuhedetailManager.SetDeleted(id, false);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>置删除状态</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">唯一检索条件</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Flags as deleted the rows matched by one column/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null parameter.Value throws NullReferenceException here, before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int count = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The single pair is wrapped in a one-item array to reach the
                            // manager's array overload. No second argument is passed here, unlike
                            // the id and list overloads.
                            count = m_tbticketsalezuhedetailManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>置删除状态</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">多个检索条件</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Flags as deleted the rows matched by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int count = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    // The whole condition list is rendered into the audit entry before the change
                    // runs.
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The condition list and false go to the manager in one call, and its
                            // count is returned.
                            count = m_tbticketsalezuhedetailManager.SetDeleted(parameters, false);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>置删除状态-按编号</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>受影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Flags as deleted the rows whose Code equals the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int count = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the other SetDeleted overloads, no entry is written before the
                    // change. The only entry follows it, so a failed delete leaves none.
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The code is wrapped into a one-pair condition on FieldCode, the same
                            // form the pair overload uses.
                            count = m_tbticketsalezuhedetailManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tbticketsalezuhedetailEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region 批量操作 BatchAdd、BatchUpdate、BatchSetDelete、BatchSetDeleteByCodes

        /// <summary>批量新增</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">对象数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tbticketsalezuhedetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one business transaction and returns the key of the last one
            // inserted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Holds the key of the most recent insert, so after the loop only the last key is
            // returned. For example, three entities return the third one's key, and an empty array
            // returns string.Empty.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers all inserts, so a failure on any entity
                            // undoes the earlier ones.
                            businessDbHelper.BeginTransaction();
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // A null entities array throws NullReferenceException here, inside the
                            // transaction.
                            foreach (tbticketsalezuhedetailEntity entity in entities)
                            {
                                id = m_tbticketsalezuhedetailManager.AddEntity(entity);
                                // One audit entry per inserted entity. These entries are written
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            // The status is set once, after every entity has been inserted.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = m_tbticketsalezuhedetailManager.GetStateMessage(statusCode);
                            // Commit follows the status assignment, so the status is filled in
                            // before the batch is made permanent.
                            businessDbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            // Undoes every insert from this batch before the failure is logged.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>批量更新</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">对象数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>受影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tbticketsalezuhedetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one business transaction and returns the summed affected-row
            // count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int count = 0;
            statusCode = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // Each entity is described and then updated in turn, all inside the
                            // transaction.
                            foreach (tbticketsalezuhedetailEntity entity in entities)
                            {
                                // The description for each entity is taken before its own update.
                                string log = m_tbticketsalezuhedetailManager.GetUpdateLog(entity);
                                // Counts add up across entities. For example, two entities each
                                // reporting 1 give 2.
                                count += m_tbticketsalezuhedetailManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            // The status is set only after the last entity has been updated.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = m_tbticketsalezuhedetailManager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            // Undoes every update from this batch before logging the failure.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        /// <summary>批量置删除状态-按Id</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>受影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Flags every listed id as deleted in a single manager call wrapped in a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws ArgumentNullException in string.Join before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int count = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    // The audit entry listing all ids is written before the business work, so it
                    // is recorded even if the batch later fails.
                    BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            // The transaction begins after the manager is built and covers only
                            // the single SetDeleted call.
                            businessDbHelper.BeginTransaction();
                            // All ids go to the manager's array overload at once, and its reported
                            // count is returned.
                            count = m_tbticketsalezuhedetailManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>批量置删除状态-按编号</summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>受影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids, then flags those Ids as deleted inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int count = 0;
            // Declared outside the using blocks and initialised to null; it is filled by the
            // lookup below.
            string[] ids = null;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tbticketsalezuhedetailManager m_tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDbHelper, userInfo);
                            //根据编号获取Id数组
                            ids = m_tbticketsalezuhedetailManager.GetProperties(tbticketsalezuhedetailEntity.FieldCode, codes, tbticketsalezuhedetailEntity.FieldId);
                            // The Id lookup has already run outside the transaction. Only the
                            // delete-flag update is inside it.
                            businessDbHelper.BeginTransaction();
                            // The resolved Ids, not the codes, go to the same array overload
                            // BatchSetDelete uses.
                            count = m_tbticketsalezuhedetailManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // The audit entry is written after the commit and lists the resolved
                            // Ids rather than the codes.
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch(Exception ex)
                        {
                            // Rolls back the delete-flag update from this call before the failure
                            // is logged.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch(Exception ex)
                {
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count for the resolved Ids, which can differ from the number
            // of codes passed in.
            return count;
        }
        #endregion
    }
}
