/*
 * Serves the tRoomUseInBookPay table over WCF, reading, updating, adding and soft-deleting its
 * rows through tRoomUseInBookPayManager, or through DbLogic for paged reads. Every method uses the
 * same frame: start a debug timer, write a text log line, open a helper on the user-center
 * database, then open a second helper on the business database for the actual work. The center
 * helper carries audit entries and exception records. The business helper is always closed before
 * the center one. The batch methods and the name/values SetProperty overloads wrap their business
 * work in a transaction that is rolled back when any step throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInBookPay
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRoomUseInBookPayService : MarshalByRefObject, ItRoomUseInBookPayService, ItRoomUseInBookPayServiceAuto
    {
        /// <summary>
        /// Passed as the service label to every BaseLogManager.Instance.Add call in this class and
        /// included in each text log line, so audit entries written here carry this name.
        /// </summary>
        private string serviceName = "tRoomUseInBookPay";

        /// <summary>
        /// Connection string for the user-center database, copied from BaseSystemInfo when the
        /// instance is constructed. Because it is captured by a field initializer, a later change
        /// to BaseSystemInfo.UserCenterDbConnection is not seen by an existing instance. Every
        /// method opens its center helper with it before touching business data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Connection string for the business database that holds the tRoomUseInBookPay rows. It is
        /// also captured at construction. All reads, writes and transactions in this class run on
        /// helpers opened with this string, never on the center connection.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 获取实体========================================

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is handed back to EndDebug at the end of the method. Every
            // exception path rethrows before reaching EndDebug, so the timing is completed only
            // for calls that succeed.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition values are joined with commas only for this log line. For example,
            // fieldName Code with values {A1, B2} logs "Code in (A1,B2)". A null values array
            // makes String.Join throw here, and so does a null userInfo through RealName, in both
            // cases before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");

            // This is only a placeholder carrying the table name. It is replaced by the manager's
            // result and is returned only when the query succeeds, because every catch below
            // rethrows.
            DataTable returnDT = new DataTable(tRoomUseInBookPayEntity.TableName);
            // Outer helper on the user-center database. The using block disposes it even when an
            // exception escapes, after the finally below has already called Close.
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // The audit entry is written right after the center connection opens and
                    // before the business query runs, so the access is recorded even if the query
                    // later fails.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is opened inside the center scope, so both connections
                    // are open at once. Exceptions raised by the business work are written through
                    // the center helper, which is still open at that point.
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            // A fresh manager is bound to this call's business helper and user. It
                            // cannot outlive the call, because that helper is closed before the
                            // method returns.
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // Fetches rows whose fieldName matches any entry of values, ordered by
                            // the entity's sort-code field. This overload gives the caller no way
                            // to choose another order.
                            returnDT = manager.GetDataTable(fieldName, values, tRoomUseInBookPayEntity.FieldSortCode);
                            // The table name is set again after the manager returns, so callers
                            // always receive a table named tRoomUseInBookPayEntity.TableName. A
                            // DataTable needs a name to be serialized, as it is when returned
                            // across the service boundary.
                            returnDT.TableName = tRoomUseInBookPayEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A business-side failure is written to the exception log through the
                            // center helper and then rethrown to the caller, so it is never
                            // swallowed here.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing the business connection in this inner finally ensures it is
                            // released before the outer finally closes the center connection,
                            // whether or not the query threw.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This outer catch receives failures from opening the center connection or
                    // writing the audit entry, and also anything rethrown from the inner block.
                    // Each is recorded through the center helper and rethrown.
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            // Reached only on success. The time measured from StartDebug therefore covers opening
            // both connections, the audit write and the query itself.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDT;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are logged exactly as received, before the sort
            // default below is applied, so a blank sort appears empty in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code field. For example,
            // GetDataTable(user, "Id,Code", "Code='A'") sorts by FieldSortCode, while an explicit
            // "Code DESC" passes through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseInBookPayEntity.FieldSortCode;
            }
            // Placeholder only. The manager's table replaces it, and only the success path returns
            // it.
            DataTable returnDT = new DataTable(tRoomUseInBookPayEntity.TableName);
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // selectField and whereSql are handed to the manager as plain text, so
                            // their syntax must suit whatever query the manager builds from them.
                            // Null values for either are passed on as null.
                            returnDT = manager.GetDataTable(selectField, whereSql, sort);
                            // The name is reset after the manager call, as in the overload above,
                            // so the serialized table always carries the entity's table name.
                            returnDT.TableName = tRoomUseInBookPayEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDT;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">查询列</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key/value list only for this log line.
            // The list itself reaches the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // As in the overload above, an empty or null sort becomes FieldSortCode, so results
            // always have a defined order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseInBookPayEntity.FieldSortCode;
            }
            DataTable returnDT = new DataTable(tRoomUseInBookPayEntity.TableName);
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The manager takes these arguments in a different order from this
                            // method's signature: selectField first, then the parameter list, then
                            // sort. Keep that order if either signature changes.
                            returnDT = manager.GetDataTable(selectField, parameters, sort);
                            returnDT.TableName = tRoomUseInBookPayEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDT;
        }
        #endregion

        #region 获取分页数据表

        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="recordCount">返回记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the log. pageSize and group are passed on below but do
            // not appear here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable returnDT = new DataTable(tRoomUseInBookPayEntity.TableName);
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // The paging request is audited before the business connection opens, so even
                    // a failed page fetch leaves an audit entry.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            // Paging calls DbLogic directly with the table name and the Id field
                            // instead of going through the manager. recordCount is assigned by
                            // DbLogic's own out parameter. C# accepts having no default here
                            // because every other path out of the method throws. sort is passed as
                            // given, with no FieldSortCode fallback as in GetDataTable.
                            returnDT = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tRoomUseInBookPayEntity.TableName, tRoomUseInBookPayEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table is renamed to the entity's table name so the page
                            // serializes with the same name as the unpaged reads.
                            returnDT.TableName = tRoomUseInBookPayEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDT;
        }
        #endregion

        #region 获取单体=========================================

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">列名</param>
        /// <returns>返回单实体</returns>
        public tRoomUseInBookPayEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Remains null until the manager answers. The method returns whatever
            // manager.GetEntity produces, so a null from the manager reaches the caller unchanged.
            tRoomUseInBookPayEntity entity = null;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // The audit entry for the lookup is written before the entity is read and does
                    // not include the id. The id appears only in the text log line above.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The id string goes to the manager as given. This service does no
                            // parsing or validation of it.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回单实体</returns>
        public tRoomUseInBookPayEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged as received, so an empty or null code still produces a log line
            // before the lookup is attempted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tRoomUseInBookPayEntity entity = null;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The lookup by code is delegated entirely to the manager. This method
                            // adds only logging, audit and connection handling around it.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        #endregion

        #region GetIdByCode 根据编号取 Id=======================

        /// <summary>
        /// 根据编号取 Id
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回对应列</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. C# accepts this because the only path that reaches the
            // return assigns it, and every catch rethrows.
            string returnStr;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // A single condition on FieldCode asks the manager for one FieldId
                            // value. For example, code "R01" looks up the row whose code is R01
                            // and returns its Id as a string. The result is a single string even
                            // if several rows share the code.
                            returnStr = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookPayEntity.FieldCode, code), tRoomUseInBookPayEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #region GetNameByCode 根据编号取 Name===================

        /// <summary>
        /// 根据编号取 Name
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回对应列</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // As in GetIdByCode, definite assignment is satisfied because only the success path
            // reaches the return.
            string returnStr;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // Same condition as GetIdByCode, on FieldCode, but the target column
                            // is FieldName, so the row's name is returned as one string.
                            returnStr = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookPayEntity.FieldCode, code), tRoomUseInBookPayEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #region GetNameById 根据 Id 取 Name=====================

        /// <summary>
        /// 根据 Id 取 Name
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="Id">编号</param>
        /// <returns>返回Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only by the manager call below. Failures rethrow instead of returning a
            // default.
            string returnStr;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The condition here is on FieldId, not FieldCode. Passing a code in
                            // place of an Id therefore looks up the Id column with that value.
                            returnStr = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookPayEntity.FieldId, Id), tRoomUseInBookPayEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #region 获取列============================================

        #region GetProperty 获取属性============================

        /// <summary>
        /// 根据条件获取列的返回值 如果存在相同的值，则返回第一个
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键值</param>
        /// <param name="targetField">要获取的列名</param>
        /// <returns>返回对应列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // id and targetField are written to the log before either is used, so a failing lookup
            // can be traced back to its inputs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnStr;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The caller's targetField is passed straight to the manager as the
                            // column to read, with the row chosen by matching FieldId to id. Only
                            // one string comes back.
                            returnStr = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookPayEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        /// <summary>
        /// 根据条件获取列的返回值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">要获取的列名</param>
        /// <returns>返回对应列</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs in this log line, so a null Value throws
            // NullReferenceException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnStr;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The caller's condition is forwarded as is, so any column name can be
                            // matched, not just Id or Code.
                            returnStr = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        /// <summary>
        /// 根据条件获取列的返回值 如果存在相同的值，则返回第一个
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="targetField">要获取的列名</param>
        /// <returns>返回对应列</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is flattened for logging by ConvertUtil.ParametersToString,
            // and the list object itself is passed on below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnStr;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // All conditions in the list are sent to the manager together. Only
                            // one string is returned for targetField.
                            returnStr = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }
        #endregion

        #region SetProperty 设置属性============================

        #region SetProperty 根据Id给某列设值=====================

        /// <summary>
        /// 给某列设值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键值</param>
        /// <param name="parameters">并列的列</param>
        /// <returns>返回自动增长列值</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The Id and every column/value pair to be set are logged before the update, so the
            // intended change is on record even if the update fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds the int result of manager.SetProperty, which becomes the method's return
            // value. It stays 0 only if the manager returns 0.
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no audit entry is written when the center
                    // connection opens. The only audit row comes after a successful update, so a
                    // failed update leaves just an exception record.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The change description is built before SetProperty writes. Anything
                            // it reads from the stored row therefore reflects the values this call
                            // is about to replace.
                            var updLog = manager.GetUpdateLog(id, parameters);
                            // No transaction is begun around this single update. It runs on the
                            // business helper exactly as opened.
                            returnStr = manager.SetProperty(id, parameters);
                            // The audit entry combines the Id with the change description captured
                            // before the write, giving one record per successful update.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #region SetProperty 根据KeyValuePair条件给某列设值=======

        /// <summary>
        /// 根据KeyValue条件给某列设值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">并列的列</param>
        /// <returns>返回自动增长列值</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the where condition and the column/value pairs are rendered with
            // ConvertUtil.ParametersToString, so the log shows the condition and the intended
            // change side by side.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The where condition is first resolved to one Id through GetProperty,
                            // so only that one row is updated even if the condition matches
                            // several. For example, whereParameter (Code, "R01") yields one Id
                            // string, which is then used for both the change log and the update.
                            string id = manager.GetProperty(whereParameter, tRoomUseInBookPayEntity.FieldId);
                            // The change log is taken for the resolved Id before the write, so it
                            // describes the row as it stood before this call.
                            var updLog = manager.GetUpdateLog(id, parameters);
                            // The update itself is keyed by Id, not by the original condition, so
                            // the same row is written as the one just described in the log.
                            returnStr = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #region SetProperty 根据List条件给某列设值===============

        /// <summary>
        /// 根据List条件给某列设值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">并列的列</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both lists are logged before the Ids are resolved, so the log shows the condition
            // even when it matches no rows.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // All matching Ids are fetched first, then each row is described,
                            // updated and audited in turn. For example, if the condition matches
                            // Ids 7 and 9 and each update returns 1, returnStr ends at 2.
                            var ids = manager.GetProperties(whereParameters, tRoomUseInBookPayEntity.FieldId);
                            // An empty Id list skips the loop entirely. The method then returns 0
                            // and writes no audit entry.
                            foreach (var id in ids)
                            {
                                var updLog = manager.GetUpdateLog(id, parameters);
                                // This loop runs without the BeginTransaction/RollbackTransaction
                                // pair used by the name/values overloads below. No rollback is
                                // issued here when a later row fails.
                                returnStr += manager.SetProperty(id, parameters);
                                // Each row gets its own audit entry with its Id and its own change
                                // description, so a three-row update writes three entries.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }
        #endregion

        #region SetProperty 根据条件批量设置属性值=============

        /// <summary>
        /// 根据条件更新某字段的值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">更新的字段和值</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values are joined with commas for the log. A null values array makes String.Join
            // throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup. The lookup, every
                            // update and the commit all run on the same business connection. Audit
                            // entries go through the center helper, which has no transaction of
                            // its own here.
                            dbHelperBusiness.BeginTransaction();

                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // Rows whose name column matches any of values are resolved to Ids.
                            // For example, name Code with values {"A", "B"} gives the Ids of rows
                            // coded A or B.
                            var ids = manager.GetProperties(name, values, tRoomUseInBookPayEntity.FieldId);
                            foreach (var id in ids)
                            {
                                var updLog = manager.GetUpdateLog(id, parameter);
                                // Each row's result is added to the running total, and the total
                                // is returned after the commit.
                                returnStr += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updLog);
                            }
                            // Commit happens only after every row has been updated and audited. An
                            // exception from any row, including its audit write, jumps to the
                            // rollback below.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all business updates made in this call. Audit entries
                            // already written through the center helper for earlier rows are on
                            // the other connection, so this rollback does not remove them.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        /// <summary>
        /// 根据条件更新某字段的值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">并列的更新的列</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same logging shape as the single-pair overload, but the update side is a list of
            // column/value pairs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction begins before the Ids are resolved or taken, so both
                            // the lookup and all updates are covered by the commit or rollback
                            // below.
                            dbHelperBusiness.BeginTransaction();

                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);

                            // When the condition field is "id" in any letter case, the values are
                            // used directly as Ids and no lookup is made. Otherwise matching Ids
                            // are looked up as in the overload above. For example, name "ID" with
                            // values {5, null} gives ids {"5", null}, while name "Code" with {"A"}
                            // queries the Code column. A null name throws at ToLower.
                            string[] ids = name.ToLower() != "id" ? manager.GetProperties(name, values, tRoomUseInBookPayEntity.FieldId) : Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // A null entry from the direct Id path is not filtered out. It is
                            // still passed to GetUpdateLog and SetProperty like any other Id.
                            foreach (var id in ids)
                            {
                                var updLog = manager.GetUpdateLog(id, parameters);
                                // Results are summed across rows. The same column/value list is
                                // applied to every Id.
                                returnStr += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updLog);
                            }

                            // Committed only after the whole loop succeeds. A failure on any Id
                            // rolls back every row updated in this call.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }
        #endregion

        #region SetBatchProperties 批量设置===================

        /// <summary>
        /// Id列表批量设置属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">Id列表</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">新值列表</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log line before their lengths are compared. A null
            // ids or updateValues array therefore throws here, in String.Join.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // A start entry is written before any update. Each updated row then adds its
                    // own entry inside the loop.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);

                            // Ids and new values are paired by position, so both arrays must have
                            // the same length. For example, ids {1, 2} with values {"x"} is
                            // rejected here. The check runs before BeginTransaction, so a mismatch
                            // throws before any business row changes.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");

                                BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                                throw ex;
                            }
                            dbHelperBusiness.BeginTransaction();
                            // i is the shared index into updateValues and advances once per Id, so
                            // ids[k] receives updateValues[k]. With ids {1, 2} and values {"a",
                            // "b"}, row 1 gets "a" and row 2 gets "b".
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Only the single column named by updateField is described and
                                // written for each Id. Every row uses the same column but its own
                                // value.
                                var update = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The per-row results are summed. Two Ids each returning 1 give 2.
                                returnStr += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + update);
                                i++;
                            }

                            // All pairs are committed together, so a failure on any pair leaves
                            // none of them applied.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        /// <summary>
        /// 编号列表批量设置属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">新值</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The transaction begins after the manager is built but before any
                            // write, so all code-based updates share it.
                            dbHelperBusiness.BeginTransaction();
                            int i = 0;
                            // Codes are paired with updateValues by position. If updateValues runs
                            // out before codes do, the index read throws inside the transaction,
                            // which then rolls back. Values beyond the last code are simply
                            // ignored.
                            foreach (string code in codes)
                            {
                                // Each code is written through the manager's condition-based
                                // SetProperty with FieldCode as the condition. No Id lookup or
                                // change log is built, and the result is added to the total.
                                returnStr += manager.SetProperty(new KeyValuePair<string, object>(tRoomUseInBookPayEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit entry records only the code, the field and the new
                                // value, because no before-image was captured for these updates.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }

                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #region GetProperties 取多个....................

        /// <summary>
        /// 根据条件获取列的返回值 多个 如果存在相同的值，则返回第一个
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">要获取的列名</param>
        /// <returns>返回对应列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition values are comma-joined for the log. A null values array throws at
            // String.Join before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnStr;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // Returns one string per matching row for targetField, as produced by
                            // the manager. This method neither filters nor sorts the array.
                            returnStr = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnStr;
        }

        /// <summary>
        /// 根据条件获取列的返回值 列表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件值</param>
        /// <param name="targetField">要获取的列名</param>
        /// <returns>返回对应列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list and the target column are logged before the lookup. The list
            // reaches the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnStr;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // All conditions in the list are applied together by the manager. The
                            // resulting array is returned as is.
                            returnStr = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }
        #endregion

        #endregion

        #endregion

        #region 新增和编辑=========================================

        #region 新增entity==================

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">已赋值的实体</param>
        /// <param name="statusCode">执行状态编码.OK为正确</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns>返回新增记录的Id. -1:已存在相同的编号,-2:已存在相同的名称</returns>
        public string Add(BaseUserInfo userInfo, tRoomUseInBookPayEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts empty and becomes the Id string returned by AddEntity.
            string returnStr = String.Empty;
            // statusMessage gets no default here. C# accepts this because the only normal exit
            // assigns it after AddEntity, and every failure rethrows.
            statusCode = string.Empty;

            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // Whatever AddEntity returns is passed back as the new Id without
                            // being inspected.
                            returnStr = manager.AddEntity(entity);
                            // statusCode is set to OK only after AddEntity returns. Every failure
                            // throws instead, so a caller that receives a return value always sees
                            // OK.
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert and includes the new Id,
                            // so failed inserts leave only an exception record.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnStr + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #region 更新entity==================

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">已赋值的实体</param>
        /// <param name="statusCode">执行状态编码.OK为正确</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns> -1:已存在相同的编号,-2:已存在相同的名称</returns>
        public int Update(BaseUserInfo userInfo, tRoomUseInBookPayEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnStr = 0;
            statusCode = string.Empty;
            // Holds the change description. It is built before UpdateEntity, so it is computed
            // before this call writes the row.
            string update = string.Empty;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            update = manager.GetUpdateLog(entity);
                            // The manager's int result is returned as is. No status other than
                            // OKUpdate is set on this path.
                            returnStr = manager.UpdateEntity(entity);
                            // As in Add, the status code is assigned only after the update
                            // returns, so a caller that gets a result always sees OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry pairs entity.Id with the change description captured
                            // before the write. It is written only after the update succeeds.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + update);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }
        #endregion

        #endregion

        #region 删除数据============================================

        #region SetDeleted 根据Id删除数据元素

        /// <summary>
        /// 根据Id删除，会调整排序码
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">Id值</param>
        /// <returns>返回成功数(1)</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // The audit entry is written before the delete runs, so the request is
                    // recorded even if the delete then fails.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The Id goes to the manager with false as its second argument. The
                            // manager's int result is returned as the method's count.
                            returnStr = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #region SetDeleted 根据条件删除数据元素

        /// <summary>
        /// 根据条件删除，会调整排序码
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">参数</param>
        /// <returns>返回成功数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated here and again in the audit text below. A
            // null Value throws at this first use, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The single condition is wrapped in a one-element array so it can be
                            // passed to the manager's array overload. No second argument is given
                            // here, unlike the Id and list forms.
                            returnStr = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>返回成功数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // The audit text repeats the same ParametersToString output as the log line.
                    // It is written before the delete runs.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // The whole condition list goes to the manager in one call, with false
                            // as the second argument. The returned count is the method's result.
                            returnStr = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }
        #endregion

        #region SetDeletedByCode 根据编号删除...................

        /// <summary>
        /// 根据编号删除数据，会调整排序码
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回成功（1）</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // Builds a one-element condition on FieldCode, the same way
                            // SetDeleted02 wraps its single parameter.
                            returnStr = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseInBookPayEntity.FieldCode, code) });
                            // Unlike SetDeleted01 and SetDeleted02, the audit entry here is
                            // written only after the delete returns, so a failed delete leaves no
                            // audit record of the attempt.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #endregion

        #region 批量操作 ==============================

        #region BatchAdd 批量新增..................

        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">已赋值的实体列表</param>
        /// <param name="statusCode">执行状态编码.OK为正确</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns>返回新增记录的Id.</returns>
        public string BatchAdd(BaseUserInfo userInfo, tRoomUseInBookPayEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten by each AddEntity call, so the method returns the Id of the last entity
            // added. An empty array leaves it empty.
            string returnStr = string.Empty;
            statusCode = string.Empty;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction begins before the manager is built and before any
                            // insert, so every entity in the array is added inside it.
                            dbHelperBusiness.BeginTransaction();
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // A null entities array makes foreach throw inside the try. That
                            // failure takes the rollback path below.
                            foreach (tRoomUseInBookPayEntity entity in entities)
                            {
                                returnStr = manager.AddEntity(entity);
                                // Each insert writes its own audit entry with the Id just
                                // returned. For three entities, that is three entries.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnStr + "）");
                            }

                            // The status is set once after all inserts. An empty array still
                            // returns OK with an empty Id.
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit comes after the status is set. If the commit throws, the
                            // catch below rolls back and rethrows, and the caller receives only
                            // the exception.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #region BatchUpdate 批量更新.................

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">已赋值的实体列表</param>
        /// <param name="statusCode">执行状态编码.OK为正确</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns> -1:已存在相同的编号,-2:已存在相同的名称</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tRoomUseInBookPayEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnStr = 0;
            statusCode = string.Empty;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            foreach (tRoomUseInBookPayEntity entity in entities)
                            {
                                // The change description is captured for each entity before its
                                // update, so each audit entry describes that row before this call.
                                var update = manager.GetUpdateLog(entity);
                                // Results are summed across entities. Three entities each
                                // returning 1 give a total of 3.
                                returnStr += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + update);
                            }
                            // The status is set only after every entity has been updated, just
                            // before the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // All updates are committed together. A failure on any entity rolls
                            // back the whole batch.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #region BatchSetDelete 批量删除............

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">Id数组</param>
        /// <returns>成功个数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws at String.Join here, before the center connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int returnStr = 0;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // The audit entry lists every requested Id and is written before any delete
                    // runs, so it records the request even if the delete fails.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            dbHelperBusiness.BeginTransaction();
                            // The whole Id array goes to the manager in one call, with false as
                            // the second argument, inside the transaction begun just above. The
                            // returned count is the method's result.
                            returnStr = manager.SetDeleted(ids, false);
                            // Committed right after the single manager call. Any exception from
                            // that call reaches the rollback below instead.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">code数组</param>
        /// <returns>成功个数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnStr = 0;
            // Holds the Ids resolved from the codes. It is declared outside the scopes so the
            // assignment below can reuse it for both the delete and the audit text.
            string[] tempIds = null;
            using (var dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (var dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookPayManager manager = new tRoomUseInBookPayManager(dbHelperBusiness, userInfo);
                            // Codes are first turned into Ids by a FieldCode lookup, made before
                            // the transaction begins. For example, codes {"A", "B"} yield the Ids
                            // of rows coded A or B. These Ids, not the codes, are then deleted and
                            // audited.
                            tempIds = manager.GetProperties(tRoomUseInBookPayEntity.FieldCode, codes, tRoomUseInBookPayEntity.FieldId);
                            dbHelperBusiness.BeginTransaction();
                            // The resolved Ids are deleted in one manager call, with false as the
                            // second argument, as in BatchSetDelete.
                            returnStr = manager.SetDeleted(tempIds, false);
                            dbHelperBusiness.CommitTransaction();
                            // Written after the commit, this audit entry lists the resolved Ids
                            // rather than the codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", tempIds));
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStr;
        }

        #endregion

        #endregion
    }
}
