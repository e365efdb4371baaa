/*
 * Exposes the member card table as a WCF service, and each method runs one request against two
 * databases. A user-center connection is used only for audit entries and exception records, while
 * a business connection carries the real reads and writes. The generic methods share one shape:
 * start a debug timer, write a text log, open the user-center helper, open a nested business
 * helper, delegate to tVIPMemberCardManager or DbLogic, then close both helpers in finally blocks
 * and stop the timer. Multi-row writes wrap the business work in a transaction, but audit entries
 * travel on the separate user-center connection outside it. The later methods combine card, staff,
 * ticket and payment managers in one business transaction, and Pay and refund change card balances
 * behind a version check on Vn.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tVIPMemberCard
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tVIPMemberCardService : MarshalByRefObject, ItVIPMemberCardService, ItVIPMemberCardServiceAuto
    {
        /// <summary>
        /// Service label written into every text log line and passed to BaseLogManager, so audit
        /// entries from all these methods are grouped under one name.
        /// </summary>
        private string serviceName = "tVIPMemberCard";

        /// <summary>
        /// Connection string for the user-center database, read from BaseSystemInfo when the
        /// instance is constructed. The helpers built in each method open it only for audit and
        /// exception logging. Because the field is readonly and captured at construction, a later
        /// change to BaseSystemInfo reaches only instances created afterwards.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Connection string for the business database that holds cards, tickets, staff and
        /// payments, captured at construction like the user-center one. Every data read and write
        /// in this class goes through a helper opened on it.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Nothing is prepared here. Each public method creates, opens and closes its own pair of
        /// database helpers, so calls share no connection or transaction through the instance.
        /// </summary>
        public tVIPMemberCardService()
        {
        }

        #region 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns every column of the rows whose fieldName matches one of values, ordered by
            // the sort-code field. StartDebug returns a start marker that EndDebug uses at the
            // end. Because an exception leaves the method before EndDebug, only successful calls
            // complete a timing entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values must not be null, because string.Join throws ArgumentNullException on a null
            // array before any database work starts. For fieldName "Code" and values {"1", "2"},
            // the text log reads "Code in (1,2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Pre-built with the entity table name so the variable holds a table of the right name
            // from the start. On success it is replaced by the manager's result; on failure the
            // method throws instead of returning it.
            DataTable dtReturn = new DataTable(tVIPMemberCardEntity.TableName);

            // The user-center helper is created for the configured user-center database type and
            // disposed by the using block. It is opened before the business helper because both
            // the audit entry and any exception record are written through it.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Read calls add their audit entry before querying, so a request is audited
                    // even when the business query later fails. The update methods further down
                    // add it only after the change succeeds.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    // The business helper is nested inside the user-center try block. It is
                    // therefore closed before the user-center helper, and an error from it can
                    // still be logged while the user-center connection is open.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The manager runs the IN query on the business connection, sorting by
                            // the sort-code field. It receives the open helper and the caller's
                            // user info and opens no connection of its own.
                            dtReturn = manager.GetDataTable(fieldName, values, tVIPMemberCardEntity.FieldSortCode);
                            // The name is set on whatever table the manager returned, so every
                            // overload hands back a table named after the entity. A DataTable
                            // needs a non-empty TableName to be serialized.
                            dtReturn.TableName = tVIPMemberCardEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Errors from the business query are recorded in the user-center
                            // database through the still-open helper, then rethrown to the outer
                            // handler.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether the query succeeded or threw. It releases the business
                            // connection before the outer finally closes the user-center one.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This outer handler receives failures from opening the user-center connection
                    // and from writing the audit entry. It also receives business errors rethrown
                    // by the inner handler, and it logs each one before passing it to the caller.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Reached only when no exception escaped, so the timing pair started at the top is
            // closed only for successful calls.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="selectField">返回字段，为空则返回所有</param>
        /// <param name="whereSql">条件参数，为空则不设置条件</param>
        /// <param name="sort">排序参数,为空时返回 FieldSortCode 的升序，否则返回参数</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Null arguments concatenate as empty text, so a call with no filter logs blank
            // condition and sort parts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // Null and empty sort are treated alike and both fall back to the sort-code field. A
            // call with sort "" therefore returns the same order as one with sort null, while any
            // other text is passed unchanged to the manager.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tVIPMemberCardEntity.FieldSortCode;
            }
            DataTable dtReturn = new DataTable(tVIPMemberCardEntity.TableName);

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // selectField and whereSql are forwarded as given, and the manager
                            // decides how to treat null. The sort passed here is never empty
                            // because of the fallback above.
                            dtReturn = manager.GetDataTable(selectField, whereSql, sort);
                            dtReturn.TableName = tVIPMemberCardEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="parameters">键值参数集</param>
        /// <param name="selectField">返回字段，为空则返回所有</param>
        /// <param name="sort">排序参数,为空时返回 FieldSortCode 的升序，否则返回参数</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key-value conditions only for the text
            // log. The list itself goes unchanged to the manager below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            if (string.IsNullOrEmpty(sort))
            {
                // Same fallback as the whereSql overload: a null or empty sort becomes the
                // sort-code field before the query.
                sort = tVIPMemberCardEntity.FieldSortCode;
            }
            DataTable dtReturn = new DataTable(tVIPMemberCardEntity.TableName);

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The manager overload takes selectField first and the parameter list
                            // second, which is the reverse of this method's own parameter order.
                            dtReturn = manager.GetDataTable(selectField, parameters, sort);
                            dtReturn.TableName = tVIPMemberCardEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region 分页取数据
        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序参数</param>
        /// <param name="pageIndex">起始页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回字段，为空则返回所有</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组，必须是所有主键和关联键，主键必须是 tVIPMemberCardEntity.TableName + "." + tVIPMemberCardEntity.FieldId</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows plus the total number of matching rows in recordCount.
            // Paging is handed entirely to DbLogic rather than to the entity manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField
                + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // recordCount is an out parameter, and the compiler requires it to be set on every
            // normal return. Its only assignment is the DbLogic call below, so any early return
            // placed before that call would need its own assignment.
            DataTable dtReturn = new DataTable(tVIPMemberCardEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // DbLogic pages the member card table using FieldId as the key column.
                            // sort, pageIndex, pageSize, the optional field list, the filter and
                            // the group are passed straight through, and DbLogic fills recordCount
                            // as its out result. The rules for page numbering and size belong to
                            // DbLogic.
                            dtReturn = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tVIPMemberCardEntity.TableName, tVIPMemberCardEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Named again after paging, so paged results carry the same table name
                            // as the unpaged overloads.
                            dtReturn.TableName = tVIPMemberCardEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region 使用 Id、Code 或其他字段的查询单体记录
        /// <summary>
        /// 按照主键得到实体对象
        /// </summary>
        /// <param name="id">主键，不允许空字符串和null</param>
        /// <returns>实体对象</returns>
        public tVIPMemberCardEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one card entity by primary key through the manager. entity starts as null and
            // is replaced only inside the business block, so the value returned is whatever the
            // manager gave for that id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            tVIPMemberCardEntity entity = null;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The manager performs the primary-key lookup on the business
                            // connection. If it throws, the exception is rethrown, so the null
                            // default is never returned from that path.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        /// <summary>
        /// 按照编号得到实体对象
        /// </summary>
        /// <param name="code">code,不为空</param>
        /// <returns>实体对象</returns>
        public tVIPMemberCardEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tVIPMemberCardEntity entity = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // Same flow as GetEntity, except the manager matches on the code
                            // column, so the caller passes a card code rather than an id.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按照 code 得到Id
        /// </summary>
        /// <param name="code">Code，不允许空字符串和null</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Starts as an empty string so a value exists before the lookup. On success it holds
            // what GetProperty returns for the code.
            string id = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // A single key-value condition on the code column selects the row, and
                            // the id column is read back. GetProperty yields one string, so when
                            // several rows share a code only one id is returned.
                            id = manager.GetProperty(new KeyValuePair<string, object>(tVIPMemberCardEntity.FieldCode, code), tVIPMemberCardEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return id;
        }
        /// <summary>
        /// 按照 code 得到Name
        /// </summary>
        /// <param name="code">Code,不允许空字符串和null</param>
        /// <returns>name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // Reads the name column for the row whose code matches. The target
                            // column is the only difference from GetIdByCode.
                            name = manager.GetProperty(new KeyValuePair<string, object>(tVIPMemberCardEntity.FieldCode, code), tVIPMemberCardEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return name;
        }
        /// <summary>
        /// 按照 id 得到Name
        /// </summary>
        /// <param name="Id">Id,不允许空字符串和null</param>
        /// <returns>name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string name = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The condition here is on the id column instead of code, and the name
                            // column of that row is read back.
                            name = manager.GetProperty(new KeyValuePair<string, object>(tVIPMemberCardEntity.FieldId, Id), tVIPMemberCardEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return name;
        }
        /// <summary>
        /// 获取一个属性列的值
        /// </summary>
        /// <param name="id">设定条件的 Id</param>
        /// <param name="targetField">需要获取的字段</param>
        /// <returns>属性列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string returnValue = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // General form of the single-column read. The condition is fixed to
                            // the id column, and targetField chooses which column comes back as
                            // text, so GetNameById is this call with the name field as target.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tVIPMemberCardEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 获取一个属性列的值
        /// </summary>
        /// <param name="parameter">设定条件的参数</param>
        /// <param name="targetField">需要获取的字段</param>
        /// <returns>属性列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // parameter.Value must be non-null. ToString is called on it while the log text is
            // built, so a null value throws NullReferenceException before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string returnValue = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The caller's condition is passed through untouched, so any column of
                            // the table can serve as the lookup key, not only id or code.
                            returnValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 获取一个属性列的值
        /// </summary>
        /// <param name="parameters">设定条件的参数</param>
        /// <param name="targetField">需要获取的字段</param>
        /// <returns>属性列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string returnValue = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The whole condition list goes to the manager, which decides how the
                            // conditions combine. This method adds only logging and connection
                            // handling.
                            returnValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 单体记录的增加、修改、删除
        #region 设定一个属性列的值
        /// <summary>
        /// 设定一个属性列的值
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameters">键值参数集，需要属性,值</param>
        /// <returns>更新条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns named in parameters on the row with the given id and returns the
            // count the manager reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")："
                + ConvertUtil.ParametersToString(parameters));

            int returnValue = 0;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // No audit entry is written at this point. For updates, the audit entry is
                    // added only after the change succeeds, so a failed update leaves only the
                    // exception record.
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The change description is built before SetProperty runs, while the
                            // stored row still holds its earlier values. It is then attached to
                            // the audit entry.
                            string log = manager.GetUpdateLog(id, parameters);
                            returnValue = manager.SetProperty(id, parameters);
                            // Written through the user-center connection, so this audit entry is
                            // not tied to the business write.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 设定一个属性列的值
        /// </summary>
        /// <param name="whereParameter">设定条件的参数</param>
        /// <param name="parameters">更新的键值参数集,需要属性,值</param>
        /// <returns>更新条数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（"
                + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The where condition is first resolved to one id. GetProperty returns
                            // a single string, so when several rows match, only that one row is
                            // updated; SetProperty03 is the overload that updates every match.
                            string id = manager.GetProperty(whereParameter, tVIPMemberCardEntity.FieldId);
                            string log = manager.GetUpdateLog(id, parameters);
                            // Once the id is known, the update and its log follow the same path as
                            // SetProperty01.
                            returnValue = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 设定一个属性列的值
        /// </summary>
        /// <param name="whereParameters">设定条件的参数集</param>
        /// <param name="parameters">更新的键值参数集,需要属性,值</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // Every id matching the conditions is collected before any update. The
                            // updates inside the loop therefore cannot change which rows were
                            // selected.
                            string[] ids = manager.GetProperties(whereParameters, tVIPMemberCardEntity.FieldId);
                            // Each id is updated and audited on its own. This overload opens no
                            // transaction, so each row's update stands by itself rather than
                            // committing together with the others.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                // Row counts are summed across ids, so three matching ids updated
                                // once each return 3. When nothing matches, the loop does not run
                                // and 0 is returned.
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 按照指定记录的编号，设置指定字段的数值，该方法使用范围较广
        /// </summary>
        /// <param name="name">键值</param>
        /// <param name="values">键值数组集</param>
        /// <param name="parameter">参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values)
                + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int returnValue = 0;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // From here to the commit, every update runs in one business
                            // transaction, so the rows selected by name and values change together
                            // or not at all.
                            dbHelperBusiness.BeginTransaction();
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // GetProperties returns the ids of rows whose name column equals any
                            // entry in values. The lookup runs on the same connection as the
                            // updates, inside the transaction.
                            string[] ids = manager.GetProperties(name, values, tVIPMemberCardEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Unlike SetProperty05, this overload takes a single key-value
                                // pair, so exactly one column is set on each row.
                                string log = manager.GetUpdateLog(id, parameter);
                                returnValue += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // On any failure, the whole batch is rolled back before the error is
                            // recorded. Audit entries already added for earlier ids stay in the
                            // user-center database, because that connection is outside the
                            // transaction.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 按照指定记录的编号，设置指定字段的数值，该方法使用范围较广
        /// </summary>
        /// <param name="name">键值</param>
        /// <param name="values">键值数组集</param>
        /// <param name="parameters">键值参数集，需要字段,值</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The name check below picks how ids are filled. The comparison lowers
                            // name, so "ID", "Id" and "id" all take the direct path, and a null
                            // name throws NullReferenceException before either branch.
                            string[] ids = null;
                            // 如果是设置 ID，则不需要查询条件了
                            if (name.ToLower() != "id")
                            {
                                // For any column other than id, rows are found by matching name
                                // against values, and their ids are read back.
                                ids = manager.GetProperties(name, values, tVIPMemberCardEntity.FieldId);
                            }
                            else
                            {
                                // values are used as ids directly: each is converted to text, and
                                // null entries stay null. For name "Id" and values {5, 7}, the
                                // loop updates ids "5" and "7" without first checking that such
                                // rows exist.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each update adds its row count to returnValue, and all of them
                            // commit together at the end.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 批量设置存在的数据的字段值，不存在时忽略该条记录
        /// </summary>
        /// <param name="ids">主健集合</param>
        /// <param name="updateField">更新的属性字段</param>
        /// <param name="updateValues">更新的属性值</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列"
                + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // This overload writes a start entry to the audit log before any update, in
                    // addition to one entry per updated id.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. A mismatch throws before the transaction starts, so no row is
                            // written. For ids {"a", "b"} and updateValues {"1"}, the call fails
                            // here.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ExpUpdateException = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ExpUpdateException);
                                throw ExpUpdateException;
                            }
                            dbHelperBusiness.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. With ids
                            // {"a", "b"} and updateValues {"x", "y"}, row a gets x and row b gets
                            // y in updateField.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The change description for each pair is built before that pair's
                                // update, while its row still holds the earlier value.
                                string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // returnValue adds each per-row count the manager reports.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                i++;
                            }
                            // Commits only after every pair has been written, so a failure on any
                            // id rolls back all earlier pairs in this call.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 按照编码集批量设置存在的数据的字段值，不存在时忽略该条记录
        /// </summary>
        /// <param name="codes">编码集合</param>
        /// <param name="updateField">更新的属性字段</param>
        /// <param name="updateValues">更新的属性值</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // Unlike SetBatchProperties, there is no length check. updateValues is
                            // indexed by i, so a shorter updateValues throws
                            // IndexOutOfRangeException inside the transaction and the catch rolls
                            // back the batch. Values beyond codes.Length are never read.
                            dbHelperBusiness.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The manager receives the code condition and the single column to
                                // set, so no id lookup happens first and no change description is
                                // built.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(tVIPMemberCardEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit entry records the code, the column and the new value
                                // as plain text rather than a manager-built change description.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion 设定一个属性列的值

        #region 获取集合属性值
        /// <summary>
        /// 获取多个属性列的值
        /// </summary>
        /// <param name="fieldName">主键</param>
        /// <param name="values">主键值</param>
        /// <param name="targetField">返回列，空则返回ID</param>
        /// <returns>ID数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // values must be non-null here as well, because it is joined into the log message
            // before the query runs.
            string mess = " User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField;
            LogUtil.WriteLog(mess);

            string[] returnValues;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // Returns the targetField values of rows whose fieldName column is in
                            // values. SetProperty04, SetProperty05 and BatchSetDeleteByCodes use
                            // the same manager call with the id column as target.
                            returnValues = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValues;
        }
        /// <summary>
        /// 获取多个属性列的值
        /// </summary>
        /// <param name="whereParameters">条件键值参数集</param>
        /// <param name="targetField">返回列，空则返回ID</param>
        /// <returns>ID数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] returnValues;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // Condition-list form of the same lookup. SetProperty03 uses this
                            // manager call with the id column as target.
                            returnValues = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValues;
        }
        #endregion

        #region 增加单条记录
        /// <summary>
        /// 增加单条记录
        /// </summary>
        /// <param name="entity">需要增加的实体</param>
        /// <returns>增加记录时自动生成的主键</returns>
        public string Add(BaseUserInfo userInfo, tVIPMemberCardEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            string returnValue = string.Empty;
            // statusCode starts empty so it has a value on every path. statusMessage is assigned
            // only on success, and failure paths leave the method by throwing.
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The manager inserts the entity and returns the generated key as
                            // text, which becomes the method's result.
                            returnValue = manager.AddEntity(entity);
                            // The status enum is turned into its name, and the manager looks up
                            // the matching message for the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert so it can include the
                            // new key. It goes through the user-center connection, and no business
                            // transaction is open here.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 修改单条记录
        /// <summary>
        /// 修改单条记录
        /// </summary>
        /// <param name="entity">需要修改的实体</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tVIPMemberCardEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int returnValue = 0;
            statusCode = string.Empty;
            // Holds the change description so it can be attached to the audit entry after the
            // update.
            string updateLog = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // Built from the entity before UpdateEntity writes it, while the
                            // stored row still holds its earlier values.
                            updateLog = manager.GetUpdateLog(entity);
                            returnValue = manager.UpdateEntity(entity);
                            // The status is set only after UpdateEntity returns, so an update that
                            // throws never reports OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 按照主键删除一条记录
        /// <summary>
        /// 按照主键删除一条记录
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Deletion requests are audited before the change, unlike updates. An
                    // attempted deletion is therefore logged even when the business call fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The manager's SetDeleted receives the id with false as its second
                            // argument. The count it returns is passed back as the number of
                            // affected rows.
                            returnValue = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 按照条件删除记录
        /// </summary>
        /// <param name="parameter">设定条件的参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value must be non-null, because ToString is called on it for both the text
            // log and the audit entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The single condition is wrapped in a one-element array to reach the
                            // manager's array overload.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 按照条件删除记录
        /// </summary>
        /// <param name="parameters">设定条件的参数参数集，如果为空则清空表</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The audit entry is written before the deletion with the rendered condition
                    // list, so the request is recorded even if the manager call throws.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // Passed to the manager with false as the second argument, like the id
                            // overload. The manager decides what an empty list does.
                            returnValue = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 按照编码删除记录
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // The code becomes a one-pair condition array, the same shape
                            // SetDeleted(parameter) builds, with the column fixed to the code
                            // field.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tVIPMemberCardEntity.FieldCode, code) });
                            // Audited after the manager call, so only completed deletions by code
                            // produce an entry here.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion 单体记录的增加、修改、删除

        #region 批量记录的增加、修改、删除
        #region 批量增加记录
        /// <summary>
        /// 批量增加数据项，启动事务，如果失败则回滚
        /// </summary>
        /// <param name="entities">实体数组</param>
        /// <returns>返回最后插入的自动生成的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tVIPMemberCardEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // One transaction covers the whole array: either every entity is
                            // inserted or, on any failure, none are.
                            dbHelperBusiness.BeginTransaction();
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            foreach (tVIPMemberCardEntity entity in entities)
                            {
                                // returnValue is overwritten on each pass, so after the loop it
                                // holds only the key of the last inserted entity. An empty array
                                // returns an empty string while still reporting OKAdd.
                                returnValue = manager.AddEntity(entity);
                                // Audit entries go out through the user-center connection during
                                // the loop, so they remain even if the business inserts are later
                                // rolled back.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set before the commit. If CommitTransaction throws,
                            // the method leaves by exception and the caller never receives these
                            // values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert made so far in this call before the error is
                            // logged and rethrown.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 批量修改
        /// <summary>
        /// 批量修改数据项，启动事务，如果失败则回滚
        /// </summary>
        /// <param name="entities">实体数组</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tVIPMemberCardEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // All entity updates share one transaction and are committed together
                            // after the loop.
                            dbHelperBusiness.BeginTransaction();
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            foreach (tVIPMemberCardEntity entity in entities)
                            {
                                // Each entity's change description is built before its own update,
                                // so it reflects the stored row as it was before this call changed
                                // it.
                                string updateLog = manager.GetUpdateLog(entity);
                                // returnValue sums the counts of every update, so two entities
                                // that each update one row return 2.
                                returnValue += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 按照主键数组批量删除记录
        /// <summary>
        ///按照主键数组批量删除记录
        /// </summary>
        /// <param name="ids">主键数组</param>
        /// <returns>改变行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The ids are joined into the audit text before the deletion starts, so an
                    // empty array still produces an audit entry that lists no ids.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            dbHelperBusiness.BeginTransaction();
                            // All ids go to the manager in one call inside a transaction, so a
                            // failure leaves none of them changed.
                            returnValue = manager.SetDeleted(ids, false);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);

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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        ///按照编码批量删除记录
        /// </summary>
        /// <param name="codes">编码</param>
        /// <returns>改变行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int returnValue = 0;
            string[] ids = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tVIPMemberCardManager manager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            // Codes are turned into ids before the transaction begins. Codes with
                            // no matching row contribute no id, so fewer ids than codes may reach
                            // SetDeleted.
                            ids = manager.GetProperties(tVIPMemberCardEntity.FieldCode, codes, tVIPMemberCardEntity.FieldId);
                            dbHelperBusiness.BeginTransaction();
                            returnValue = manager.SetDeleted(ids, false);
                            dbHelperBusiness.CommitTransaction();
                            // Audited after the commit using the resolved ids, so the entry lists
                            // ids rather than the codes the caller supplied.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion 批量记录的增加、修改、删除


        #region 指定更新方法
        #region Update
        public string Update(BaseUserInfo UserInfo, tVIPMemberCardEntity tVIPMemberCardEntity, List<tCardResCountEntity> tCardResCountEntityLst, List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst, cardEntity cardEntity, out string statusCode, out string statusMessage)
        {
            // Saves a card together with its resource counts, its card-people links and,
            // optionally, a card record, all in one business transaction. returnValue is never
            // changed, so the method always returns an empty string, and success shows only
            // through statusCode.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            // The user-center connection is opened here, but this method writes no audit entry and
            // no exception record there, unlike the generic methods above.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // Everything from the card update to the optional card record runs in
                            // this one transaction, so a failure in any manager rolls back all
                            // earlier changes.
                            dbHelperBusiness.BeginTransaction();
                            //修改vip卡
                            tVIPMemberCardManager tVIPMemberCardManager = new tVIPMemberCardManager(dbHelperBusiness, UserInfo);
                            tVIPMemberCardManager.Update(tVIPMemberCardEntity);
                            //修改剩余数量
                            tCardResCountManager tCardResCountManager = new tCardResCountManager(dbHelperBusiness, UserInfo);
                            // Both lists are read through Count, so neither may be null; an empty
                            // list simply skips its updates.
                            for (int i = 0; i < tCardResCountEntityLst.Count; i++) tCardResCountManager.Update(tCardResCountEntityLst[i]);
                            //修改人员
                            tCardNoAndPeopleManager tCardNoAndPeopleManager = new tCardNoAndPeopleManager(dbHelperBusiness, UserInfo);
                            for (int i = 0; i < tCardNoAndPeopleEntityEntityLst.Count; i++) tCardNoAndPeopleManager.Update(tCardNoAndPeopleEntityEntityLst[i]);
                            // The card record is optional: a null cardEntity skips cardManager
                            // while the other updates still commit.
                            if (cardEntity != null)
                            {
                                cardManager cardManager = new cardManager(dbHelperBusiness, UserInfo);
                                cardManager.Update(cardEntity);
                            }
                            dbHelperBusiness.CommitTransaction();
                            // statusCode is set after the commit, so it becomes OKUpdate only when
                            // the commit returned normally.
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            // InTransaction is checked first, so a rollback is attempted only
                            // while a transaction is still open.
                            if (dbHelperBusiness.InTransaction) dbHelperBusiness.RollbackTransaction();
                            throw ex;

                        }
                        finally
                        {
                            // The finally block checks InTransaction again. If the helper still
                            // reports an open transaction here, it is rolled back and
                            // statusMessage gets the retry text before the connection closes.
                            if (dbHelperBusiness.InTransaction)
                            {
                                dbHelperBusiness.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            dbHelperBusiness.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            return returnValue;

        }
        #endregion
        #region 删除
        public string DeleteVipMember(BaseUserInfo UserInfo, string Cardno, string IDNumber, out string statusCode, out string statusMessage)
        {
            // Removes a card from one person in three steps: it deletes their card-person link,
            // marks their staff row deleted and flags the card row, all in one transaction.
            // returnValue is never changed, so an empty string is returned.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The three statements below share this transaction and commit
                            // together. A null Cardno or IDNumber is bound as an empty string, so
                            // the parameters never carry null and such a call matches only rows
                            // whose key is empty.
                            dbHelperBusiness.BeginTransaction();
                            //删除人员表里的关系
                            dbHelperBusiness.ExecuteNonQuery("delete from t_CardNoAndPeople where cardno=" + dbHelperBusiness.GetParameter("cardno") + " and IDNumber=" + dbHelperBusiness.GetParameter("IDNumber"),
                                new IDbDataParameter[] { dbHelperBusiness.MakeParameter("cardno", Cardno ?? string.Empty), dbHelperBusiness.MakeParameter("IDNumber", IDNumber ?? string.Empty) });
                            // The staff row is not removed but gets DeletionStateCode 1. The match
                            // is on IDNumber alone, so every staff row with that number is marked.
                            dbHelperBusiness.ExecuteNonQuery("update BaseStaffNew   set  DeletionStateCode=1  where  IDNumber=" + dbHelperBusiness.GetParameter("IDNumber"),
                                new IDbDataParameter[] { dbHelperBusiness.MakeParameter("IDNumber", IDNumber ?? string.Empty) });
                            // The card row is kept, and its uploaded column is set to 2, matched
                            // on cardno alone. GetParameter supplies the placeholder syntax for
                            // the business database, and MakeParameter binds the value.
                            dbHelperBusiness.ExecuteNonQuery("update tVIPMemberCard   set  uploaded=2  where  cardno=" + dbHelperBusiness.GetParameter("cardno"),
                                new IDbDataParameter[] { dbHelperBusiness.MakeParameter("cardno", Cardno ?? string.Empty) });
                            dbHelperBusiness.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (dbHelperBusiness.InTransaction) dbHelperBusiness.RollbackTransaction();
                            throw ex;

                        }
                        finally
                        {
                            if (dbHelperBusiness.InTransaction)
                            {
                                dbHelperBusiness.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            dbHelperBusiness.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            return returnValue;

        }
        #endregion
        #region  更新可用卡
        public string Update(BaseUserInfo UserInfo, tCardNoAndPeopleEntity tCardNoAndPeopleEntity, BaseStaffNewEntity BaseStaffNewEntity, out string statusCode, out string statusMessage)
        {
            // Adds an optional card-people link and then adds or updates the staff record, in one
            // transaction. returnValue stays empty, so the outcome is reported through statusCode.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            // A null link entity skips the insert, leaving only the staff change.
                            if (tCardNoAndPeopleEntity != null)
                            {
                                tCardNoAndPeopleManager tCardNoAndPeopleManager = new tCardNoAndPeopleManager(dbHelperBusiness, UserInfo);
                                tCardNoAndPeopleManager.Add(tCardNoAndPeopleEntity);
                            }
                            // BaseStaffNewEntity must be non-null, because its Id is read below.
                            BaseStaffNewManager BaseStaffNewManager = new BaseStaffNewManager(dbHelperBusiness, UserInfo);
                            // Any of three tests selects an insert: an Id of 0, a null Id, or an
                            // Id whose text is empty. Any other Id updates the existing staff row,
                            // so Id 0 adds the entity and Id 15 updates it.
                            if (BaseStaffNewEntity.Id == 0 || BaseStaffNewEntity.Id == null || string.IsNullOrEmpty(BaseStaffNewEntity.Id.ToString()))
                                BaseStaffNewManager.Add(BaseStaffNewEntity);
                            else BaseStaffNewManager.Update(BaseStaffNewEntity);
                            dbHelperBusiness.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();

                        }
                        catch (Exception ex)
                        {
                            if (dbHelperBusiness.InTransaction) dbHelperBusiness.RollbackTransaction();
                            throw ex;

                        }
                        finally
                        {
                            if (dbHelperBusiness.InTransaction)
                            {
                                dbHelperBusiness.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            dbHelperBusiness.Close();
                        }
                    }

                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            return returnValue;

        }
        #endregion
        #region 消费
        //根据消费卡更新卡余额和添加消费记录
        public string Pay(BaseUserInfo UserInfo, tPayInfoEntity pay, decimal paymoney, string cardid, out string statusCode, out string statusMessage)
        {
            // Charges paymoney to a stored-value card, drawing on the paid balance first and the
            // gift balance for the rest. It then writes a ticket record to two tables, marks the
            // payment as paid and, for cards with a member id, queues a push record. The result is
            // the ticket entity's Id text after its first insert, or an empty string when no pass
            // commits.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        // The business helper is opened once before the loop, and the finally
                        // block inside each pass closes it.
                        dbHelperBusiness.Open(BusinessDbConnection);
                        // The loop allows up to five passes. A pass whose update changes exactly
                        // one card row commits and breaks; a pass whose version-checked update
                        // matches no row rolls back and goes on.
                        for (var i = 0; i < 5; i++)
                        {
                            try
                            {
                                // The card and its kind are read through DBServiceHelper service
                                // calls that use their own connections, so these reads are not
                                // inside the transaction begun below. The Vn check in the update
                                // is what guards against the card changing between this read and
                                // the write.
                                var VipCard = DBServiceHelper.tVIPMemberCardService.GetEntity(UserInfo, cardid);
                                // The card's Kind_no is converted to text and looked up as a
                                // ticket kind. Its Id is later stored on the ticket record.
                                var cardKind = DBServiceHelper.ticketkindService.GetEntity(UserInfo, VipCard.Kind_no.ToString());
                                // The transaction starts only after both reads. It covers the
                                // balance update, both ticket inserts, the payment update and the
                                // push record.
                                dbHelperBusiness.BeginTransaction();
                                var tPayInfoManager = new tPayInfoManager(dbHelperBusiness, UserInfo);
                                //修改卡余额的同时并更新了卡余额的版本号
                                string sql = "";
                                // afterpaymoney and aftergivemoney are the card's paid and gift
                                // balances after this charge. They are computed from the values
                                // read above and stored on the ticket record.
                                decimal aftergivemoney = 0;
                                decimal afterpaymoney = 0;
                                //支付金额小于或者等于付款金额
                                if (VipCard.Paymoney >= paymoney)
                                {
                                    // When the paid balance covers the charge, only that balance
                                    // is reduced. With Paymoney 100, Givemoney 30 and a charge of
                                    // 50, afterpaymoney is 50 and aftergivemoney stays 30.
                                    afterpaymoney = (decimal)(VipCard.Paymoney - paymoney);
                                    aftergivemoney = (decimal)VipCard.Givemoney;
                                    // The update bumps Vn and lowers paymoney and balancemoney by
                                    // the charge. It applies only if Vn still equals the value
                                    // read and balancemoney is at least the charge, so a
                                    // concurrent change or a short balance makes it affect no row.
                                    sql = "update tVIPMemberCard set Vn=Vn+1, paymoney=paymoney-" + paymoney + ",balancemoney=balancemoney-" + paymoney + " where id =" + VipCard.Id + " and vn=" + VipCard.Vn + " and balancemoney>=" + paymoney;

                                }
                                else//支付金额大于付款金额
                                {
                                    // When the charge exceeds the paid balance, the paid balance
                                    // goes to zero and the gift balance covers the rest. With
                                    // Paymoney 100, Givemoney 30 and a charge of 120,
                                    // afterpaymoney is 0 and aftergivemoney is 30 - 20 = 10.
                                    afterpaymoney = 0;
                                    aftergivemoney = (decimal)VipCard.Givemoney - (paymoney - (decimal)VipCard.Paymoney);
                                    // For that example the statement subtracts 100 from paymoney,
                                    // 120 from balancemoney and 20 from givemoney. It keeps the
                                    // same Vn and balancemoney guards as the other branch; the
                                    // guard tests balancemoney, not givemoney by itself.
                                    sql = "update tVIPMemberCard set Vn=Vn+1, paymoney=paymoney-" + VipCard.Paymoney + ",balancemoney=balancemoney-" + paymoney + ",givemoney=givemoney-" + (paymoney - VipCard.Paymoney) + " where id =" + VipCard.Id + " and vn=" + VipCard.Vn + " and balancemoney>=" + paymoney;
                                }
                                // ExecuteNonQuery returns the affected row count. Because the
                                // where clause names one id, 1 means the charge applied and 0
                                // means the Vn or balance guard rejected it.
                                var restClub = dbHelperBusiness.ExecuteNonQuery(sql);
                                if (restClub == 1)
                                {
                                    // The ticket record describes the charge with rectype 3, this
                                    // payment's code and the card number. Those are the three
                                    // values refund uses to find the paid ticket later.
                                    var Rec_moneyEntity = new ticketmoneyListEntity();
                                    Rec_moneyEntity.Code = pay.Code;
                                    Rec_moneyEntity.Orderno = VipCard.Orderno;
                                    Rec_moneyEntity.Cardno = VipCard.Cardno;
                                    Rec_moneyEntity.Logiccardno = VipCard.Cardno;
                                    Rec_moneyEntity.Passdt = System.DateTime.Now;
                                    Rec_moneyEntity.CheckIP = "";
                                    Rec_moneyEntity.Ecuno = 220;
                                    Rec_moneyEntity.PosItem = 0;
                                    Rec_moneyEntity.TerminalSerialno = 0;
                                    Rec_moneyEntity.TerminalNum = pay.Terminal;
                                    Rec_moneyEntity.Rectype = 3;
                                    Rec_moneyEntity.CardSerialno = 1;
                                    Rec_moneyEntity.Kind_no = cardKind.Id;
                                    Rec_moneyEntity.PosItemType = 1;
                                    // BeforeMoney is the balance read before the update, not
                                    // re-read after it, so the ticket reflects the snapshot that
                                    // the Vn check confirmed.
                                    Rec_moneyEntity.BeforeMoney = VipCard.Balancemoney;
                                    Rec_moneyEntity.Rec_money = (-1) * paymoney;
                                    // LastMoney is BeforeMoney plus the negative Rec_money: a
                                    // balance of 130 charged 120 gives 10.
                                    Rec_moneyEntity.LastMoney = Rec_moneyEntity.BeforeMoney + Rec_moneyEntity.Rec_money;
                                    Rec_moneyEntity.People_id = VipCard.Id;
                                    Rec_moneyEntity.IsWrite = 0;
                                    Rec_moneyEntity.DeletionStateCode = 0;
                                    Rec_moneyEntity.Posttimes = 0;
                                    Rec_moneyEntity.Enabled = 1;
                                    Rec_moneyEntity.CreateBy = UserInfo.RealName;
                                    Rec_moneyEntity.CreateOn = System.DateTime.Now;
                                    Rec_moneyEntity.CreateUserId = UserInfo.Id;
                                    Rec_moneyEntity.OperateOrder = 1;
                                    Rec_moneyEntity.Willmoney = (-1) * ConvertUtil.ToDecimal(paymoney);
                                    Rec_moneyEntity.Rebate = 1;
                                    Rec_moneyEntity.Status = 0;
                                    Rec_moneyEntity.BackMoney = 0;
                                    Rec_moneyEntity.BackTimes = 0;
                                    Rec_moneyEntity.UpLoaded = 0;
                                    Rec_moneyEntity.ISend = 0;
                                    Rec_moneyEntity.InOut = -1;
                                    Rec_moneyEntity.Idnolist = VipCard.Idno;
                                    Rec_moneyEntity.PayType = 0;
                                    Rec_moneyEntity.Idnamelist = VipCard.Idname;
                                    Rec_moneyEntity.MerchantInfoID = pay.MerchantInfoID;
                                    Rec_moneyEntity.Description = pay.Description;
                                    // The ticket splits the charge the same way the SQL did, with
                                    // both parts negative. With Paymoney 100 and a charge of 120,
                                    // Paymoney is -100 and Givemoney is -20; with a charge of 50,
                                    // Paymoney is -50 and Givemoney is 0.
                                    Rec_moneyEntity.Paymoney = VipCard.Paymoney >= paymoney ? -paymoney : -VipCard.Paymoney;
                                    Rec_moneyEntity.Givemoney = VipCard.Paymoney >= paymoney ? 0 : -(paymoney - VipCard.Paymoney);
                                    Rec_moneyEntity.RefundGivemoney = 0;
                                    Rec_moneyEntity.RefundPaymoney = 0;
                                    Rec_moneyEntity.Allowtimes = 0;
                                    // AllGivemoney and AllPaymoney are copied from the card as
                                    // read. refund later subtracts this ticket's RefundGivemoney
                                    // and LastGiveMoney from AllGivemoney to find how much gift
                                    // money it may return.
                                    Rec_moneyEntity.AllGivemoney = VipCard.AllGivemoney;
                                    Rec_moneyEntity.AllPaymoney = VipCard.AllPaymoney;
                                    Rec_moneyEntity.LastGiveMoney = aftergivemoney;
                                    Rec_moneyEntity.LastPayMoney = afterpaymoney;
                                    var ticketmoneyListManager = new ticketmoneyListManager(dbHelperBusiness, UserInfo);
                                    // The first Add writes to the manager's default table. Its
                                    // return value is kept as after, which becomes the payment's
                                    // Transaction_id and the push record's Pid.
                                    var after = ticketmoneyListManager.Add(Rec_moneyEntity);
                                    // returnValue takes the ticket entity's Id as it stands after
                                    // this first insert, before the entity is written a second
                                    // time.
                                    returnValue = Rec_moneyEntity.Id.ToString();
                                    // Switching CurrentTableName makes the second Add write the
                                    // same entity to the current-ticket table. Any later call on
                                    // this manager would also target that table.
                                    ticketmoneyListManager.CurrentTableName = ticketmoneyListCurEntity.TableName;
                                    ticketmoneyListManager.Add(Rec_moneyEntity);//小票在历史表和当前表同时添加
                                    // The payment record is given status 3, the card id in OpenId
                                    // and the ticket key in Transaction_id. It is saved in the
                                    // same transaction as the balance change.
                                    pay.PayStatus = 3;
                                    pay.PayStatusDesc = "消费卡支付成功";
                                    pay.PayDate = DateTime.Now;
                                    pay.OpenId = cardid;
                                    pay.Transaction_id = after;
                                    pay.Backmoney = 0;
                                    tPayInfoManager.Update(pay);//更新支付信息

                                    // A push record is queued only for cards with a non-empty
                                    // Menberid; other cards complete the payment without one.
                                    if (!string.IsNullOrEmpty(VipCard.Menberid))
                                    {
                                        tcinfopushEntity tcinfopushEntity = new tcinfopushEntity();
                                        tcinfopushEntity.State = 0;
                                        tcinfopushEntity.Tid = StringUtil.GetNewObjId();
                                        tcinfopushEntity.Jingquid = UserInfo.jingquCode;
                                        tcinfopushEntity.Ttype = "svupdateoff";
                                        tcinfopushEntity.Pid = after;
                                        tcinfopushEntity.Pdate = DateTime.Now;
                                        tcinfopushEntity.Vn = 0;
                                        tcinfopushEntity.Enabled = 0;
                                        tcinfopushEntity.DeletionStateCode = 0;
                                        SVCardInfoOffRep tempcardinfor = new SVCardInfoOffRep();
                                        tempcardinfor.head = new Header();
                                        tempcardinfor.head.partnerid = UserInfo.jingquCode;
                                        tempcardinfor.head.TargetName = "svupdateoff";
                                        tempcardinfor.head.noncestr = DSCommon.GenerateOutTradeNo();
                                        // The request header is signed with an MD5 of the partner
                                        // id, the nonce and the user's key joined by "#". The
                                        // nonce comes fresh from GenerateOutTradeNo, so each
                                        // queued request carries its own signature.
                                        tempcardinfor.head.sign = DSCommon.MD5(tempcardinfor.head.partnerid + "#" + tempcardinfor.head.noncestr + "#" + UserInfo.jingquKey);
                                        tempcardinfor.cardno = new List<string>();
                                        tempcardinfor.cardno.Add(VipCard.Cardno);
                                        // The signed request naming this card number is stored as
                                        // JSON in Reqdata. It is inserted through the same
                                        // business transaction, so it commits or rolls back with
                                        // the charge.
                                        tcinfopushEntity.Reqdata = StringUtil.JsonSerialize(tempcardinfor);
                                        tcinfopushManager thistcinfopushManager = new tcinfopushManager(dbHelperBusiness, UserInfo);
                                        thistcinfopushManager.Add(tcinfopushEntity);
                                    }


                                    // The commit comes last, after every insert and update of the
                                    // pass, and statusCode becomes OKUpdate only once it has
                                    // returned.
                                    dbHelperBusiness.CommitTransaction();
                                    statusCode = StatusCode.OKUpdate.ToString();
                                    break;

                                }
                                else
                                {
                                    // A rejected update ends the pass with a rollback and the
                                    // balance failure message, and statusCode stays empty. If
                                    // every pass ends this way, an empty string is returned.
                                    dbHelperBusiness.RollbackTransaction();
                                    statusMessage = "更新卡余额失败";
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any error rolls back an open transaction and is rethrown, which
                                // ends the loop. Nothing is recorded in the user-center database
                                // on this path.
                                if (dbHelperBusiness.InTransaction) dbHelperBusiness.RollbackTransaction();
                                throw ex;

                            }
                            finally
                            {
                                // After a commit or an explicit rollback no transaction should
                                // remain open. This branch acts only if one is still reported
                                // open, and it overwrites statusMessage with the retry text.
                                if (dbHelperBusiness.InTransaction)
                                {
                                    dbHelperBusiness.RollbackTransaction();
                                    statusMessage = "事务执行失败,请重新操作";
                                }
                                // The business helper is closed at the end of every pass,
                                // including the pass that breaks after a commit.
                                dbHelperBusiness.Close();
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            return returnValue;
        }


        /// <summary>
        /// 按原交易退款到卡余额
        /// </summary>
        /// <param name="UserInfo"></param>
        /// <param name="refundpay"></param>
        /// <param name="refundmoney"></param>
        /// <param name="oldpayid"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public string refund(BaseUserInfo UserInfo, tPayInfoEntity refundpay, decimal refundmoney, string oldpayid, out string statusCode, out string statusMessage)
        {
            // Refunds refundmoney from an earlier card payment back onto the same card, returning
            // gift money first and paid money for the rest. It then records a refund ticket,
            // raises the refunded totals on the paid ticket and marks the refund payment done. It
            // returns "ERROR" when the paid ticket cannot be found, and otherwise an empty string,
            // since returnValue is never set on success.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        dbHelperBusiness.Open(BusinessDbConnection);
                        // Up to five passes. Each pass re-reads the payment, card and ticket
                        // before trying the version-checked update.
                        for (var i = 0; i < 5; i++)
                        {
                            try
                            {
                                // The payment with id oldpayid supplies both the card id, which
                                // Pay stored in OpenId, and the code used to find its ticket. The
                                // card and kind are then read through DBServiceHelper, outside the
                                // transaction.
                                var tPayInfoManager = new tPayInfoManager(dbHelperBusiness, UserInfo);
                                //根据原交易ID获取交易信息
                                var payentity = tPayInfoManager.GetEntity(oldpayid);
                                //获取VIP卡信息
                                var VipCard = DBServiceHelper.tVIPMemberCardService.GetEntity(UserInfo, payentity.OpenId);
                                //获取卡的种类
                                var cardKind = DBServiceHelper.ticketkindService.GetEntity(UserInfo, VipCard.Kind_no.ToString());
                                //根据原交易code获取交易明细
                                System.Data.DataTable ticketmoneyListdt = dbHelperBusiness.Fill("select * from ticketmoneyList where  code=" + dbHelperBusiness.GetParameter("code") + " and rectype=3 and cardno = " + dbHelperBusiness.GetParameter("cardno"),
                                    new IDbDataParameter[] { dbHelperBusiness.MakeParameter("code", payentity.Code ?? string.Empty), dbHelperBusiness.MakeParameter("cardno", VipCard.Cardno ?? string.Empty) });
                                // The paid ticket is looked up by the payment's code, rectype 3
                                // and the card number. A null or empty result means no matching
                                // charge ticket exists.
                                if (ticketmoneyListdt == null || ticketmoneyListdt.Rows.Count == 0)
                                {
                                    statusCode = StatusCode.Error.ToString();
                                    statusMessage = "原交易不存在";
                                    // This return happens before any transaction begins, so the
                                    // finally block only closes the business helper. The caller
                                    // gets "ERROR" with statusCode Error.
                                    return "ERROR";
                                }
                                // Only the first matching row is used, even if several share the
                                // code and card number.
                                ticketmoneyListEntity oldTicketmoneyEntity = new ticketmoneyListEntity(ticketmoneyListdt.Rows[0]);
                                // The gift money still refundable is AllGivemoney minus gift
                                // already refunded minus the gift balance left after the charge.
                                // .Value throws InvalidOperationException if any of these fields
                                // is null. With AllGivemoney 30, RefundGivemoney 5 and
                                // LastGiveMoney 10, Canallgive is 15.
                                decimal Canallgive = oldTicketmoneyEntity.AllGivemoney.Value - oldTicketmoneyEntity.RefundGivemoney.Value - oldTicketmoneyEntity.LastGiveMoney.Value;
                                decimal canrefundgive = 0;
                                decimal canrefundpay = 0;
                                // Gift money is returned first. If Canallgive covers refundmoney,
                                // all of it goes back as gift and none as paid money, so
                                // Canallgive 15 with a refund of 10 gives 10 gift and 0 paid.
                                if (Canallgive >= refundmoney)
                                {
                                    canrefundgive = refundmoney;
                                    canrefundpay = 0;
                                }
                                else
                                {
                                    // Otherwise the remainder comes back as paid money: Canallgive
                                    // 15 with a refund of 50 gives 15 gift and 35 paid.
                                    canrefundpay = refundmoney - Canallgive;
                                    canrefundgive = Canallgive;
                                }
                                // canrefundsum always equals refundmoney, because it puts the two
                                // parts back together: 15 + 35 = 50.
                                decimal canrefundsum = canrefundgive + canrefundpay;
                                // The transaction starts only after all reads and the split are
                                // done. It covers the card update, the payment updates, both
                                // ticket inserts, the paid-ticket update and the push record.
                                dbHelperBusiness.BeginTransaction();
                                //修改卡余额的同时并更新了卡余额的版本号(加)
                                string sql = "";
                                // The card gains canrefundpay in paymoney, canrefundgive in
                                // givemoney and their sum in balancemoney, and Vn is bumped. The
                                // only guard is that Vn still matches the value read, so a
                                // concurrent change makes the statement affect no row.
                                sql = "update tVIPMemberCard set Vn=Vn+1, paymoney=paymoney+" + canrefundpay + ",balancemoney=balancemoney+" + canrefundsum + ",givemoney=givemoney+" + canrefundgive + " where id =" + VipCard.Id + " and vn=" + VipCard.Vn;

                                var restClub = dbHelperBusiness.ExecuteNonQuery(sql);
                                // One affected row means the card was credited. The next statement
                                // adds the negation of refundpay.PayMoney to backmoney on the
                                // payment row whose id is refundpay.TbackticketMainID, with isnull
                                // treating a missing backmoney as 0; a PayMoney of -50 adds 50.
                                if (restClub == 1)
                                {
                                    //修改原退款信息
                                    dbHelperBusiness.ExecuteNonQuery("update t_PayInfo set backmoney=isnull(backmoney,0)+" + (-refundpay.PayMoney).ToString() + " where id =" + refundpay.TbackticketMainID);//退款金额

                                    //原小票叠加退款记录
                                    ticketmoneyListEntity Rec_moneyEntity_Old = new ticketmoneyListEntity(ticketmoneyListdt.Rows[0]);
                                    // The refund totals on the paid ticket grow by the parts
                                    // returned now, which lowers the next refund's Canallgive.
                                    // After 15 in gift is returned, RefundGivemoney rises by 15.
                                    Rec_moneyEntity_Old.RefundGivemoney = Rec_moneyEntity_Old.RefundGivemoney + canrefundgive;
                                    Rec_moneyEntity_Old.RefundPaymoney = Rec_moneyEntity_Old.RefundPaymoney + canrefundpay;
                                    //新退款小票
                                    ticketmoneyListEntity Rec_moneyEntity = new ticketmoneyListEntity();
                                    // The new refund ticket takes the refund payment's
                                    // Out_trade_no as its code. ParentId below links it to the
                                    // paid ticket's Id.
                                    Rec_moneyEntity.Code = refundpay.Out_trade_no;
                                    Rec_moneyEntity.Orderno = VipCard.Orderno;
                                    Rec_moneyEntity.Cardno = VipCard.Cardno;
                                    Rec_moneyEntity.ParentId = Rec_moneyEntity_Old.Id;
                                    Rec_moneyEntity.Logiccardno = VipCard.Cardno;
                                    Rec_moneyEntity.Passdt = System.DateTime.Now;
                                    Rec_moneyEntity.CheckIP = "";
                                    Rec_moneyEntity.Ecuno = 220;
                                    Rec_moneyEntity.PosItem = 0;
                                    Rec_moneyEntity.TerminalSerialno = 0;
                                    Rec_moneyEntity.TerminalNum = refundpay.Terminal;
                                    // rectype 4 sets this ticket apart from charge tickets, so the
                                    // rectype 3 lookup above never picks a refund ticket as the
                                    // paid ticket.
                                    Rec_moneyEntity.Rectype = 4;
                                    Rec_moneyEntity.CardSerialno = 1;
                                    Rec_moneyEntity.Kind_no = cardKind.Id;
                                    Rec_moneyEntity.PosItemType = 1;
                                    // BeforeMoney is the card balance as read at the start of the
                                    // pass, and LastMoney adds canrefundsum to it: a balance of 10
                                    // plus a refund of 50 gives 60.
                                    Rec_moneyEntity.BeforeMoney = VipCard.Balancemoney;
                                    Rec_moneyEntity.Rec_money = canrefundsum;
                                    Rec_moneyEntity.LastMoney = Rec_moneyEntity.BeforeMoney + Rec_moneyEntity.Rec_money;
                                    Rec_moneyEntity.People_id = VipCard.Id;
                                    Rec_moneyEntity.IsWrite = 0;
                                    Rec_moneyEntity.DeletionStateCode = 0;
                                    Rec_moneyEntity.Posttimes = 0;
                                    Rec_moneyEntity.Enabled = 1;
                                    Rec_moneyEntity.CreateBy = UserInfo.RealName;
                                    Rec_moneyEntity.CreateOn = System.DateTime.Now;
                                    Rec_moneyEntity.CreateUserId = UserInfo.Id;
                                    Rec_moneyEntity.OperateOrder = 1;
                                    Rec_moneyEntity.OperateID = refundpay.Orderno;
                                    Rec_moneyEntity.Willmoney = canrefundsum;
                                    Rec_moneyEntity.Rebate = 0;
                                    Rec_moneyEntity.Status = 0;
                                    Rec_moneyEntity.BackMoney = 0;
                                    Rec_moneyEntity.BackTimes = 0;
                                    Rec_moneyEntity.UpLoaded = 0;
                                    Rec_moneyEntity.ISend = 0;
                                    Rec_moneyEntity.InOut = -1;
                                    Rec_moneyEntity.Idnolist = VipCard.Idno;
                                    Rec_moneyEntity.Idnamelist = VipCard.Idname;
                                    Rec_moneyEntity.MerchantInfoID = refundpay.MerchantInfoID;
                                    Rec_moneyEntity.Description = "消费回退到卡余额:" + canrefundsum;
                                    Rec_moneyEntity.Paymoney = canrefundpay;
                                    Rec_moneyEntity.Givemoney = canrefundgive;
                                    Rec_moneyEntity.AllGivemoney = VipCard.AllGivemoney;
                                    Rec_moneyEntity.AllPaymoney = VipCard.AllPaymoney;
                                    Rec_moneyEntity.RefundGivemoney = 0;
                                    Rec_moneyEntity.RefundPaymoney = 0;
                                    Rec_moneyEntity.Allowtimes = 0;
                                    Rec_moneyEntity.PayType = 0;
                                    // The balances after the refund are computed from the card
                                    // values read before the update, matching what the SQL added:
                                    // Givemoney 10 plus 15 gives 25.
                                    Rec_moneyEntity.LastGiveMoney = VipCard.Givemoney + canrefundgive;
                                    Rec_moneyEntity.LastPayMoney = VipCard.Paymoney + canrefundpay;
                                    //添加小票

                                    var ticketmoneyListManager = new ticketmoneyListManager(dbHelperBusiness, UserInfo);
                                    // The refund ticket goes to the default table first. Its key
                                    // is kept as after for the refund payment's Transaction_id and
                                    // the push record.
                                    var after = ticketmoneyListManager.Add(Rec_moneyEntity);//退款时在主表里加入一条新记录
                                    // The paid ticket is updated while CurrentTableName is still
                                    // the default, so only the default-table copy receives the new
                                    // refund totals. Placing this call after the table switch
                                    // would direct it at the current-ticket table.
                                    ticketmoneyListManager.Update(Rec_moneyEntity_Old);
                                    // From here the manager writes to the current-ticket table, so
                                    // the second Add stores the refund ticket there as well.
                                    ticketmoneyListManager.CurrentTableName = ticketmoneyListCurEntity.TableName;
                                    ticketmoneyListManager.Add(Rec_moneyEntity);//小票在历史表和当前表同时添加
                                    //更新支付信息
                                    refundpay.PayStatus = 3;
                                    refundpay.PayStatusDesc = "消费卡退款成功";
                                    refundpay.PayDate = DateTime.Now;
                                    // OpenId on the refund payment is set to the card id taken
                                    // from the paid payment, so both payment records point at the
                                    // same card.
                                    refundpay.OpenId = payentity.OpenId;//退款原卡号
                                    refundpay.Transaction_id = after;
                                    refundpay.Backmoney = 0;
                                    tPayInfoManager.Update(refundpay);

                                    // As in Pay, a push record signed with the partner id, nonce
                                    // and key is queued only when the card has a non-empty
                                    // Menberid.
                                    if (!string.IsNullOrEmpty(VipCard.Menberid))
                                    {
                                        tcinfopushEntity tcinfopushEntity = new tcinfopushEntity();
                                        tcinfopushEntity.State = 0;
                                        tcinfopushEntity.Tid = StringUtil.GetNewObjId();
                                        tcinfopushEntity.Jingquid = UserInfo.jingquCode;
                                        tcinfopushEntity.Ttype = "svupdateoff";
                                        tcinfopushEntity.Pid = after;
                                        tcinfopushEntity.Pdate = DateTime.Now;
                                        tcinfopushEntity.Vn = 0;
                                        tcinfopushEntity.Enabled = 0;
                                        tcinfopushEntity.DeletionStateCode = 0;
                                        SVCardInfoOffRep tempcardinfor = new SVCardInfoOffRep();
                                        tempcardinfor.head = new Header();
                                        tempcardinfor.head.partnerid = UserInfo.jingquCode;
                                        tempcardinfor.head.TargetName = "svupdateoff";
                                        tempcardinfor.head.noncestr = DSCommon.GenerateOutTradeNo();
                                        tempcardinfor.head.sign = DSCommon.MD5(tempcardinfor.head.partnerid + "#" + tempcardinfor.head.noncestr + "#" + UserInfo.jingquKey);
                                        tempcardinfor.cardno = new List<string>();
                                        tempcardinfor.cardno.Add(VipCard.Cardno);
                                        tcinfopushEntity.Reqdata = StringUtil.JsonSerialize(tempcardinfor);
                                        tcinfopushManager thistcinfopushManager = new tcinfopushManager(dbHelperBusiness, UserInfo);
                                        thistcinfopushManager.Add(tcinfopushEntity);
                                    }


                                    // The commit covers every write of the pass. statusCode
                                    // becomes OKUpdate only after it returns, and the loop then
                                    // ends.
                                    dbHelperBusiness.CommitTransaction();
                                    statusCode = StatusCode.OKUpdate.ToString();
                                    break;
                                }
                                else
                                {
                                    // A Vn mismatch rolls back, sets statusCode to Error and the
                                    // balance failure message, and the loop goes on to its next
                                    // pass. Unlike Pay, a caller whose passes all fail sees
                                    // statusCode Error.
                                    dbHelperBusiness.RollbackTransaction();
                                    statusCode = StatusCode.Error.ToString();
                                    statusMessage = "更新卡余额失败";
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any error rolls back an open transaction and is rethrown, which
                                // ends the loop. Unlike the generic methods, nothing is recorded
                                // in the user-center database.
                                if (dbHelperBusiness.InTransaction) dbHelperBusiness.RollbackTransaction();
                                throw ex;

                            }
                            finally
                            {
                                if (dbHelperBusiness.InTransaction)
                                {
                                    dbHelperBusiness.RollbackTransaction();
                                    statusMessage = "事务执行失败,请重新操作";
                                }
                                // Closes the business helper at the end of each pass, including
                                // the early "ERROR" return and the pass that commits.
                                dbHelperBusiness.Close();
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            return returnValue;
        }
        #endregion
        #endregion
    }
}
