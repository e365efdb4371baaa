/*
 * Exposes read, lookup, paging, update, insert and soft-delete operations on tRoomUseInDetail
 * rows, and every method follows the same pattern. A method starts a debug timer, writes a text
 * log line and opens a user-center connection (dbHelper), which is used only for operation and
 * exception logs. It then opens a business connection (bhelper), where a tRoomUseInDetailManager,
 * or DbLogic for paging, does the work. Exceptions are logged through dbHelper and rethrown, both
 * helpers close in finally blocks, and EndDebug runs only when nothing escaped. Multi-row writes
 * that begin a bhelper transaction commit after their loop and roll back in the catch; log entries
 * go through dbHelper, outside that transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInDetail
    /// </summary>
    public partial class tRoomUseInDetailService : ItRoomUseInDetailService
    {
        #region 获取数据表

        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values) 获取数据表01
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">包含条件的值（ in (数组)）</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns all columns of the rows whose fieldName value is one of values, always
            // ordered by the entity's sort-code field; the caller has no way to pick another order
            // in this overload. StartDebug returns a start time that EndDebug below consumes.
            // Because every exception is rethrown, EndDebug and the return are reached only on
            // success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException when values is null, so such a call fails
            // on this line before any connection is opened. This text log is separate from the
            // database operation log written through dbHelper further down.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // The empty named table is only a starting value: on success it is replaced by the
            // manager's table, and on failure the method throws instead of returning it.
            DataTable result = new DataTable(tRoomUseInDetailEntity.TableName);
            // The user-center helper is opened first and stays open around the business helper,
            // because operation and exception log entries are written through it while the
            // business work runs or fails.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For reads, the operation log entry is written before the business query, so
                    // the access is recorded even if the query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // Nested inside the dbHelper block, so the business helper is closed and
                    // disposed before the user-center one.
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);

                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The manager is constructed on bhelper, so its query runs against the
                            // business database and not the user-center one.
                            result = tRoomUseInDetailManager.GetDataTable(fieldName, values, tRoomUseInDetailEntity.FieldSortCode);
                            // A DataTable without a name cannot be serialized, so the name is set
                            // again on whatever table the manager returned, giving callers of the
                            // service a named table in every case.
                            result.TableName = tRoomUseInDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Failures of the business work are recorded in the exception log
                            // through the user-center helper and then rethrown to the enclosing
                            // catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on both success and failure so the business connection is
                            // released before control returns to the outer block.
                            bhelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures while opening or logging on dbHelper and also every
                    // exception rethrown by the inner catch, so a business-side failure is written
                    // to the exception log a second time before it reaches the caller.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection whether or not an exception is
                    // propagating.
                    dbHelper.Close();
                }
            }
            // Reached only when no exception escaped, so failed calls produce no end-of-debug
            // record.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 获取数据表02
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="selectField">返回查询列，缺省为返回 * 所有字段</param>
        /// <param name="whereSql">条件语句，如： Id='abc'or like '%123%' </param>
        /// <param name="sort">排序语句，如： Id desc ,  Name asc </param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Queries with raw SQL fragments: selectField chooses the columns (null means all),
            // whereSql is the condition and sort the ordering text, all passed to the manager as
            // given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log shows the sort exactly as the caller passed it, before the fallback
            // below is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code field: sort = "" becomes
            // tRoomUseInDetailEntity.FieldSortCode, while "Id desc" is passed through unchanged.
            if (string.IsNullOrEmpty(sort)) 
            {
                sort = tRoomUseInDetailEntity.FieldSortCode; 
            }
            DataTable result = new DataTable(tRoomUseInDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the query runs, as in GetDataTable01.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);

                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            result = tRoomUseInDetailManager.GetDataTable(selectField, whereSql, sort);
                            // The name is set again so the returned table can be serialized, as in
                            // GetDataTable01.
                            result.TableName = tRoomUseInDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 获取数据表03
        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="parameters">条件参数数组</param>
        /// <param name="selectField">返回查询列，缺省为返回 * 所有字段</param>
        /// <param name="sort">排序语句，如： Id desc ,  Name asc </param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same as GetDataTable02, except that the condition arrives as key/value pairs instead
            // of a SQL string, so column values travel separately from the query text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pairs only for this log line; the manager
            // receives the list itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The same fallback applies: a null or empty sort orders by the sort-code field.
            if (string.IsNullOrEmpty(sort)) 
            {
                sort = tRoomUseInDetailEntity.FieldSortCode; 
            }
            DataTable result = new DataTable(tRoomUseInDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);

                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The manager's overload takes selectField first, then the condition
                            // list, then sort, which differs from this method's parameter order.
                            result = tRoomUseInDetailManager.GetDataTable(selectField, parameters, sort);
                            result.TableName = tRoomUseInDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize,  string selectField = null, string whereSql = null, string group = null) 取分页数据表01
        /// <summary>
        /// 取分页数据表01
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="sort">排序语句，如： Id desc ,  Name asc </param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">分页大小</param> 
        /// <param name="group">分组语句，如： DepartmentId ， 注意输入时不带 group by 只输入列</param>
        /// <param name="selectField">返回查询列，缺省为返回 * 所有字段</param>
        /// <param name="whereSql">条件语句，如： Id='abc'or like '%123%' </param>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo,out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows and reports the total number of matching rows through
            // recordCount. Unlike the other list methods, sort is used as given with no fallback
            // to the sort-code field, and the query goes through DbLogic directly instead of the
            // manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group do not appear in it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex); 
            DataTable result = new DataTable(tRoomUseInDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);

                            // DbLogic is not bound to this entity, so it receives the table name
                            // and the Id field as key column explicitly. group is a bare column
                            // list without the GROUP BY keyword. C# requires an out parameter to
                            // be assigned before a normal return, and this call is where
                            // recordCount gets its value.
                            result = DbLogic.GetDataTableByPage(bhelper, out recordCount, tRoomUseInDetailEntity.TableName, tRoomUseInDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Named again for serialization, matching the other table-returning
                            // methods.
                            result.TableName = tRoomUseInDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region 实体操作

        #region public tRoomUseInDetailEntity GetEntity(BaseUserInfo userInfo, string id) 获取实体01
        /// <summary>
        /// 获取实体01
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="id">实体Id</param>
        public tRoomUseInDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by its Id. result starts as null and becomes whatever the manager's
            // GetEntity returns; this method does not test for a missing row itself, so callers
            // must handle whatever the manager gives back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id); 
            tRoomUseInDetailEntity result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The read is logged before the lookup, so a failing lookup is still recorded.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The entity object comes straight from the manager; no status code is
                            // produced for reads.
                            result = tRoomUseInDetailManager.GetEntity(id);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public tRoomUseInDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code) 获取实体02
        /// <summary>
        /// 获取实体02
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="code">编号</param>
        public tRoomUseInDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the row is matched on the code field through the
            // manager's GetEntityByCode. If several rows share a code, which one comes back is
            // decided by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code); 
            tRoomUseInDetailEntity result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The result is returned unchanged, as in GetEntity.
                            result = tRoomUseInDetailManager.GetEntityByCode(code);
                          
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region 获取属性值

        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 按编号取Id
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="code">代码</param>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Reads a single column value, the Id, from the row whose code field equals code,
            // using the manager's single-condition GetProperty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Not initialized here; C#'s definite-assignment rule is still met because every path
            // that reaches the return passes the assignment in the inner try, and every other path
            // throws.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The condition pair names the code field and the target names the Id
                            // field, so for code "A01" the lookup reads the Id of the row whose
                            // code is "A01".
                            result = tRoomUseInDetailManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInDetailEntity.FieldCode, code), tRoomUseInDetailEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 按编号取Name
        /// <summary>
        /// 按code取Name
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="code">code</param>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode, with the name field as the target column instead of Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The condition is on the code field and the value is read from the
                            // name field.
                            result = tRoomUseInDetailManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInDetailEntity.FieldCode, code), tRoomUseInDetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id) 根据Id获取Name
        /// <summary>
        /// 根据Id获取Name
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="Id">Id</param>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Mirrors GetNameByCode, but the row is matched on the Id field.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The Id is wrapped in one key/value condition on the Id field, and
                            // the name field is read.
                            result = tRoomUseInDetailManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInDetailEntity.FieldId, Id), tRoomUseInDetailEntity.FieldName);
                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 获取属性01
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="id">id</param>
        /// <param name="targetField">要取的列名</param>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General single-column read by Id: targetField names the column to return and is
            // passed to the manager as given. The three fixed-field lookups above are this same
            // call with a preset target or condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // With targetField set to the name field this gives the same result as
                            // GetNameById.
                            result = tRoomUseInDetailManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInDetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 获取属性02
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="parameter">条件键值对</param>
        /// <param name="targetField">要取的属性名</param>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads targetField from the row that matches one arbitrary column condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null, so
            // a null condition value fails on this line, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The condition pair is passed through unchanged, so its key is used
                            // as a column name by the manager.
                            result = tRoomUseInDetailManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 获取属性03
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="parameters">条件键值对数组</param>
        /// <param name="targetField">要取的属性名</param>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Same as GetProperty02 but with a list of conditions, which the manager receives
            // whole.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The conditions are rendered to text only for this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            result = tRoomUseInDetailManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region 设置属性值

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 设置属性01
        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="id">更新实体的Id</param>
        /// <param name="parameters">列键值对</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters on the row with the given Id and returns
            // the manager's count. The change description is built first, the update runs next,
            // and the operation log entry is written last.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Stays 0 unless the manager reports updated rows; on any failure the method throws
            // instead of returning it.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, no operation log entry is written at this point; for
                    // writes, the entry comes only after the update succeeds.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);

                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so any current values it reads
                            // are taken before the row changes; swapping the two lines would
                            // change what it reads.
                            string targetField = tRoomUseInDetailManager.GetUpdateLog(id, parameters);
                            result = tRoomUseInDetailManager.SetProperty(id, parameters);
                            // Written through dbHelper after the update, so a failed update leaves
                            // only an exception log entry and no operation log entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 设置属性02
        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="whereParameter">条件键值对</param>
        /// <param name="parameters">列键值对</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds an Id from one column condition and then updates that row the same way
            // SetProperty01 does.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);

                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // Only the single Id that GetProperty returns is updated, even when
                            // several rows match whereParameter; SetProperty03 is the form that
                            // updates every match. The Id is used as returned, with no check in
                            // this method.
                            string id = tRoomUseInDetailManager.GetProperty(whereParameter, tRoomUseInDetailEntity.FieldId);
                            string targetField = tRoomUseInDetailManager.GetUpdateLog(id, parameters);
                            result = tRoomUseInDetailManager.SetProperty(id, parameters);
                            // The log entry names the resolved Id rather than the original
                            // condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 设置属性03
        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="whereParameters">条件键值对数组</param>
        /// <param name="parameters">列键值对</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row that matches the condition list and returns the sum of the
            // manager's per-row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);

                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // All matching Ids are fetched first, then each row is described,
                            // updated and logged in turn; when nothing matches the loop does not
                            // run and 0 is returned.
                            string[] ids = tRoomUseInDetailManager.GetProperties(whereParameters, tRoomUseInDetailEntity.FieldId);
                            // No transaction is begun around this loop, unlike SetProperty04 and
                            // SetProperty05.
                            foreach (string id in ids)
                            {
                                string targetField = tRoomUseInDetailManager.GetUpdateLog(id, parameters);
                                // Counts add up row by row: three matching Ids each reporting 1
                                // give a result of 3.
                                result += tRoomUseInDetailManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + targetField);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 设置属性04
        /// <summary>
        /// 批量设置属性04
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值 数组</param>
        /// <param name="parameter">更新列键值对</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Applies one update pair to every row whose name column holds any of values, inside a
            // single business transaction, and returns the summed count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The values are written into the log through their ToString text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            // The transaction covers the Id lookup and every update, so an
                            // exception anywhere in the block leads to the RollbackTransaction
                            // call in the catch.
                            bhelper.BeginTransaction();
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // name is passed to the manager as the column to match against values,
                            // and the Id field is read back for each match.
                            string[] ids = tRoomUseInDetailManager.GetProperties(name, values, tRoomUseInDetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This overload of GetUpdateLog and SetProperty takes the single
                                // update pair directly instead of a list.
                                string targetField = tRoomUseInDetailManager.GetUpdateLog(id, parameter);
                                result += tRoomUseInDetailManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + targetField);
                            }
                            // The commit comes after the loop; the per-row log entries already
                            // written through dbHelper are not part of this transaction.
                            bhelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback happens before the exception is logged and rethrown, so
                            // the business connection closes with no pending changes from this
                            // call.
                            bhelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 设置属性05
        /// <summary>
        /// 批量设置属性05
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values"> name 属性的值数组</param>
        /// <param name="parameters">更新列键值对数组</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04, but it applies a list of column pairs, and when name is the Id
            // column it takes values as the Ids directly instead of querying for them.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            bhelper.BeginTransaction();
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // Filled by exactly one of the two branches below.
                            string[] ids = null;
                            // name is lower-cased before the comparison, so "Id", "ID" and "id"
                            // all take the direct path and skip the lookup; any other name
                            // resolves Ids through GetProperties. On the direct path each value
                            // becomes its ToString text and a null value stays a null Id. A null
                            // name throws here inside the try, which rolls back.
                            if (name.ToLower() != "id") ids = tRoomUseInDetailManager.GetProperties(name, values, tRoomUseInDetailEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each Id, looked up or converted, gets its own change text, update
                            // and log entry; with name "id" and values {5, "7"} the loop runs for
                            // "5" and then "7".
                            foreach (string id in ids)
                            {
                                string targetField = tRoomUseInDetailManager.GetUpdateLog(id, parameters);
                                result += tRoomUseInDetailManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + targetField);
                            }
                            // Committed only after every Id in the list has been updated.
                            bhelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bhelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量设置属性
        /// <summary>
        /// 批量对应设置属性
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="ids">Id数组</param>
        /// <param name="updateField">要更新字段名</param>
        /// <param name="updateValues">字段更新后的值数组</param>
        public int SetBatchProperties(BaseUserInfo userInfo,string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids and updateValues by position, so the i-th Id gets the i-th value in
            // updateField. For ids {"a","b"} and values {"1","2"}, row a gets 1 and row b gets 2,
            // and the method returns the summed counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException on a null ids or updateValues array here,
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Besides one log entry per updated row below, this method writes a start
                    // entry before any work is done.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The length check runs before the transaction begins, so a mismatch
                            // such as 3 Ids and 2 values is logged and thrown before any row is
                            // touched. That exception then also passes through the catch below and
                            // the outer catch.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            bhelper.BeginTransaction();
                            // i is the index into updateValues that corresponds to the Id
                            // currently visited by the foreach.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The same field and value pair is built for the log text and for
                                // the update, so the two always describe the same change.
                                string targetField = tRoomUseInDetailManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += tRoomUseInDetailManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + targetField);
                                // Advanced after each row so the next Id reads the next value.
                                i++;
                            }
                            // Committed after every pair is applied; an exception on any row rolls
                            // back all of them.
                            bhelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bhelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 批量设置属性
        /// <summary>
        /// 批量对应设置属性
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">要更新字段名</param>
        /// <param name="updateValues">字段更新后的值数组</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Pairs codes and updateValues by position and updates by a code condition instead of
            // by Id, inside one transaction. If updateValues is shorter than codes,
            // updateValues[i] throws IndexOutOfRangeException and the transaction rolls back;
            // values past the end of codes are never read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            // The manager is created before BeginTransaction here, but it uses the
                            // same bhelper, so its calls run inside the transaction started next.
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            bhelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // This overload takes a condition pair and an update pair, so no
                                // Id lookup and no GetUpdateLog call happen here. The log entry
                                // below records the code, the field and the new value instead.
                                result += tRoomUseInDetailManager.SetProperty(new KeyValuePair<string, object>(tRoomUseInDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Committed only after every code has been processed.
                            bhelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bhelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region 获取属性数组值

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 取多属性01
        /// <summary>
        /// GetProperties01
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">包含条件的值（ in (数组)）</param>
        /// <param name="targetField">目标列</param>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of every row whose fieldName value is in values, as
            // the string array the manager produces.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array makes string.Join throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);

                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The array is returned as the manager built it, with no reordering or
                            // de-duplication in this method.
                            result = tRoomUseInDetailManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 取多属性02
        /// <summary>
        /// GetProperties02
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="whereParameters">条件键值对</param>
        /// <param name="targetField">目标列</param>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as GetProperties01, but the rows are selected by a list of column conditions
            // instead of an IN list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);

                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The conditions are passed through unchanged.
                            result = tRoomUseInDetailManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region 新增、更改

        #region public string Add(BaseUserInfo userInfo, tRoomUseInDetailEntity entity, out string statusCode, out string statusMessage) 新增
        /// <summary>
        /// 新增tRoomUseInDetail
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public string Add(BaseUserInfo userInfo, tRoomUseInDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the manager's AddEntity result, which the log entry
            // records as the new Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            string result = string.Empty;
            // statusCode is cleared up front, while statusMessage is assigned only on success; on
            // failure the method throws, so no caller reads it unassigned.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // A single insert runs without a transaction.
                            result = tRoomUseInDetailManager.AddEntity(entity);
                            // The status code is the text name of the OKAdd value, and the manager
                            // turns it into the message returned to the caller.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            statusMessage = tRoomUseInDetailManager.GetStateMessage(statusCode);
                            // Logged after the insert, with the returned Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, tRoomUseInDetailEntity entity, out string statusCode, out string statusMessage) 更改
        /// <summary>
        /// 更改实体tRoomUseInDetail
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public int Update(BaseUserInfo userInfo, tRoomUseInDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity, returns the manager's count, and reports OKUpdate with its
            // message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update"); 
            int result = 0;
            statusCode = string.Empty;
            // Holds the change description taken before the update, for the log entry written
            // afterwards.
            string entityLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // GetUpdateLog is called before UpdateEntity, so any stored values it
                            // reads are the ones the update is about to replace.
                            entityLog = tRoomUseInDetailManager.GetUpdateLog(entity);
                            result = tRoomUseInDetailManager.UpdateEntity(entity);
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomUseInDetailManager.GetStateMessage(statusCode);
                            // The entry combines the entity's Id with the change text and is
                            // written only after the update has returned.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + entityLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region 置删除标记

        #region public int SetDeleted(BaseUserInfo userInfo, string id) 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="id">Id</param>
        public int SetDeleted(BaseUserInfo userInfo,string id)
        {
            // Marks one row as deleted by Id through the manager and returns its count. The false
            // argument is passed to the manager's SetDeleted as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（"+id+"）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the update methods, the deletion is logged before it runs, so the
                    // entry exists even if SetDeleted then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);

                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // Runs with no transaction, as a single manager call.
                            result = tRoomUseInDetailManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 置删除状态
        /// <summary>
        /// 置删除状态02
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="parameter">删除条件键值对</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Soft-deletes the rows that match one column condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null parameter.Value throws NullReferenceException on ToString here, before any
            // connection opens; the same expression is evaluated again for the operation log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The single pair is wrapped in a one-element array to use the
                            // manager's array overload, which is called here without the second
                            // false argument that the Id and list forms pass.
                            result = tRoomUseInDetailManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 置删除状态
        /// <summary>
        /// 置删除状态03
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="parameters">删除条件键值对</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Soft-deletes the rows that match the condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The log entry holds the rendered conditions and is written before the
                    // deletion runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The list form passes false as its second argument, like the Id form.
                            result = tRoomUseInDetailManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 按编号置删除状态
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="code">编号</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Soft-deletes by code, building the same one-element condition array as the
            // single-pair SetDeleted, keyed on the code field.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            result = tRoomUseInDetailManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseInDetailEntity.FieldCode, code) });
                            // Here the log entry comes after the manager call, so it is written
                            // only when the deletion succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion
    
        #region 批量{新增、修改、删除}数据

        #region public string BatchAdd(BaseUserInfo userInfo, tRoomUseInDetailEntity[] entities, out string statusCode, out string statusMessage) 批量新增
        /// <summary>
        /// 批量新增tRoomUseInDetail
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="entities">批量实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public string BatchAdd(BaseUserInfo userInfo, tRoomUseInDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts each entity in array order inside one transaction and returns only the Id of
            // the last one added, not all of them.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // With an empty entities array the loop never runs, so string.Empty is returned,
            // statusCode is still set to OKAdd and an empty transaction is committed.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            bhelper.BeginTransaction();
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            foreach (tRoomUseInDetailEntity entity in entities)
                            {
                                // result is overwritten on every pass, so for three entities it
                                // ends as the third one's Id; each Id still gets its own log
                                // entry.
                                result = tRoomUseInDetailManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            statusMessage = tRoomUseInDetailManager.GetStateMessage(statusCode);
                            // The status fields are set before the commit; if the commit throws,
                            // the catch rolls back and the caller gets the exception instead of
                            // the status.
                            bhelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every insert made so far, while the per-entity
                            // log entries written through dbHelper are not part of this
                            // transaction.
                            bhelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, tRoomUseInDetailEntity[] entities, out string statusCode, out string statusMessage) 批量更改
        /// <summary>
        /// 批量更改实体tRoomUseInDetail
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public int BatchUpdate(BaseUserInfo userInfo, tRoomUseInDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in one transaction and returns the summed counts: two entities
            // each reporting 1 give 2.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            bhelper.BeginTransaction();
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            foreach (tRoomUseInDetailEntity entity in entities)
                            {
                                // The change text is taken for each entity before its own update,
                                // as in Update.
                                string entityLog = tRoomUseInDetailManager.GetUpdateLog(entity);
                                result += tRoomUseInDetailManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + entityLog);
                            }
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomUseInDetailManager.GetStateMessage(statusCode);
                            // Committed after all entities, so one failing update rolls back the
                            // earlier ones through the catch.
                            bhelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bhelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 批量置删除标志
        /// <summary>
        /// 批量置删除标志
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="ids">置删除的Id数组</param>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Soft-deletes every given Id in a single manager call inside a transaction and
            // returns that call's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // All the Ids are logged in one entry before the deletion runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            bhelper.BeginTransaction();
                            // One call handles the whole array instead of a loop, so the manager
                            // works on the Id list itself.
                            result = tRoomUseInDetailManager.SetDeleted(ids, false);
                            bhelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bhelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 批量置删除按编号
        /// <summary>
        /// 批量按编号置删除
        /// </summary>
        /// <param name="userInfo">用户操作信息</param>
        /// <param name="codes">置删除的编号数组</param>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo,string[] codes)
        {
            // Resolves the codes to Ids and then soft-deletes those Ids in a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes)); 
            int result = 0;
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bhelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bhelper.Open(BusinessDbConnection);
                            tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(bhelper, userInfo);
                            // The code-to-Id lookup runs before BeginTransaction, so it is outside
                            // the transaction that covers the deletion.
                            ids = tRoomUseInDetailManager.GetProperties(tRoomUseInDetailEntity.FieldCode, codes, tRoomUseInDetailEntity.FieldId);
                            bhelper.BeginTransaction();
                            // The resolved Ids, not the codes, are what the manager deletes.
                            result = tRoomUseInDetailManager.SetDeleted(ids, false);
                            bhelper.CommitTransaction();
                            // The log lists the resolved Ids and is written only after the commit
                            // has succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                            
                        }
                        catch (Exception ex)
                        {
                            bhelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bhelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion
    }
}
