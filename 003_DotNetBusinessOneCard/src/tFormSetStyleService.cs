/*
 * Serves the print-style settings of forms: each public method reads or changes those records and
 * returns the result to its caller. Every call takes the same path. It starts a debug timer and
 * writes a text log line. It then opens a user-center connection, which is used only for audit
 * entries and exception records, and a business connection, on which a fresh tFormSetStyleManager
 * (or DbLogic for paging) does the real query or update. Exceptions are recorded through the
 * user-center helper and rethrown, and both helpers are closed in finally blocks before the timer
 * ends. The batch methods, the list overload of Add, SetProperty04 and SetProperty05 wrap their
 * business changes in a transaction begun on the business helper.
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
    /// 表单打印样式设置服务。
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tFormSetStyleService : MarshalByRefObject, ItFormSetStyleService, ItFormSetStyleServiceAuto
    {
        /// <summary>
        /// Passed as the service label to every BaseLogManager entry in this class and put into
        /// most text log lines, so audit records from these methods can be told apart from other
        /// services' records.
        /// </summary>
        private string serviceName = "tFormSetStyle";
        /// <summary>
        /// Read from BaseSystemInfo once, when the instance is constructed. Because these are
        /// readonly instance fields, a later change to BaseSystemInfo is not seen by an instance
        /// that already exists. In this class the user-center connection carries only audit entries
        /// and exception records.
        /// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the database holding the form style rows. Every manager and
        /// DbLogic call in this class runs on a helper opened with it.
        /// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 

        /// <summary>
        /// 取表单打印样式设置数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that must be handed back to EndDebug at the end of
            // the method. If an exception escapes, EndDebug is never reached, so a failed call
            // leaves no end-of-call debug record.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Written before any database work. A null values array makes string.Join throw
            // ArgumentNullException here, and a null userInfo throws on RealName. In both cases no
            // connection has been opened yet.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            DataTable dataTable = new DataTable(tFormSetStyleEntity.TableName);
            // The using block disposes the user-center helper after the finally below has closed
            // it. The business helper is nested inside, so it is always closed before the
            // user-center one.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first because the audit entry below and the exception logging in both
                    // catch blocks write through this helper.
                    dbHelper.Open(this.UserCenterDbConnection);

                    // In the read methods the audit entry is written before the business query, so
                    // a call is recorded even when the query fails afterwards.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // Business data sits behind a separate helper whose type comes from
                    // BusinessDbType, which need not match the user-center database type.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // A new manager is built per call, bound to the just-opened business
                            // helper and to the calling user, so no manager state carries over
                            // from one service call to the next.
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Returns rows whose fieldName column holds one of values. The third
                            // argument is fixed to FieldSortCode, whereas the other GetDataTable
                            // overloads take it from the caller's sort. Example: fieldName =
                            // FieldCode and values = {"A","B"} select the rows coded A or B.
                            dataTable = tFormSetStyleManager.GetDataTable(fieldName, values, tFormSetStyleEntity.FieldSortCode);
                            // The table is renamed after the query, so the returned DataTable
                            // always carries the entity's table name whatever the manager
                            // produced. A DataTable without a name cannot be serialized, and this
                            // table is returned from a service.
                            dataTable.TableName = tFormSetStyleEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A business-side failure is recorded through the user-center helper,
                            // which is still open at this point.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The rethrown exception is caught by the outer catch, which passes it
                            // to LogException again before it leaves the method.
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on success and
                            // on failure, before the outer finally closes the user-center
                            // connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached when opening or logging on the user-center side fails, and for every
                    // exception rethrown by the inner catch.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            // Reached only on success. The elapsed time is measured from the marker returned by
            // StartDebug.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // A null selectField, whereSql or sort is concatenated as empty text, so the log line
            // still forms when the optional arguments are left out.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // An empty or null sort falls back to FieldSortCode, so the manager always receives an
            // ordering column. Example: sort = "" becomes FieldSortCode, while sort = "Id DESC" is
            // passed on unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFormSetStyleEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(tFormSetStyleEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // The label numbers 01, 02 and 03 tell the three GetDataTable overloads apart
                    // in the audit log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // whereSql goes to the manager as text. A null selectField is passed
                            // on as is, which leaves the choice of columns to the manager.
                            dataTable = tFormSetStyleManager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tFormSetStyleEntity.TableName;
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件列表</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString renders the condition pairs for the log line only.
            // The list itself reaches the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as in the whereSql overload: a missing sort is replaced by
            // FieldSortCode before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFormSetStyleEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(tFormSetStyleEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // The manager overload takes selectField first and the condition list
                            // second, which is the reverse of this method's signature.
                            dataTable = tFormSetStyleManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tFormSetStyleEntity.TableName;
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 分页获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Only pageIndex goes into the text log. pageSize and group are not recorded.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Unlike the other two table reads, this method does not replace an empty sort; sort
            // reaches DbLogic exactly as the caller gave it.
            DataTable dataTable = new DataTable(tFormSetStyleEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Paging goes through DbLogic instead of the manager, so the table
                            // name and FieldId are passed explicitly. recordCount is filled by
                            // this call with the total record count, not the size of the page. The
                            // C# out rule is met because every path that skips this assignment
                            // throws.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tFormSetStyleEntity.TableName, tFormSetStyleEntity.FieldId,
                                   sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = tFormSetStyleEntity.TableName;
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">ID</param>
        /// <returns>表单打印样式设置实体</returns>
        public tFormSetStyleEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null until the manager answers. Whatever the manager's GetEntity yields, null
            // included, is returned unchanged.
            tFormSetStyleEntity tFormSetStyleEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Lookup by the row's id. The local variable shares its name with the
                            // entity type.
                            tFormSetStyleEntity = tFormSetStyleManager.GetEntity(id);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return tFormSetStyleEntity;
        }

        /// <summary>
        /// 通过编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>表单打印样式设置实体</returns>
        public tFormSetStyleEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The method name is written literally here, where the other reads use numbered
            // labels, so log searches for this call must use GetEntityByCode.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tFormSetStyleEntity tFormSetStyleEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // The row is selected by its code column rather than its id. Which row
                            // comes back when several share a code is left to the manager.
                            tFormSetStyleEntity = tFormSetStyleManager.GetEntityByCode(code);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return tFormSetStyleEntity;
        }

        /// <summary>
        /// 通过编号取ID
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>ID</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            string id;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // A single-column read: the condition is FieldCode = code and the
                            // column read back is FieldId, so the id comes back as a string.
                            // Example: code "S01" yields the FieldId of the row coded S01.
                            id = tFormSetStyleManager.GetProperty(new KeyValuePair<string, object>(tFormSetStyleEntity.FieldCode, code), tFormSetStyleEntity.FieldId);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return id;
        }

        /// <summary>
        /// 通过编号取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string objectValId;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Same condition as GetIdByCode, but FieldName is read back. The
                            // variable objectValId receives that FieldName value.
                            objectValId = tFormSetStyleManager.GetProperty(new KeyValuePair<string, object>(tFormSetStyleEntity.FieldCode, code), tFormSetStyleEntity.FieldName);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return objectValId;
        }

        /// <summary>
        /// 通过ID取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string objectValName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Condition on FieldId with the caller's Id, and FieldName is read
                            // back. This is the GetProperty01 pattern with the target column
                            // fixed.
                            objectValName = tFormSetStyleManager.GetProperty(new KeyValuePair<string, object>(tFormSetStyleEntity.FieldId, Id), tFormSetStyleEntity.FieldName);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return objectValName;
        }

        /// <summary>
        /// 取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">ID</param>
        /// <param name="targetField">目标字段</param>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string objectVal;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // targetField reaches the manager as given. This method adds no check
                            // of the column name, so any column the manager accepts can be read by
                            // id.
                            objectVal = tFormSetStyleManager.GetProperty(new KeyValuePair<string, object>(tFormSetStyleEntity.FieldId, id), targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return objectVal;
        }

        /// <summary>
        /// 取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段</param>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // A null parameter.Value throws NullReferenceException on ToString in this line,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string objectVal;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // The caller's pair is used as the condition as is, so any column, not
                            // only id or code, can select the row whose targetField is read.
                            objectVal = tFormSetStyleManager.GetProperty(parameter, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return objectVal;
        }

        /// <summary>
        /// 取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件列表</param>
        /// <param name="targetField">目标字段</param>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string objectVal;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // The whole condition list goes to the manager in one call. The
                            // returned single string is the method's result.
                            objectVal = tFormSetStyleManager.GetProperty(parameters, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return objectVal;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">ID</param>
        /// <param name="parameters">参数列表</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written at this point. The write methods record theirs
                    // after the change has succeeded, together with the change description,
                    // whereas the reads log before querying.
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // The update description is built before SetProperty runs, so it is
                            // computed while the row still holds its old values. Moving this below
                            // the update would compute it against the already-changed row.
                            string updateLog = tFormSetStyleManager.GetUpdateLog(id, parameters);
                            // The manager's count becomes the method result.
                            returnValue = tFormSetStyleManager.SetProperty(id, parameters);
                            // The audit text joins the id and the description from GetUpdateLog.
                            // It is written only if SetProperty did not throw.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 根据条件设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">属性</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString is used with a single pair and with a list in this
            // same line. Both overloads only build log text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // The condition pair is first resolved through GetProperty to one
                            // FieldId string. Both the description and the update then target that
                            // single id.
                            string id = tFormSetStyleManager.GetProperty(whereParameter, tFormSetStyleEntity.FieldId);
                            // Same order as in SetProperty01: the description is built before the
                            // write, and the audit entry is written after it.
                            string updateLog = tFormSetStyleManager.GetUpdateLog(id, parameters);
                            returnValue = tFormSetStyleManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 根据条件设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="parameters">属性列表</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // GetProperties supplies the FieldId values for the where pairs. An
                            // empty array skips the loop, and the method returns 0.
                            string[] objectValArr = tFormSetStyleManager.GetProperties(whereParameters, tFormSetStyleEntity.FieldId);
                            // No transaction is begun here, unlike SetProperty04 and
                            // SetProperty05. If one id's update throws, the exception leaves the
                            // loop and the remaining ids are not processed.
                            for (int i = 0; i < objectValArr.Length; i++)
                            {
                                string id = objectValArr[i];
                                string updateLog = tFormSetStyleManager.GetUpdateLog(id, parameters);
                                // returnValue sums the counts from each id. Example: three ids
                                // that each update one row give 3.
                                returnValue += tFormSetStyleManager.SetProperty(id, parameters);
                                // One audit entry per id, written right after that id's update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">名称</param>
        /// <param name="values">值列表</param>
        /// <param name="parameter">参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // string.Join over object[] calls ToString on each element and treats null elements as
            // empty. A null values array throws ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins on the business helper before the id lookup,
                            // so the lookup and every update run inside it. Audit entries go
                            // through the user-center helper and are not part of this transaction.
                            businessDbHelper.BeginTransaction();

                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Finds the ids of rows whose name column holds one of values.
                            // Example: name = FieldCode and values = {"A","B"} give the ids of
                            // rows A and B, and each is then updated with parameter.
                            string[] objectValArr = tFormSetStyleManager.GetProperties(name, values, tFormSetStyleEntity.FieldId);
                            for (int i = 0; i < objectValArr.Length; i++)
                            {
                                string id = objectValArr[i];
                                // This overload applies a single pair, so the one-pair overloads
                                // of GetUpdateLog and SetProperty are used.
                                string updateLog = tFormSetStyleManager.GetUpdateLog(id, parameter);
                                returnValue += tFormSetStyleManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // The commit comes only after every id has been updated. Any exception
                            // skips it and goes to the catch below.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made on the business connection in this call.
                            // Audit entries already written through the user-center helper for
                            // earlier ids are not undone by it.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">名称</param>
        /// <param name="values">值列表</param>
        /// <param name="parameters">参数列表</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            string[] objectValArr = null;
                            // If name equals "id" in any letter case, values are taken as the ids
                            // themselves and no lookup is made; otherwise ids are found through
                            // GetProperties, as in SetProperty04. Example: name = "ID" with values
                            // {7, null} gives {"7", null}, while name = "Code" triggers the
                            // lookup. A null name throws NullReferenceException on ToLower after
                            // the transaction has begun.
                            if (name.ToLower() != "id")
                                objectValArr = tFormSetStyleManager.GetProperties(name, values, tFormSetStyleEntity.FieldId);
                            else
                                objectValArr = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each id, including a null one from the direct path, gets its own
                            // description, update and audit entry. The counts are summed into
                            // returnValue.
                            for (int i = 0; i < objectValArr.Length; i++)
                            {
                                string id = objectValArr[i];
                                string updateLog = tFormSetStyleManager.GetUpdateLog(id, parameters);
                                returnValue += tFormSetStyleManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // One commit covers all ids, whichever path produced them.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量设置更新表单打印样式设置列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">ID列表</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值列表</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined for the log before the length check below, so a null ids or
            // updateValues throws ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" 
                + string.Join(",", ids)+ "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // Marks the start of the batch. It is written even if the batch later fails,
                    // and per-id entries follow inside the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Each id is paired with the update value at the same index, so both
                            // arrays must be the same length. Example: ids {a, b} with
                            // updateValues {x} throw here before any update is attempted.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex2 = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
                                throw ex2;
                            }
                            // The transaction begins only after the length check, so a mismatch
                            // reaches the catch before any update has been made.
                            businessDbHelper.BeginTransaction();
                            int num = 0;
                            // num walks updateValues in step with ids: ids[0] gets
                            // updateValues[0], ids[1] gets updateValues[1], and so on. Every
                            // update sets the single column updateField.
                            foreach (string value in ids)
                            {
                                string updateLog = tFormSetStyleManager.GetUpdateLog(value, new KeyValuePair<string, object>(updateField, updateValues[num]));
                                // The pair passed here matches the one used for the description
                                // above, and the counts are summed over all ids.
                                returnValue += tFormSetStyleManager.SetProperty(value, new KeyValuePair<string, object>(updateField, updateValues[num]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + value + ")：" + updateLog);
                                num++;
                            }
                            // One commit after all ids. A failure at any id goes to the catch,
                            // which rolls back the updates of this call.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量按Code设置更新表单打印样式设置列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值列表</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Unlike SetBatchProperties there is no length check. updateValues
                            // must hold at least as many entries as codes, because j indexes it
                            // and an index past its end throws IndexOutOfRangeException, which
                            // rolls back the transaction.
                            businessDbHelper.BeginTransaction();
                            int j = 0;
                            foreach (string text in codes)
                            {
                                // Updates by the condition FieldCode = code through the manager's
                                // pair-based SetProperty. No id lookup or update description is
                                // made; the audit text records the code, the column and the new
                                // value instead.
                                returnValue += tFormSetStyleManager.SetProperty(new KeyValuePair<string, object>(tFormSetStyleEntity.FieldCode, text), new KeyValuePair<string, object>(updateField, updateValues[j]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + text + ")，字段（" + updateField + "）：" + updateValues[j]);
                                j++;
                            }
                            // Reached only when every code has been processed without an
                            // exception.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 根据条件返回数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件值列表</param>
        /// <param name="targetField">目标字段</param>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] objectValArr;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Returns the targetField values of rows whose fieldName is in values,
                            // as strings. Example: fieldName = FieldCode, values = {"A","B"} and
                            // targetField = FieldId give the ids of those codes, the same call
                            // BatchSetDeleteByCodes makes.
                            objectValArr = tFormSetStyleManager.GetProperties(fieldName, values, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return objectValArr;
        }

        /// <summary>
        /// 根据条件返回数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="targetField">目标字段</param>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] objectValArr;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Takes condition pairs instead of an IN list. SetProperty03 makes the
                            // same manager call with FieldId to find the rows it updates.
                            objectValArr = tFormSetStyleManager.GetProperties(whereParameters, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return objectValArr;
        }

        #endregion 

        #region 

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>ID</returns>
        public string Add(BaseUserInfo userInfo, tFormSetStyleEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // statusCode starts empty and becomes OKAdd only after AddEntity returns.
            // statusMessage is assigned only on success, which C# allows because every failure
            // path throws.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);

                            // AddEntity's string result is this method's return value and also the
                            // id shown in the audit text.
                            returnValue = tFormSetStyleManager.AddEntity(entity);

                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up by the manager from the status code just
                            // set, so the two out values describe the same outcome.
                            statusMessage = tFormSetStyleManager.GetStateMessage(statusCode);

                            // Written only after a successful insert, and it carries the new id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");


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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, tFormSetStyleEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int returnValue = 0;
            statusCode = string.Empty;

            // Holds the change description for the audit entry. It is filled before UpdateEntity
            // runs.
            string objectVal = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // The description is computed from the entity before UpdateEntity
                            // writes it, so it is built against the row as it was stored before
                            // this call.
                            objectVal = tFormSetStyleManager.GetUpdateLog(entity);
                            returnValue = tFormSetStyleManager.UpdateEntity(entity);

                            // Set only after UpdateEntity returns. The row count itself is the
                            // method result, and the status is OKUpdate whatever that count is.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tFormSetStyleManager.GetStateMessage(statusCode);

                            // entity.Id.ToString() is read after the update, and the id serves as
                            // the key of this audit entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + objectVal);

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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">ID</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // For the delete methods that take an id, a pair or a list, the audit entry is
                    // written before the business change, so it exists even if that change fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Passes the id and false to the manager's SetDeleted, and the count
                            // it returns is the method result. No transaction is begun for this
                            // single call.
                            returnValue = tFormSetStyleManager.SetDeleted(id, false);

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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // A null parameter.Value throws NullReferenceException on ToString here, before any
            // connection is opened, as in GetProperty02.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // The manager's one-pair SetDeleted takes no second argument, unlike
                            // the id, list and array overloads used elsewhere in this class.
                            returnValue = tFormSetStyleManager.SetDeleted(parameter);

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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // The whole parameter list goes to the manager in one call, with false
                            // as the second argument as in SetDeleted01.
                            returnValue = tFormSetStyleManager.SetDeleted(parameters, false);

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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Builds the condition FieldCode = code and reuses the pair-based
                            // manager call of SetDeleted02. No transaction is begun.
                            returnValue = tFormSetStyleManager.SetDeleted(new KeyValuePair<string, object>(tFormSetStyleEntity.FieldCode, code));
                            // Unlike the other SetDeleted overloads, this audit entry is written
                            // after the change, so a failed call leaves no audit entry for the
                            // code.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量增加
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>ID</returns>
        public string BatchAdd(BaseUserInfo userInfo, tFormSetStyleEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins before the first insert, so either all
                            // entities of the array are kept or the catch rolls them all back.
                            businessDbHelper.BeginTransaction();

                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            foreach (tFormSetStyleEntity entity in entities)
                            {
                                // returnValue is overwritten on each pass, so the method returns
                                // the id of the last entity added. Example: three entities return
                                // the third one's id, and an empty array returns the initial
                                // string.Empty while still reporting OKAdd.
                                returnValue = tFormSetStyleManager.AddEntity(entity);

                                // One audit entry per inserted id. These go through the
                                // user-center helper and remain even if the business transaction
                                // is rolled back later.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }

                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tFormSetStyleManager.GetStateMessage(statusCode);

                            // The status values are set before the commit. If the commit throws,
                            // the exception propagates and the caller receives no out values.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tFormSetStyleEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int returnValue = 0;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            foreach (tFormSetStyleEntity entity in entities)
                            {
                                // A description is built for each entity just before that entity's
                                // own update.
                                string modifyLog = tFormSetStyleManager.GetUpdateLog(entity);
                                // Counts are summed over the array. Example: two entities that
                                // each update one row return 2.
                                returnValue += tFormSetStyleManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + modifyLog);
                            }

                            // Set once after the loop. An empty array still reports OKUpdate with
                            // a count of 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tFormSetStyleManager.GetStateMessage(statusCode);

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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">ID列表</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // Lists all ids and is written before the business transaction starts, so it
                    // remains even when the batch fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);

                            businessDbHelper.BeginTransaction();
                            // All ids go to the manager in one call inside the transaction, and
                            // the returned count is the method result.
                            returnValue = tFormSetStyleManager.SetDeleted(ids, false);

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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量按Code置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int returnValue = 0;
            string[] ids = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // Codes are turned into ids before the transaction begins, so this
                            // lookup is not part of it. Example: codes {"A","B"} give the ids of
                            // rows A and B.
                            ids = tFormSetStyleManager.GetProperties(tFormSetStyleEntity.FieldCode, codes, tFormSetStyleEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The resolved ids, not the codes, go to the id-based SetDeleted, the
                            // same call that BatchSetDelete uses.
                            returnValue = tFormSetStyleManager.SetDeleted(ids, false);

                            businessDbHelper.CommitTransaction();

                            // Written only after the commit, and it lists the resolved ids rather
                            // than the codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="AddentityLst">新增实体列表</param>
        /// <param name="UpdateentityLst">更新实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>ID</returns>
        public string Add(BaseUserInfo userInfo, List<tFormSetStyleEntity> AddentityLst, List<tFormSetStyleEntity> UpdateentityLst,out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // returnValue is not reassigned anywhere in this overload, so the method returns the
            // string.Empty it starts with, and the audit text below shows that value as the id.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // One transaction covers both lists. All inserts come first, then all
                            // updates, then the commit, and a failure in either list goes to the
                            // catch, which rolls back both.
                            businessDbHelper.BeginTransaction();
                            tFormSetStyleManager tFormSetStyleManager = new tFormSetStyleManager(businessDbHelper, userInfo);
                            // AddentityLst and UpdateentityLst must not be null because Count is
                            // read on each. An empty list just skips its loop.
                            if (AddentityLst.Count > 0)
                            {
                                for (int i = 0; i < AddentityLst.Count; i++)
                                {
                                    // The values returned by AddEntity are not kept, which is why
                                    // returnValue stays empty.
                                    tFormSetStyleManager.AddEntity(AddentityLst[i]);
                                }
                            }
                            if (UpdateentityLst.Count > 0)
                            {
                                for (int i = 0; i < UpdateentityLst.Count; i++)
                                {
                                    // Updates go through the manager's Update rather than
                                    // UpdateEntity, which Update and BatchUpdate use, and no
                                    // change description is built for them.
                                    tFormSetStyleManager.Update(UpdateentityLst[i]);
                                }
                            }
                            businessDbHelper.CommitTransaction();
                            // Set after the commit without regard to which list had entries, so a
                            // call that made only updates still reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tFormSetStyleManager.GetStateMessage(statusCode);

                            // A single audit entry for the whole call, written only after the
                            // commit succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        #endregion
    }
}
