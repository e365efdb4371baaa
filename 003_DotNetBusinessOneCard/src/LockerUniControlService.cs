/*
 * Exposes LockerUniControl records as a service. Each public method reads or changes them through
 * LockerUniControlManager, or DbLogic for paging, over a business database connection, while a
 * second connection to the user-center database receives access logs and exception records. Every
 * method has the same shape: start a debug timer, write a text log line, open the user-center
 * helper, open the business helper inside it, do the work, close both in finally blocks, then stop
 * the timer and return. Only the batch methods and the SetProperty overloads that take a name and
 * a values array wrap their writes in a business transaction. The class holds no state beyond
 * three fields, which no method changes.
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
    /// LockerUniControl
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class LockerUniControlService : MarshalByRefObject, ILockerUniControlService, ILockerUniControlServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager.Add call in this class, so all
        /// audit entries written here are grouped under the same name.
        /// </summary>
        private string serviceName = "LockerUniControl";

        /// <summary>
        /// Captured from BaseSystemInfo when the instance is built, because it is a field
        /// initializer; an instance keeps this connection string even if BaseSystemInfo is changed
        /// later. Every method opens the user-center helper with it, and that connection carries
        /// only access logs and exception records.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Captured at construction like the field above; every method opens the business helper
        /// with this string, and all reads and writes of the locker records run over that
        /// connection.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Empty constructor; the field initializers above are the only set-up, so nothing has to
        /// be called before the service methods.
        /// </summary>
        public LockerUniControlService()
        {
        }

        #region get -- 得到单表的DataTable  public DataTable GetDataTable(...)
        /// <summary>
        /// 得到单表的DataTable，查询条件格式：in，参数值以","号分割
        /// </summary>
        /// <param name="fieldName">查询字段名</param>
        /// <param name="values">查询字段对应值</param>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug needs at the end; EndDebug is
            // reached only on a normal return, because every catch below rethrows, so a failed
            // call is never timed. userInfo must not be null, since RealName is read on the next
            // line before any try block.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is written out as an IN list, e.g. fieldName "F_Code" with values
            // {"A1","A2"} gives "F_Code in (A1,A2)"; a null values array makes string.Join throw
            // here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Pre-named empty table; it is replaced by the manager's result, so it is only seen if
            // that assignment never happens.
            DataTable returnValue = new DataTable(LockerUniControlEntity.TableName);

            // The outer helper targets the user-center database; it stays open for the whole call
            // so both the access log and any exception record can be written while the business
            // helper below does the work.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This connection must be opened first, because the catch blocks below pass
                    // this helper to BaseExceptionManager; if opening fails, the outer catch still
                    // tries to log through it before rethrowing.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // For reads the access entry is written before the query, so a read attempt is
                    // recorded even when the business query then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The inner helper is created and disposed inside the outer try, so any
                    // failure in it passes through both catch blocks and is handed to
                    // BaseExceptionManager by each of them.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business database holds the locker records; the manager built
                            // next runs all of its SQL through this helper.
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // Sorting is fixed to FieldSortCode in this overload; unlike the other
                            // GetDataTable overloads, the caller has no sort argument here.
                            returnValue = lockerUniControlManager.GetDataTable(fieldName, values, LockerUniControlEntity.FieldSortCode);
                            // The table name is set again after the manager returns, so the table
                            // sent to the client always carries the entity table name whatever the
                            // manager produced.
                            returnValue.TableName = LockerUniControlEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs through the user-center helper, not the business one, so the
                            // record is written even when the business connection is what failed.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on success and on failure alike; the
                            // using block disposes it afterwards.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives both failures raised here and failures rethrown from the inner
                    // block, so an error from the business query reaches BaseExceptionManager from
                    // each catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed only after the business block has
                    // finished, so the exception logging above can still use it.
                    userCenterDbHelper.Close();
                }
            }
            // Only reached when no exception escaped; returnValue then holds the manager's table.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region GetDataTable  -- public DataTable GetDataTable(...)
        /// <summary>
        /// 分表取出表数据
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="selectField">要查询的数据列</param>
        /// <param name="whereSql">查询数据的WHERE语句</param>
        /// <param name="sort">查询数据的排序条件</param>
        /// <returns>以DataTable形式返回被查询的数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same flow as the IN-list overload, but the caller supplies the column list, WHERE
            // text and ORDER BY text that are handed to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort may be null; string concatenation writes null as
            // empty text, so the log line never fails on them.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to FieldSortCode, e.g. sort "" becomes FieldSortCode
            // before the query, so results always come back in a defined order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = LockerUniControlEntity.FieldSortCode;
            }
            // Placeholder named after the entity table; replaced by the manager's result on
            // success.
            DataTable returnValue = new DataTable(LockerUniControlEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The access entry is written before the query, as in the other read methods,
                    // so the attempt is logged even if the WHERE text fails to run.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // whereSql is passed as raw SQL text, so its content and quoting are
                            // the caller's responsibility; this method does not inspect it.
                            returnValue = lockerUniControlManager.GetDataTable(selectField, whereSql, sort);
                            // Re-applies the entity table name so every returned table is named
                            // the same way whichever overload produced it.
                            returnValue.TableName = LockerUniControlEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region GetDataTable  -- public DataTable GetDataTable(...)
        /// <summary>
        /// 分表取出表数据,"=",AND 
        /// 如：selectField="*"，parameters:1201 column:F_Id,sort:""，returnValue.Rows[0]["F_Id"]="1201"
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="selectField">要查询的数据列</param>
        /// <param name="parameters">查询数据的参数信息</param>
        /// <param name="sort">查询数据的排序条件</param>
        /// <returns>以DataTable形式返回被查询的数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Filters by column/value pairs instead of raw WHERE text; per the summary example, a
            // pair (F_Id, 1201) returns the row whose F_Id is 1201, and several pairs are combined
            // with AND.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pair list for the log only; the list
            // itself goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same fallback as the WHERE-text overload: an empty or null sort is replaced with
            // FieldSortCode before the query runs.
            if (string.IsNullOrEmpty(sort))
            {
                sort = LockerUniControlEntity.FieldSortCode;
            }
            DataTable returnValue = new DataTable(LockerUniControlEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // The manager turns the pairs into the query condition; this overload
                            // never builds SQL text itself.
                            returnValue = lockerUniControlManager.GetDataTable(selectField, parameters, sort);
                            returnValue.TableName = LockerUniControlEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region GetDataTableByPage -- 分页查询 public DataTable GetDataTableByPage(...)
        /// <summary>
        /// 分页查询表数据
        /// America=US:DESC,Chinese=CN:ASC
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="selectField">要查询的数据列</param>
        /// <param name="whereSql">查询数据的WHERE语句</param>
        /// <param name="sort">查询数据的排序条件</param>
        /// <param name="pageIndex">显示数据的页数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="group">分组信息</param>
        /// <returns>被查询的数据集</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Pages through the table and reports the total row count through recordCount; unlike
            // the other reads, sort is a required argument with no fallback to FieldSortCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageIndex is logged with the other arguments; pageSize and group are passed on but
            // not logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable returnValue = new DataTable(LockerUniControlEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // Goes straight to DbLogic instead of the manager, passing the entity
                            // table name and FieldId as the key column; recordCount is filled by
                            // that call, so an exception here leaves it unassigned and it never
                            // reaches the caller.
                            returnValue = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, LockerUniControlEntity.TableName, LockerUniControlEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renames the page table so it matches the tables returned by the
                            // GetDataTable overloads.
                            returnValue.TableName = LockerUniControlEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region GetEntity -- 获取实体 public LockerUniControlEntity GetEntity(userInfo, id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="id">信息内容的标识</param>
        /// <returns>信息内容被查询的实体</returns>
        public LockerUniControlEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one record by its Id through the manager and returns it as an entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Starts as null, so the method returns null unless the manager assigns a result; what
            // the manager gives back for an unknown id is passed through as is.
            LockerUniControlEntity returnValue = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // The lookup is only by id; no sort or extra condition applies.
                            returnValue = lockerUniControlManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region GetEntityByCode -- 根据编号获取实体 public LockerUniControlEntity GetEntityByCode(userInfo, code)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="code">编号</param>
        /// <returns>信息内容被查询的实体</returns>
        public LockerUniControlEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the record is found by its code column through the
            // manager's GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // Null until the manager returns; a call that throws never returns this value.
            LockerUniControlEntity returnValue = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // The manager decides how the code is matched; this method passes the
                            // code through unchanged.
                            returnValue = lockerUniControlManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region GetIdByCode -- 根据编号获取Id public string GetIdByCode(userInfo, Code)
        /// <summary>
        /// 获取Id
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="code">标识</param>
        /// <returns>信息内容Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its Id by asking the manager for the FieldId column of the record
            // whose FieldCode equals code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value; the compiler accepts it because every path either assigns
            // it on the inner try or throws.
            string returnValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // One condition pair (FieldCode = code) selects the record and FieldId
                            // names the column read back; the same GetProperty call, with other
                            // columns, serves GetNameByCode and GetNameById.
                            returnValue = lockerUniControlManager.GetProperty(new KeyValuePair<string, object>(LockerUniControlEntity.FieldCode, code), LockerUniControlEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region GetNameByCode -- 根据编号获取姓名 public string GetNameByCode(userInfo, Code)
        /// <summary>
        /// 获取Name
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="code">标识</param>
        /// <returns>信息内容Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Reads FieldName for the record whose FieldCode equals code, using the same manager
            // call shape as GetIdByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string returnValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // Condition on FieldCode, result from FieldName; only the target
                            // column differs from GetIdByCode.
                            returnValue = lockerUniControlManager.GetProperty(new KeyValuePair<string, object>(LockerUniControlEntity.FieldCode, code), LockerUniControlEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region GetNameById -- 根据Id获取姓名 public string GetNameById(userInfo, Id)
        /// <summary>
        /// 获取Name
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="Id">标识</param>
        /// <returns>信息内容Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string returnValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // Condition on FieldId instead of FieldCode; the rest matches
                            // GetNameByCode.
                            returnValue = lockerUniControlManager.GetProperty(new KeyValuePair<string, object>(LockerUniControlEntity.FieldId, Id), LockerUniControlEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region GetProperty 获取指定属性值
        /// <summary>
        /// 获取指定属性值
        /// </summary>
        /// <param name="userInfo">上下文请求（包含客户端发送的数据和客户端IP）</param>
        /// <param name="id">记录Id</param>
        /// <param name="targetField">获取指定属性值的列名</param>
        /// <returns>获取的属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General single-value read: the record is chosen by Id and the caller names the
            // column to return in targetField.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string returnValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // targetField is handed to the manager as a column name; whether it
                            // exists is checked there, not here.
                            returnValue = lockerUniControlManager.GetProperty(new KeyValuePair<string, object>(LockerUniControlEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        /// 获取指定属性值
        /// </summary>
        /// <param name="userInfo">上下文请求（包含客户端发送的数据和客户端IP）</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">获取指定属性值的列名</param>
        /// <returns>获取的属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Single-value read with a caller-chosen condition column instead of a fixed Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any try block, so a null Value throws a
            // NullReferenceException here and nothing is opened or logged to the database.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string returnValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // The pair is passed through unchanged, so the manager receives
                            // exactly the caller's column and value.
                            returnValue = lockerUniControlManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        /// 获取指定属性值
        /// </summary>
        /// <param name="userInfo">上下文请求（包含客户端发送的数据和客户端IP）</param>
        /// <param name="parameters">参数列表,(不含WHERE)，如：KeyValuePair.Create("F_Password", "MD51")，KeyValuePair.Create("F_EnabledMark", "1")</param>
        /// <param name="targetField">获取指定属性值的列名</param>
        /// <returns>获取的属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Single-value read where the record must match every pair in parameters; per the
            // summary example, passing F_Password and F_EnabledMark pairs selects by both columns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string returnValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // The manager combines the pairs and returns one value of targetField.
                            returnValue = lockerUniControlManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region SetProperty 设置指定属性值
        /// <summary>
        /// 设置指定属性值
        /// </summary>
        /// <param name="userInfo">上下文请求（包含客户端发送的数据和客户端IP）</param>
        /// <param name="id">记录Id</param>
        /// <param name="parameters">参数列表,(不含WHERE,值需加上单引号，如：KeyValuePair.Create("F_Password", "MD52")，KeyValuePair.Create("F_EnabledMark", "N'1'")</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters on the record with the given id and returns
            // the count the manager reports; unlike the reads, the access entry is written only
            // after the update succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));

            // Stays 0 if the update throws; since the exception is rethrown, the caller never sees
            // that 0.
            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened even though nothing is logged until
                    // after the update, because the catch blocks need it to record a failure.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);

                            // The change description is built before the write; keeping this order
                            // means it is computed against the record as it stands before
                            // SetProperty runs.
                            string updateLog = lockerUniControlManager.GetUpdateLog(id, parameters);
                            // No transaction is opened here, so this single update is not grouped
                            // with anything else by this method.
                            returnValue = lockerUniControlManager.SetProperty(id, parameters);

                            // Written after the update, so a failed update leaves no access entry,
                            // only the exception record; the entry includes the id and the change
                            // text built above.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        /// 设置指定属性值
        /// </summary>
        /// <param name="userInfo">上下文请求（包含客户端发送的数据和客户端IP）</param>
        /// <param name="whereParameter">更新记录的查询条件参数</param>
        /// <param name="parameters">参数列表,(不含WHERE)，值需加上单引号，如：new KeyValuePair("F_Password", "'MD52'")，new KeyValuePair("F_EnabledMark", "N'1'")</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates a record picked by one condition pair: the Id is looked up first, then the
            // update runs by that Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the new values are rendered through ParametersToString only
            // for this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);

                            // Resolves whereParameter to a single Id through GetProperty; the
                            // update below is keyed by that one value, not by whereParameter
                            // itself, so at most the record with that Id is changed.
                            string id = lockerUniControlManager.GetProperty(whereParameter, LockerUniControlEntity.FieldId);
                            // Built from the resolved id before the write, in the same order as
                            // the id-based overload.
                            string updateLog = lockerUniControlManager.GetUpdateLog(id, parameters);
                            // If the lookup returned no usable id, this still runs with what
                            // GetProperty gave; how the manager treats that is decided there.
                            returnValue = lockerUniControlManager.SetProperty(id, parameters);

                            // The entry names the resolved Id rather than the caller's condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        /// 设置指定属性值
        /// </summary>
        /// <param name="userInfo">上下文请求（包含客户端发送的数据和客户端IP）</param>
        /// <param name="whereParameters">参数列表"com.recordId = 7e55ca77-c161-426d-98b7-25deb8da5423 and com.recordId = 7e55ca77-c161-426d-98b7-25deb8da5423"</param>
        /// <param name="parameters">参数列表,(不含WHERE)，值需加上单引号，如：new KeyValuePair("F_Password", "'MD52'")，new KeyValuePair("F_EnabledMark", "N'1'")</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every record that matches all the condition pairs, one id at a time, and
            // returns the sum of the per-id counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition and the values are both logged before any lookup, so the log line
            // appears even if the lookup later fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // All matching Ids are fetched first; the loop then works from this
                            // fixed list, so rows changed by the updates do not alter which ids
                            // are visited.
                            string[] ids = lockerUniControlManager.GetProperties(whereParameters, LockerUniControlEntity.FieldId);
                            // An empty id array skips the loop and returns 0. No transaction is
                            // opened, so if one id fails, updates already made for earlier ids are
                            // not undone by this method.
                            foreach (string id in ids)
                            {
                                string updateLog = lockerUniControlManager.GetUpdateLog(id, parameters);
                                // Counts add up across ids, e.g. three matching ids each reporting
                                // 1 give a return of 3.
                                returnValue += lockerUniControlManager.SetProperty(id, parameters);

                                // One access entry per id, each with its own change text.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        /// 设置指定属性值
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="name">在哪个属性列用此值判断</param>
        /// <param name="values">指定属性列用此值判断更新所属于的记录</param>
        /// <param name="parameter">赋的新列值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Updates one column on every record whose column name matches any entry in values,
            // inside a single business transaction, and returns the summed count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // name and the joined values are logged first; a null values array makes string.Join
            // throw here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameter) + "）");

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The transaction starts right after opening, so the id lookup and
                            // every per-id update run inside it and commit or roll back together.
                            businessDbHelper.BeginTransaction();

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // Ids are looked up by the name/values match before any write, so the
                            // list is fixed for the loop below.
                            string[] ids = lockerUniControlManager.GetProperties(name, values, LockerUniControlEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Single-pair overload of GetUpdateLog, built before the update as
                                // in the other SetProperty methods.
                                string updateLog = lockerUniControlManager.GetUpdateLog(id, parameter);
                                // Each update's count is added, e.g. ids {"a","b"} each reporting
                                // 1 give 2.
                                returnValue += lockerUniControlManager.SetProperty(id, parameter);

                                // The log entries go through the user-center helper, outside the
                                // business transaction, so a later rollback leaves entries already
                                // written for earlier ids.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Commits only after every id has been updated; any exception before
                            // this point goes to the rollback in the catch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back before logging and rethrowing, so a failure part-way
                            // leaves none of this call's business updates in place.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        /// 设置指定属性值
        /// </summary>
        /// <param name="userInfo">上下文请求（包含客户端发送的数据和客户端IP）</param>
        /// <param name="name">在哪个属性列用此值判断</param>
        /// <param name="values">指定属性列用此值判断更新所属于的记录</param>
        /// <param name="parameters">赋的新列值，值若从web端输入输出可能会有格式差别，先转码：ConvertUtil.FromWebString()</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the single-pair overload, but sets several columns on each matched record, and
            // lets the caller pass Ids directly by giving "id" as name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // All updates for this call share one business transaction, committed
                            // at the end.
                            businessDbHelper.BeginTransaction();

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // Filled by one of the two branches below; every later line uses it.
                            string[] ids = null;

                            // Case-insensitive check: "Id", "ID" and "id" all mean the values
                            // already are Ids and the lookup is skipped; any other name, including
                            // a column such as "F_Id", goes through the lookup. A null name throws
                            // here.
                            if (name.ToLower() != "id")
                            {
                                // Same lookup as the single-pair overload: find the Ids of records
                                // whose column name holds any of values.
                                ids = lockerUniControlManager.GetProperties(name, values, LockerUniControlEntity.FieldId);
                            }
                            else
                            {
                                // Converts each value with ToString and keeps nulls as nulls, e.g.
                                // values {1201, "A7", null} become {"1201", "A7", null}; these ids
                                // are used without checking that they exist.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }

                            // An empty ids array skips the loop; the transaction is still
                            // committed and 0 is returned.
                            foreach (string id in ids)
                            {
                                // Multi-column change text for this id, built before the write.
                                string updateLog = lockerUniControlManager.GetUpdateLog(id, parameters);
                                // Counts from each id are summed into the return value.
                                returnValue += lockerUniControlManager.SetProperty(id, parameters);

                                // One audit entry per id, written through the user-center helper
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Reached only when every id was updated without an exception.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call, then logs and rethrows the
                            // error.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        #region SetBatchProperties --设置批量属性。 public int SetBatchProperties(userInfo,ids,updateField,updateValues)
        /// <summary>
        /// 设置批量对应属性。按源数组与更新数组的数组顺序
        /// 例如：(ids=new string[]{"20003para0014","20003para0015"}，updateField="F_Name"，updateValues = new string[]{"测试12","测试13"})
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="ids">指定更新的源数组</param>
        /// <param name="updateField">要更新的列名</param>
        /// <param name="updateValues">批量更新对应的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids and updateValues by position: ids[0] gets updateValues[0] in updateField,
            // ids[1] gets updateValues[1], and so on, all in one transaction; returns the summed
            // count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log before the length check, so a null array throws
            // here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // Unlike the other write methods, an access entry is written before any
                    // update, and each id gets its own entry afterwards.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);

                            // The arrays must have equal length; e.g. 2 ids with 3 values stop
                            // here before the transaction starts, so no row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch error is logged here, then caught by the inner
                                // catch, which logs it again and rethrows it to the outer catch,
                                // which logs it once more.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }

                            // Started only after the length check, so a mismatch never opens a
                            // transaction.
                            businessDbHelper.BeginTransaction();

                            // Shared position index into updateValues, advanced once per id.
                            int n = 0;
                            foreach (string id in ids)
                            {
                                // The pair (updateField, updateValues[n]) is built for the change
                                // text and again, identically, for the update on the next line.
                                string updateLog = lockerUniControlManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[n]));
                                // With ids {"p14","p15"} and values {"v12","v13"}, the first pass
                                // sets p14 to v12 and the second sets p15 to v13; each count is
                                // added.
                                returnValue += lockerUniControlManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[n]));

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Keeps n in step with the foreach position, so the value at index
                                // n always belongs to the current id.
                                n++;
                            }

                            // Commits the whole batch only after every pair has been applied.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Reverts every update made so far in this batch, then logs and
                            // rethrows.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        /// 设置批量对应属性。按源数组与更新数组的数组顺序
        /// 例如：(ids=new string[]{"20003para0014","20003para0015"}，updateField="F_Name"，updateValues = new string[]{"测试12","测试13"})
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="codes">指定更新的列取值数组</param>
        /// <param name="updateField">要更新的列名</param>
        /// <param name="updateValues">批量更新对应的列值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Like SetBatchProperties but matched by code, and passed straight to a manager
            // SetProperty overload that takes a condition pair, so no Ids are looked up first; all
            // updates share one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes and updateValues are joined for the log; a null in either array position is
            // written as empty text, but a null array throws.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);

                            // There is no length check here; if updateValues is shorter than
                            // codes, updateValues[n] throws IndexOutOfRangeException and the catch
                            // rolls back the batch. Extra values beyond codes.Length are ignored.
                            businessDbHelper.BeginTransaction();

                            // Position index pairing codes[n] with updateValues[n].
                            int n = 0;
                            foreach (string code in codes)
                            {
                                // The condition is FieldCode = code and the update is updateField
                                // = updateValues[n]; no GetUpdateLog is built, so the audit entry
                                // records only the new value.
                                returnValue += lockerUniControlManager.SetProperty(new KeyValuePair<string, object>(LockerUniControlEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[n]));

                                // The entry names the code, the column and the new value; it is
                                // written outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[n]);
                                // Advanced after each code so the next pass reads the matching
                                // value.
                                n++;
                            }

                            // Commits once every code has been processed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all updates from this batch before logging and rethrowing.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        #endregion

        #region GetProperties  --获取指定属性值数组
        /// <summary>
        /// 获取指定属性值数组
        /// </summary>
        /// <param name="userInfo">上下文请求（包含客户端发送的数据和客户端IP）</param>
        /// <param name="fieldName">查询字段名</param>
        /// <param name="values">查询字段对应值</param>
        /// <param name="targetField">获取指定数据列名</param>
        /// <returns>获取的属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the values of targetField for every record whose fieldName holds one of
            // values; the condition is shown in the log as an IN list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array makes string.Join throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] returnValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // Access entry written before the lookup, as in the other reads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // The manager returns the array; its order and what it returns when
                            // nothing matches come from the manager.
                            returnValue = lockerUniControlManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        /// 获取指定属性值数组
        /// </summary>
        /// <param name="userInfo">上下文请求（包含客户端发送的数据和客户端IP）</param>
        /// <param name="whereParameters">获取列数组的查询条件参数组</param>
        /// <param name="targetField">获取指定属性值的列名</param>
        /// <returns>获取的属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns targetField for every record matching all of the condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] returnValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // Read access is logged up front, so even a failing lookup leaves an entry.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // Same manager method as SetProperty03 uses to find its ids, here
                            // exposed for any target column.
                            returnValue = lockerUniControlManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region Add -- 新增实体 public string Add(userInfo,entity)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>新增的Id</returns>
        public string Add(BaseUserInfo userInfo, LockerUniControlEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity through the manager and returns the new Id, with a status code
            // and message describing success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

            // Stays empty only if AddEntity throws, and then the exception is what the caller
            // gets.
            string returnValue = string.Empty;
            // statusCode is set early; statusMessage is not, which the compiler allows because
            // every path that returns normally assigns it below.
            statusCode = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // The new record's Id comes back from the manager; no transaction is
                            // opened for this single insert.
                            returnValue = lockerUniControlManager.AddEntity(entity);
                            // Success is reported as the text form of StatusCode.OKAdd, e.g.
                            // "OKAdd" from enum ToString.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up by the manager from the code just set, so
                            // the two always correspond.
                            statusMessage = lockerUniControlManager.GetStateMessage(statusCode);

                            // Written after the insert so the entry can include the new Id; a
                            // failed insert leaves only the exception record.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region Update --- 更新实体 public int Update(userInfo, entity)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, LockerUniControlEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates the whole entity through the manager and returns the affected count with an
            // OKUpdate status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");

            int returnValue = 0;
            statusCode = string.Empty;

            // Declared outside the using blocks and filled inside; only the audit entry below
            // reads it.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // Change text is built from the incoming entity before UpdateEntity
                            // writes it, so it is computed against the stored record before this
                            // update.
                            updateLog = lockerUniControlManager.GetUpdateLog(entity);
                            // No transaction here; the manager's count is returned as is.
                            returnValue = lockerUniControlManager.UpdateEntity(entity);
                            // OKUpdate's enum name becomes the status code, and the next line
                            // turns it into a message.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = lockerUniControlManager.GetStateMessage(statusCode);

                            // entity.Id.ToString() throws if Id is null; since this runs inside
                            // the inner try, that error goes through both catch blocks even though
                            // the update already ran.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region SetDeleted -- 删除指定信息 public int SetDeleted(userInfo,id)
        /// <summary>
        /// 删除指定信息
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="id">指定删除的记录Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks the record with the given id as deleted through the manager's SetDeleted and
            // returns the count it reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The delete is logged before it runs, with the id, so an entry exists even if
                    // the delete then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // No transaction; the single SetDeleted call is the only write.
                            returnValue = lockerUniControlManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        /// 删除指定信息
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks as deleted the records matching one column/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws on a null Value before any try block, so nothing
            // is opened or logged to the database.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The condition is written into the access entry before the delete runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // The pair goes to the manager unchanged; how many rows it reaches
                            // depends on the match.
                            returnValue = lockerUniControlManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        /// 删除指定信息
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks as deleted the records matching the list of pairs, logging the condition
            // before the delete.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // ParametersToString renders the same list both here and in the text log
                    // above.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // All matching is done by the manager from the list; this method adds
                            // no condition of its own.
                            returnValue = lockerUniControlManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        /// 删除指定信息
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="code">指定删除的记录Code</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks records as deleted by code, using a FieldCode condition pair; unlike the id
            // overload, the entry is written only after success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // Builds the condition (FieldCode, code) and reuses the pair overload
                            // of the manager's SetDeleted.
                            returnValue = lockerUniControlManager.SetDeleted(new KeyValuePair<string, object>(LockerUniControlEntity.FieldCode, code));

                            // Logged after the delete, so a failed delete leaves only the
                            // exception record.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region --批量新增 批量修改 批量删除--
        #region BatchAdd -- 批量新增实体 public string BatchAdd(userInfo,entities)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>最后新增的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, LockerUniControlEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one business transaction and returns the Id of the last one
            // inserted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

            // Overwritten on each insert, so only the last Id survives; an empty entities array
            // leaves it as the empty string while statusCode still becomes OKAdd.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // All inserts share this transaction, so either every entity is stored
                            // or, on any exception, none are.
                            businessDbHelper.BeginTransaction();

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // Entities are inserted in array order; a null array makes foreach
                            // throw and the catch rolls back.
                            foreach (LockerUniControlEntity entity in entities)
                            {
                                // Each new Id replaces the previous one, e.g. three inserts
                                // returning "1","2","3" leave "3" to be returned.
                                returnValue = lockerUniControlManager.AddEntity(entity);

                                // One audit entry per inserted Id, written outside the business
                                // transaction, so entries for earlier inserts stay even if a later
                                // one fails.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }

                            // Set only after the loop completes, so a failed batch never reports
                            // OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = lockerUniControlManager.GetStateMessage(statusCode);

                            // Commit comes after the status is set; an exception in the status
                            // lookup would still roll the inserts back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Discards every insert from this batch, then logs and rethrows.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region BatchUpdate -- 批量更新实体 public int BatchUpdate(userInfo,entities)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, LockerUniControlEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the total count the manager
            // reports across them.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

            // Accumulates per-entity counts; an empty array leaves 0 while still reporting
            // OKUpdate.
            int returnValue = 0;
            statusCode = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction for the whole array, committed after the last
                            // update.
                            businessDbHelper.BeginTransaction();

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // Processed in array order; a failure on any entity rolls back all
                            // earlier updates from this call.
                            foreach (LockerUniControlEntity entity in entities)
                            {
                                // Change text for this entity, built before its update is written.
                                string updateLog = lockerUniControlManager.GetUpdateLog(entity);
                                // Counts add up, e.g. two entities reporting 1 each give 2.
                                returnValue += lockerUniControlManager.UpdateEntity(entity);

                                // entity.Id is concatenated directly, so a null Id shows as empty
                                // text here instead of throwing.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }

                            // Set only after all updates succeed, together with the matching
                            // message.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = lockerUniControlManager.GetStateMessage(statusCode);


                            // Makes every update from this batch permanent at once.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates in the batch before logging and rethrowing.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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

        #region BatchSetDelete -- 批量置删除标志 public int BatchSetDelete(userInfo,ids)
        /// <summary>
        /// 批量删除指定信息
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="ids">指定删除的记录Id数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all given ids as deleted with a single manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws in string.Join here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int returnValue = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // Logged before the delete with the full id list, so the attempt is recorded
                    // even if it fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);
                            // Begins after the manager is built but before the delete, so the
                            // single SetDeleted call is the whole transaction.
                            businessDbHelper.BeginTransaction();

                            // The array overload of SetDeleted handles every id in one call; its
                            // count is returned directly.
                            returnValue = lockerUniControlManager.SetDeleted(ids);

                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        #region BatchSetDeleteByCodes
        /// <summary>
        /// 批量删除指定信息
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="codes">指定删除的记录Code数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids first, then marks those Ids deleted in one transaction, and
            // writes the audit entry only after the commit.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int returnValue = 0;
            // Declared outside the try so the audit entry after the commit can list the resolved
            // ids.
            string[] ids = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            LockerUniControlManager lockerUniControlManager = new LockerUniControlManager(businessDbHelper, userInfo);

                            // The lookup runs before BeginTransaction, so it is not part of the
                            // transaction; codes that match no record simply produce no id.
                            ids = lockerUniControlManager.GetProperties(LockerUniControlEntity.FieldCode, codes, LockerUniControlEntity.FieldId);

                            // Only the delete is covered by the transaction.
                            businessDbHelper.BeginTransaction();

                            // Deletes by the resolved Ids, not by the codes, so the count reflects
                            // the ids the lookup returned.
                            returnValue = lockerUniControlManager.SetDeleted(ids);

                            // Commit comes before the audit entry, so a failure in writing that
                            // entry happens after the delete is already permanent.
                            businessDbHelper.CommitTransaction();
                            // Lists the resolved Ids, not the caller's codes; a null ids array
                            // would make string.Join throw here.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the delete if it or the commit failed; if the audit entry
                            // after the commit fails, the rollback call comes after the commit has
                            // already been made.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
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
        #endregion
    }
}
