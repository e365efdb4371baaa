using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
using System.ServiceModel;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// Picture
    /// 图片表操作业务逻辑类
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class PictureService : MarshalByRefObject, IPictureService, IPictureServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PictureService()
        {
        }
        #endregion

        /// <summary>
        /// 系统名称
        /// </summary>
        private string serviceName = "Picture";
        /// <summary>
        /// 系统中心连接属性
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务连接属性
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">多个列值</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Field-in-list reader: the rows whose fieldName equals any entry of values are
            // requested from PictureManager, ordered by the fixed PictureEntity.FieldSortCode
            // column, which the caller cannot override in this overload. StartDebug hands back a
            // start stamp that EndDebug receives at the end. EndDebug is reached only when no
            // exception escapes, so a failing call leaves a start record but no end record.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // This named empty table only gives the variable a definite value. On success it is
            // replaced by the manager's table, and on failure an exception leaves the method, so
            // the placeholder itself is never returned.
            DataTable dataTable = new DataTable(PictureEntity.TableName);

            // The user-center helper is opened first and closed last because the audit entry and
            // every exception log, including exceptions raised while the business connection is
            // open, are written through it. The using block disposes the helper after the finally
            // block has already called Close.
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // UserCenterDbConnection was copied from BaseSystemInfo by a field initializer
                    // when this instance was built, so changing BaseSystemInfo later does not
                    // affect a service object that already exists.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The audit entry is written before the query, so a request is recorded even
                    // if the lookup then fails. string.Join throws ArgumentNullException when
                    // values is null, before the business database is opened, and the outer catch
                    // logs and rethrows it. Example: fieldName Code with values {A1, B2} is logged
                    // with the text "Code in (A1,B2)".
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetDataTable01，返回DT：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")", MethodInfo.GetCurrentMethod());

                    // The business helper is nested inside the user-center try. An exception
                    // raised here first reaches the inner catch, which logs and rethrows it, and
                    // then reaches the outer catch, which calls LogException again before the
                    // caller finally receives it.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // A new PictureManager is built for each call over the business
                            // connection that has just been opened, so no manager or connection is
                            // shared between calls or threads.
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            dataTable = manager.GetDataTable(fieldName, values, PictureEntity.FieldSortCode);
                            // Resetting TableName makes the returned table carry
                            // PictureEntity.TableName whatever name the manager gave it. A
                            // DataTable sent through a WCF contract needs a non-empty TableName to
                            // be serialized.
                            dataTable.TableName = PictureEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs whether the query succeeded or threw, and it runs before
                            // the exception moves on to the outer handler. The user-center
                            // connection is still open at that point, so the outer catch can write
                            // its log.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection closes last, after every log write on this call
                    // has been made.
                    dbUserCenter.Close();
                }
            }
            // EndDebug is reached only on the success path and pairs with the stamp taken on
            // entry.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        ///  获取数据表(使用前，请确认好：用户权限、过滤条件、排序)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">列名</param>
        /// <param name="whereSql">条件语句(不含where)，主要用于多表联合查询</param>
        /// <param name="sort">排序码</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Free-form reader: selectField, whereSql and sort are passed to PictureManager as
            // text. whereSql is not checked or parameterized here. A null selectField or whereSql
            // reaches the manager unchanged, and only sort receives a default.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 排序字符串
            if (string.IsNullOrEmpty(sort))
            {
                // A null or empty sort falls back to the sort code column. Example: sort ""
                // becomes PictureEntity.FieldSortCode, while a caller value such as
                // PictureEntity.FieldId is passed on as given.
                sort = PictureEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(PictureEntity.TableName); ;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // String concatenation treats null as empty, so a null selectField or whereSql
                    // simply adds nothing to the audit text. The sort written here is the value
                    // after defaulting, not the raw argument.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetDataTable02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort, MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            // The manager never receives an empty sort from this method, because
                            // the defaulting step ran before any connection was opened.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = PictureEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        ///  获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="selectField">获取列</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Condition-list reader: instead of SQL text, the filter is a list of column/value
            // pairs handed to PictureManager. Sort defaulting works the same way as in the
            // whereSql overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 排序字符串
            if (string.IsNullOrEmpty(sort))
            {
                sort = PictureEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(PictureEntity.TableName); ;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // ConvertUtil.ParametersToString renders the pair list only for the audit
                    // text, and the manager receives the original list object.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetDataTable03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort, MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            // The manager's argument order differs from this method's signature:
                            // selectField comes first, then parameters, then the already-defaulted
                            // sort.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = PictureEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取数据表 (利用存储过程获取分页表，先排序，再选择记录数，后选择页码，确保数据的一致性)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序码 (存储过程分页，不能为空)</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging bypasses PictureManager and calls DbLogic.GetDataTableByPage directly, with
            // the table name and PictureEntity.FieldId as the key column. Unlike the other table
            // readers, this method does not default sort, so whatever sort the caller passes,
            // empty or not, reaches DbLogic as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            DataTable dataTable = new DataTable(PictureEntity.TableName);

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The page index appears in the audit text but the page size does not.
                    // Example: pageIndex 3 with pageSize 20 logs only the 3.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetDataTableByPage01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex, MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // recordCount is an out parameter that only the DbLogic call assigns.
                            // The compiler accepts the method because every path that skips that
                            // assignment ends in a rethrow, never a normal return.
                            dbHelper.Open(this.BusinessDbConnection);

                            // 获取分页
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, PictureEntity.TableName, PictureEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table name is reset after paging as well, so paged and unpaged
                            // results look the same to callers.
                            dataTable.TableName = PictureEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }
        #endregion

        #region public PictureEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 返回图片表实体 
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <returns>图片表实体</returns>
        public PictureEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key through PictureManager.GetEntity and returns
            // whatever the manager gives back for that id. The null start value only satisfies
            // definite assignment, because on success it is always overwritten.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            PictureEntity entity = null;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The id is logged before the lookup, so lookups that throw are still recorded
                    // in the audit log, alongside the exception log written by the catch.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetEntity01，获取实体 Id：" + id, MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return entity;
        }
        #endregion

        #region public PictureEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 返回图片表实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">代码</param>
        /// <returns>图片表实体</returns>
        public PictureEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, except the row is chosen by its code through
            // PictureManager.GetEntityByCode instead of by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            PictureEntity entity = null;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The code is logged before the lookup, so the audit trail records the request
                    // whether or not a matching row exists.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetEntityByCode，获取实体 Code：" + code, MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 获取记录Id
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">代码</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its primary key by asking the manager for the FieldId value of
            // the row where FieldCode equals code. result starts as null but is always replaced by
            // the manager's return value on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            string result = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetIdByCode，根据 Code：" + code + "，获取 Id", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            // GetProperty returns a single string, so if several rows share one
                            // code, only one Id comes back, and the manager decides which one.
                            result = manager.GetProperty(new KeyValuePair<string, object>(PictureEntity.FieldCode, code), PictureEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标列（别名）</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads one column, targetField, from the row whose FieldId equals id. The id is
            // wrapped in a KeyValuePair here so that the same manager overload used by the
            // condition version below is called.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // string.Empty is only the definite-assignment value: every successful path overwrites
            // it and every failing path throws, so callers never receive this initial value.
            string result = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // Both the id and the requested column name go into the audit text, so reads
                    // of individual fields are traceable per column.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField, MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            result = manager.GetProperty(new KeyValuePair<string, object>(PictureEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标列（别名）</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads targetField from the row matching one caller-supplied column/value condition,
            // passing the pair to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            string result = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // parameter.Value.ToString() throws NullReferenceException when the value is
                    // null, so a null-valued condition fails while the audit text is built, before
                    // the business database is opened. Example: Key Code with Value 7 logs as
                    // "Code=7".
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField, MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标列（别名）</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Multi-condition reader: every pair in parameters is passed to the manager in one
            // call, and ParametersToString only formats the pairs for the log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            string result = string.Empty;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // A null parameters list reaches ParametersToString first, so how it is
                    // handled depends on that helper, before any business query runs.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField, MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters on the row with the given id and returns
            // the manager's affected-row count. No transaction is opened. The audit entry is
            // written only if SetProperty returns without throwing, so a failed update leaves only
            // the exception log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            // 日志
                            string message = manager.GetUpdateLog(id, parameters);
                            // GetUpdateLog runs before SetProperty, so the message is built from
                            // the row as it stands before the write. Swapping these two calls
                            // would change what the message is computed from.
                            result = manager.SetProperty(id, parameters);
                            // 保存日志
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetProperty01，更新数据 (Id:" + id + ")：" + message, MethodInfo.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds one Id by a single condition and then updates that row. The lookup and the
            // update are separate manager calls with no transaction around them.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            // Only the single Id returned by GetProperty is updated, even if the
                            // condition matches more rows. Whatever value GetProperty returns when
                            // nothing matches is passed on to GetUpdateLog and SetProperty as it
                            // is.
                            string id = manager.GetProperty(whereParameter, PictureEntity.FieldId);
                            // 日志
                            string message = manager.GetUpdateLog(id, parameters);

                            // The affected count belongs to that one Id, so this overload never
                            // reports the combined count for several matching rows.
                            result = manager.SetProperty(id, parameters);

                            // 保存日志
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetProperty02，更新(Id:" + id + ")：" + message, MethodInfo.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching whereParameters, one Id at a time, and returns the sum of
            // the per-row counts. Example: three matching Ids, each update reporting 1, give 3. If
            // there is no match, the result is 0 and no audit entry is written.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            string[] ids = manager.GetProperties(whereParameters, PictureEntity.FieldId);

                            // No transaction is opened here. If the update for the third Id
                            // throws, the first two updates stay in the database and their audit
                            // entries remain, and the exception leaves the method without
                            // returning the partial count.
                            foreach (string id in ids)
                            {
                                // 日志
                                string message = manager.GetUpdateLog(id, parameters);
                                // Each Id gets its own GetUpdateLog message and its own audit
                                // entry, so the log holds one line per updated row rather than one
                                // summary.
                                result += manager.SetProperty(id, parameters);

                                // 保存日志
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetProperty03，更新(id:" + id + ")：" + message, MethodInfo.GetCurrentMethod());
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">键名</param>
        /// <param name="values">键值集合</param>
        /// <param name="parameter">多参数组合</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Finds the Ids whose column name equals any of values, then applies the single
            // column/value pair in parameter to each of them. All of this happens in one business
            // transaction, so the updates are committed together after the loop or rolled back
            // together by the catch.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // 开始事务
                            dbHelper.BeginTransaction();
                            // The manager works through the same helper that owns the transaction,
                            // so the lookup and the updates that follow run on that transactional
                            // connection.
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            // The Id lookup runs after BeginTransaction, so the set of Ids is read
                            // on the same connection that then performs the writes.
                            string[] ids = manager.GetProperties(name, values, PictureEntity.FieldId);

                            // Audit entries are written per Id through dbUserCenter, which is not
                            // part of the business transaction. If a later update throws and the
                            // business changes are rolled back, the entries already written for
                            // earlier Ids stay.
                            foreach (string id in ids)
                            {
                                // 日志
                                string message = manager.GetUpdateLog(id, parameter);
                                // result adds up each row's count. Example: two Ids reporting 1
                                // each return 2, but only after CommitTransaction succeeds.
                                result += manager.SetProperty(id, parameter);

                                // 保存日志
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetProperty04，更新(id:" + id + ")：" + message, MethodInfo.GetCurrentMethod());
                            }

                            // 提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 回滚事务
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">键名</param>
        /// <param name="values">键值集合</param>
        /// <param name="parameters">多参数组合</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Applies a list of column/value pairs to many rows in one transaction, and lets the
            // caller pass Ids directly. When name is "id" in any letter case, values are taken as
            // the Ids themselves and no lookup query runs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // 开始事务
                            dbHelper.BeginTransaction();
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            string[] ids = null;
                            // ToLower makes the check ignore case, so "ID" and "Id" take the
                            // direct branch as well. A null name throws NullReferenceException
                            // here, inside the transaction, and the catch rolls back and rethrows.
                            if (name.ToLower() != "id")
                            {
                                // For any other column name, the Ids come from a lookup on the
                                // transactional connection, in the same way as the single-pair
                                // overload.
                                ids = manager.GetProperties(name, values, PictureEntity.FieldId);
                            }
                            else
                            {
                                // Each value is turned into text with ToString, and null entries
                                // stay null. Example: values {5, "a7", null} become ids {"5",
                                // "a7", null}, and each of them, the null one included, is then
                                // passed to GetUpdateLog and SetProperty.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }

                            // An empty ids array skips the loop, commits a transaction that holds
                            // no writes, and returns 0.
                            foreach (string id in ids)
                            {
                                // 日志
                                string message = manager.GetUpdateLog(id, parameters);
                                // The whole parameters list is applied to each Id, so every
                                // matched row receives the same set of column values.
                                result += manager.SetProperty(id, parameters);

                                // 保存日志
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetProperty05，更新(id:" + id + ")：" + message, MethodInfo.GetCurrentMethod());
                            }

                            // 提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 回滚事务
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">源键值集合</param>
        /// <param name="updateField">更新属性</param>
        /// <param name="updateValues">目标键值集合</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids and updateValues by position and writes updateField on each row, so ids[i]
            // receives updateValues[i]. Example: ids {a, b} with values {1, 2} set row a to 1 and
            // row b to 2, and the method returns the sum of the two affected counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            int count = 0;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            // The length check runs before BeginTransaction, so a mismatch throws
                            // before any row is touched. A null ids or updateValues array makes
                            // the Length access throw NullReferenceException instead.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                                throw ex;
                            }

                            //开始事务
                            dbHelper.BeginTransaction();

                            // 批量更新
                            int index = 0;
                            // index advances in step with the foreach, so it always points at the
                            // updateValues slot for the current id, and the length check above
                            // keeps it in range.
                            foreach (string id in ids)
                            {
                                // 日志
                                string message = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));

                                // Each write passes a single KeyValuePair, so only updateField
                                // changes on that row. Duplicate ids are written once per
                                // occurrence, and the last occurrence's value is the one left on
                                // the row.
                                count += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                index++;
                            }

                            // A single summary entry follows the loop and lists all ids and all
                            // values in order. It is written before the commit through the
                            // separate user-center connection, so it stays even if
                            // CommitTransaction then throws.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）", MethodInfo.GetCurrentMethod());

                            //提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //回滚事务
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return count;
        }
        #endregion

        #region int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">源键值集合</param>
        /// <param name="updateField">更新属性</param>
        /// <param name="updateValues">目标键值集合</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Uses the same positional pairing as SetBatchProperties, but each row is chosen by
            // its code through the manager's condition-based SetProperty. There is no prior Id
            // lookup and no per-row change message, and the sum of the manager's counts is
            // returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            int result = 0;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The manager is created before BeginTransaction, and it uses the same
                            // helper object, so its writes in the loop run after the transaction
                            // has started.
                            PictureManager manager = new PictureManager(dbHelper, userInfo);
                            //开始事务
                            dbHelper.BeginTransaction();

                            // 批量更新
                            int index = 0;
                            // Lengths are not compared here. If updateValues is shorter than
                            // codes, updateValues[index] throws IndexOutOfRangeException at the
                            // first missing slot and the transaction is rolled back. Values beyond
                            // codes.Length are never applied, though the summary log still lists
                            // them.
                            foreach (string code in codes)
                            {
                                // Both arguments are KeyValuePairs: the first selects rows by
                                // FieldCode and the second names the single column and value to
                                // write. Example: code X1 with value 9 writes 9 into updateField
                                // on the row or rows coded X1.
                                result += manager.SetProperty(new KeyValuePair<string, object>(PictureEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                index++;
                            }

                            // As in SetBatchProperties, the summary entry is written before commit
                            // and outside the business transaction.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）", MethodInfo.GetCurrentMethod());

                            //提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //回滚事务
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列值</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns targetField values for all rows whose fieldName equals any of values. result
            // is declared without a value, and the compiler accepts this because every path that
            // skips the assignment ends in a throw.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            string[] result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The whole values array is written into the audit text, so a long list
                    // produces a long entry, and a null array throws in string.Join before the
                    // business database is opened.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField, MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            // The array comes straight from the manager. Its order and length
                            // follow the manager's query and need not match the order of values.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Condition-list version of GetProperties. Here result starts as null, but on success
            // the manager's array always replaces it, so null is not returned from a completed
            // call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            string[] result = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField, MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, PictureEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增图片表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">图片表实体</param>
        /// <param name="statusCode">输出状态码</param>
        /// <param name="statusMessage">输出状态描述</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, PictureEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity without a transaction and returns the key that AddEntity reports.
            // statusCode gets an early empty value, while statusMessage has none: the compiler
            // only requires out parameters at a normal return, and that happens only after the
            // inner try has assigned both.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);
                            // 生成新增ID
                            result = manager.AddEntity(entity);
                            // statusCode is the OKAdd enum member turned into text, and
                            // GetStateMessage looks up the message for that text using the same
                            // manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The audit entry follows the insert so that it can carry the new key.
                            // A failed insert leaves no Add entry, only the exception log.
                            statusMessage = manager.GetStateMessage(statusCode);

                            // 保存日志
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "Add，新增实体(Id:" + result + ")", MethodInfo.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, PictureEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新图片表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">图片表实体</param>
        /// <param name="statusCode">输出状态码</param>
        /// <param name="statusMessage">输出状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, PictureEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity, returns the manager's affected-row count, and records a change
            // description in the audit log once the update has succeeded.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            int result = 0;
            statusCode = string.Empty;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // 获取更新日志
                    string log = string.Empty;
                    // log is declared outside the business using block so that the audit write
                    // placed after the inner finally can still read it.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);
                            // GetUpdateLog runs before UpdateEntity, so the description is
                            // computed from the stored row before it is overwritten.
                            log = manager.GetUpdateLog(entity);

                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // After this Close, control continues to the audit write only if the
                            // try finished normally, because the catch always rethrows. The entry
                            // is therefore written after the business connection has already
                            // closed.
                            dbHelper.Close();
                        }

                        // 保存日志
                        BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "Update，更新日志(Id:" + entity.Id + ")：" + log, MethodInfo.GetCurrentMethod());
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Sets the deletion flag on one row by Id and returns the manager's count. The audit
            // entry is written before the change, so a request that later fails is still recorded.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            int ret = 0;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetDeleted01，设置删除标志(Id:" + id + ")", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            // There is no transaction here, and the single manager call is the
                            // only business write.
                            ret = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return ret;
        }

        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Flags the rows matching one column/value pair. As with the single-condition
            // GetProperty, a null Value throws while the audit text is built, before the business
            // database is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            int ret = 0;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetDeleted02，设置删除标志，条件：" + parameter.Key + "=" + parameter.Value.ToString(), MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            // The pair goes to the manager unchanged, so every row that matches
                            // the condition is affected in one manager call, not one Id at a time.
                            ret = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return ret;
        }

        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Multi-condition version: all pairs go to the manager in one SetDeleted call, and
            // ParametersToString is used only for the audit text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            int ret = 0;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetDeleted03，设置删除标志：" + ConvertUtil.ParametersToString(parameters), MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);

                            ret = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return ret;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">代码</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves the code to one Id with the manager's GetIdByCode, flags that Id, and then
            // writes an audit entry that shows the resolved Id instead of the code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            int ret = 0;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);
                            // Only one Id is used even when several rows share the code. The
                            // lookup and the flag change are separate calls with no transaction
                            // around them.
                            string id = manager.GetIdByCode(code);

                            // The audit entry comes after SetDeleted, so it appears only if the
                            // flag change returned without throwing.
                            ret = manager.SetDeleted(id);
                            // 保存日志
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetDeletedByCode，设置删除标志(Id:" + id + ")", MethodInfo.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return ret;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, PictureEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增图片表集合
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">图片表实体集合</param>
        /// <param name="statusCode">输出状态码</param>
        /// <param name="statusMessage">输出状态描述</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, PictureEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts all entities in one transaction and returns only the key of the last one
            // added; the earlier keys appear only in the per-entity audit entries. Example: three
            // entities return the third key. An empty array runs no insert, returns string.Empty
            // and still reports OKAdd.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // 开启事务
                            dbHelper.BeginTransaction();
                            PictureManager manager = new PictureManager(dbHelper, userInfo);
                            // A null entities array throws NullReferenceException inside the try,
                            // so the transaction is rolled back before the exception leaves. Audit
                            // entries written for earlier entities stay even when a later insert
                            // fails and the inserts are rolled back.
                            foreach (PictureEntity entity in entities)
                            {
                                // 生成新增ID
                                result = manager.AddEntity(entity);
                                // 保存日志
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "BatchAdd，批量新增实体(Id:" + result + ")", MethodInfo.GetCurrentMethod());
                            }
                            // The status is set once, after every AddEntity call has returned, so
                            // it describes the batch as a whole and is assigned before the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // 提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //回滚事务
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, PictureEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新图片表集合
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">图片表实体集合</param>
        /// <param name="statusCode">输出状态码</param>
        /// <param name="statusMessage">输出状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, PictureEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity inside one transaction and returns the sum of the counts.
            // Example: three entities each reporting 1 give 3, returned only after the commit
            // succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            int result = 0;
            statusCode = string.Empty;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // 开启事务
                            dbHelper.BeginTransaction();
                            PictureManager manager = new PictureManager(dbHelper, userInfo);
                            foreach (PictureEntity entity in entities)
                            {

                                // The change description is taken before each UpdateEntity and
                                // logged right after it, so each audit entry pairs one entity Id
                                // with its own description. Entries for earlier entities stay if a
                                // later one fails and the updates are rolled back.
                                string log = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "BatchUpdate，批量更新实体(Id:" + entity.Id + ")：" + log, MethodInfo.GetCurrentMethod());
                            }
                            // Like BatchAdd, this sets the status once for the whole batch rather
                            // than per entity.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // 提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //回滚事务
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id 数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Flags all the given Ids with one manager call inside a transaction. The audit entry
            // listing the Ids is written before the change, so it stays even when the change is
            // rolled back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            int result = 0;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // string.Join throws ArgumentNullException for a null ids array here, before
                    // the business connection is opened, and the outer catch logs and rethrows it.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids), MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);
                            // 开启事务
                            dbHelper.BeginTransaction();
                            // The whole array goes to the manager in a single call, so the
                            // returned count is the manager's total for all the Ids together.
                            result = manager.SetDeleted(ids);
                            // 提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //回滚事务
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">代码数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Converts codes to Ids with GetProperties on FieldCode, flags those Ids inside a
            // transaction, and logs the resolved Ids after the commit, so the audit entry lists
            // Ids rather than codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            int result = 0;

            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            PictureManager manager = new PictureManager(dbHelper, userInfo);
                            // The code-to-Id lookup runs before BeginTransaction, so it is not
                            // part of the transaction that then applies the flags.
                            string[] ids = manager.GetProperties(PictureEntity.FieldCode, codes, PictureEntity.FieldId);
                            // 开启事务
                            dbHelper.BeginTransaction();
                            // The audit entry is written only after CommitTransaction returns. If
                            // the commit throws, this batch leaves no audit entry, only the
                            // exception log.
                            result = manager.SetDeleted(ids);
                            // 提交事务
                            dbHelper.CommitTransaction();

                            // 保存日志
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "BatchDeleteByCodes，批量设置删除标志 Ids：" + string.Join(",", ids), MethodInfo.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            //回滚事务
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion
    }
}
