/*
 * Serves room type records from the business database as a service, one read, update, insert or
 * soft delete per public method. Each call starts a debug timer and writes a text log line. It
 * then opens a user center helper for audit and exception records, and inside it a business helper
 * on which a RoomTypeManager does the work. Paging is the exception: it goes to DbLogic instead of
 * the manager. Both helpers close in finally blocks, and failures are recorded through the user
 * center helper and rethrown. Writes that begin a transaction do so only on the business helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// RoomTypeService
    /// 房间类型
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class RoomTypeService : MarshalByRefObject, IRoomTypeService, IRoomTypeServiceAuto
    {
        /// <summary>
        /// Service label passed to every BaseLogManager entry and embedded in the text log lines,
        /// so changing it changes the service name recorded in all of them.
        /// </summary>
        private string serviceName = "RoomType";

        /// <summary>
        /// Connection string for the database that receives audit entries and exception records. It
        /// is read from BaseSystemInfo once, when the instance is constructed, so a later change to
        /// BaseSystemInfo does not reach an instance that already exists.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Connection string for the database holding the room type rows. Every RoomTypeManager and
        /// the DbLogic paging call below run on a helper opened with this value.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="fieldName">列名称</param>
        /// <param name="values">列值数据</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Created empty and named up front. The manager's result replaces it, and the table
            // name is then set again before the table is returned.
            DataTable dt = new DataTable(RoomTypeEntity.TableName);
            // StartDebug hands back a start marker that EndDebug consumes at the end. An exception
            // leaves the method before EndDebug, so only successful calls are closed out this way.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // A null userInfo fails on RealName, and a null values array makes string.Join throw
            // ArgumentNullException. Either failure happens here, before any connection is opened
            // or any audit entry is written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Outer helper on the user center database. It carries the audit entry and every
            // exception record, and its finally closes it whether or not the business work
            // succeeds.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // For this read the audit entry is written before the query runs, so the
                    // request is recorded even when the query then fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    // Business helper nested inside the user center block. The user center
                    // connection therefore stays open for the whole query, and its exception
                    // logging remains usable in the inner catch.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // Selects rows whose fieldName value is in values. The order is always
                            // FieldSortCode, since this overload takes no sort argument from the
                            // caller.
                            dt = myManager.GetDataTable(fieldName, values, RoomTypeEntity.FieldSortCode);
                            // Names the returned table RoomTypeEntity.TableName whatever name the
                            // manager's table had.
                            dt.TableName = RoomTypeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The user center helper is still open at this point because its own
                            // finally runs only after this inner block has ended.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both success and failure, before
                            // the user center helper is closed in the outer finally.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also receives exceptions rethrown by the inner catch, so a failure in the
                    // business query reaches LogException from both catch blocks.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Reached only when both blocks completed without an exception, which pairs this
            // EndDebug with the StartDebug above.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="selectField">需要返回的列，格式：列1,列2，如果为空，返回当前类所有公共的属性</param>
        /// <param name="whereSql">SQL的查询条件，格式：属性名1=值 + 关系 + 属性名1=值。关系：AND或OR</param>
        /// <param name="sort">排序，格式： 列1 asc ，列2 desc</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            DataTable dt = new DataTable(RoomTypeEntity.TableName);
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // String concatenation turns null selectField, whereSql or sort into empty text, so a
            // call with all defaults still logs without throwing; only a null userInfo fails here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so results always carry an order.
            // For example, sort = "" becomes FieldSortCode, while a caller value such as "SortCode
            // desc" passes through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = RoomTypeEntity.FieldSortCode;
            }
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Audit entry written before the query, as in the fieldName/values overload,
                    // under its own operation label.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // selectField and whereSql go to the manager unchanged, including
                            // null. whereSql is condition text in the format described above, and
                            // sort has already been defaulted.
                            dt = myManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = RoomTypeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">需要返回的列，格式：列1,列2，如果为空，返回当前类所有公共的属性</param>
        /// <param name="sort">排序，格式： 列1 asc ，列2 desc</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the whereSql overload, except the conditions arrive as a list of
            // column/value pairs instead of condition text.
            DataTable dt = new DataTable(RoomTypeEntity.TableName);
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pair list for the log line only. The list
            // itself is what reaches the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Empty or null sort defaults to FieldSortCode, exactly as in the whereSql overload.
            if (string.IsNullOrEmpty(sort))
            {
                sort = RoomTypeEntity.FieldSortCode;
            }
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // The manager takes selectField, parameters and sort in that order,
                            // which differs from this method's own parameter order; keep this
                            // mapping if either signature changes.
                            dt = myManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = RoomTypeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">返回列集</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the GetDataTable overloads, this method leaves sort undefaulted and passes it
            // to the paging call exactly as given.
            DataTable dt = new DataTable(RoomTypeEntity.TableName);
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log line records the page index but not the page size.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging goes straight to DbLogic rather than through RoomTypeManager.
                            // The table and FieldId are named explicitly as the key column.
                            // recordCount receives the total the paging call reports, and
                            // pageIndex, pageSize, selectField, whereSql and group are passed
                            // through unchanged.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, RoomTypeEntity.TableName, RoomTypeEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table name is reset after the DbLogic call, matching the other
                            // table-returning methods.
                            dt.TableName = RoomTypeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="id">主键Id</param>
        /// <returns></returns>
        public RoomTypeEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads a single RoomTypeEntity by primary key through the manager, following the same
            // two-helper pattern as the table reads.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager returns. On an exception the method throws instead of
            // returning, so null here is only what GetEntity itself gives back.
            RoomTypeEntity entity = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup, so failed lookups are recorded as
                    // well.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // The id string is handed to the manager as is; no trimming or
                            // validation happens in this method.
                            entity = myManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public RoomTypeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same shape as GetEntity, but the row is located by its code value instead of its
            // primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            RoomTypeEntity entity = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Audit label for the by-code entity lookup, written before the business
                    // connection is opened.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // The returned entity is whatever GetEntityByCode yields for this
                            // code, and it is passed straight back to the caller.
                            entity = myManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取 Id
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Turns a code into an Id with a single-column lookup instead of loading the whole
            // entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Initial null is replaced by the manager's result once the lookup runs.
            string Id = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // Builds a FieldCode = code condition and asks the single-pair
                            // GetProperty for the FieldId column. Only one string comes back, so
                            // at most one Id is returned for the code.
                            Id = myManager.GetProperty(new KeyValuePair<string, object>(RoomTypeEntity.FieldCode, code), RoomTypeEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Id;
        }

        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Code-to-name counterpart of GetIdByCode, reading FieldName instead of FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string Name = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // Same single-pair lookup as GetIdByCode, with the target column
                            // switched to FieldName.
                            Name = myManager.GetProperty(new KeyValuePair<string, object>(RoomTypeEntity.FieldCode, code), RoomTypeEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Name;
        }

        /// <summary>
        /// 按 Id 获取 Name
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="Id">Id</param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Id-to-name lookup. It mirrors GetNameByCode, with the condition on FieldId instead
            // of FieldCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string Name = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // The condition key is FieldId, so the Id value supplied by the caller
                            // selects the row whose FieldName is returned.
                            Name = myManager.GetProperty(new KeyValuePair<string, object>(RoomTypeEntity.FieldId, Id), RoomTypeEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return Name;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">获取属性所在的数据列</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generic single-column read by primary key, with the column to read chosen by the
            // caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both id and targetField go into the log text as given; a null id simply logs as
            // empty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string propertyValue = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // Wraps id as a FieldId condition and delegates to the single-pair
                            // GetProperty. This is the pair overload below with the key column
                            // fixed, and targetField may name any column.
                            propertyValue = myManager.GetProperty(new KeyValuePair<string, object>(RoomTypeEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="parameter">参数键值对</param>
        /// <param name="targetField">获取属性所在的数据列</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column from the row matched by a caller-supplied column/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated for the log line, so a pair with a null
            // Value throws NullReferenceException here, before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string propertyValue = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // The condition pair and target column go to the manager untouched;
                            // this method only adds logging and connection handling.
                            propertyValue = myManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="parameters">参数键值对集合</param>
        /// <param name="targetField">获取属性所在的数据列</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Multi-condition variant of GetProperty: every pair in parameters forms part of the
            // lookup condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string propertyValue = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // Returns a single string even when several conditions are given. For
                            // all matching values, use GetProperties with the same parameter list.
                            propertyValue = myManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }

        /// <summary>
        /// 根据id设置列值
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="id">预更新id</param>
        /// <param name="parameters">预更新的参数</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters on the row with this id and returns the
            // manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Write methods do not write an audit entry up front; they log after the
                    // change so the entry can include the update log text.
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // GetUpdateLog is called before SetProperty, so whatever it reads from
                            // the stored row is read before the change is applied. Swapping the
                            // two calls would build the log from the row after the change.
                            string updateLog = myManager.GetUpdateLog(id, parameters);
                            // A single manager call with no transaction opened in this method.
                            count = myManager.SetProperty(id, parameters);
                            // Reached only if the update did not throw, so failed updates leave no
                            // audit entry, only the exception record.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="whereParameter">条件的参数</param>
        /// <param name="parameters">参数列表</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves a condition to one Id, then updates that row with the same steps as the
            // id-based SetProperty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // Only one Id string comes back from GetProperty, so at most the row
                            // with that Id is updated. This differs from the list-condition
                            // overload, which updates every matching Id.
                            string id = myManager.GetProperty(whereParameter, RoomTypeEntity.FieldId);
                            // Update log for the resolved Id, captured before the write just as in
                            // the id-based overload.
                            string updateLog = myManager.GetUpdateLog(id, parameters);
                            count = myManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="whereParameters">条件参数列表</param>
        /// <param name="parameters">参数列表</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of conditions, one row at a time, with a separate
            // audit entry per row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // No transaction is started in this overload. Each row's SetProperty stands on
                    // its own, and rows already updated when a later one fails are not rolled back
                    // by this method.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // GetProperties returns all matching Ids. count sums the per-row
                            // results, so three matching rows each reporting 1 give 3, and an
                            // empty match leaves count at 0 and writes no audit entry.
                            string[] ids = myManager.GetProperties(whereParameters, RoomTypeEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Per-row update log, taken before the row's own SetProperty call.
                                string updateLog = myManager.GetUpdateLog(id, parameters);
                                count += myManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">参数</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Updates one column/value pair on every row whose name column is in values, all
            // inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join renders null elements of values as empty text but throws
            // ArgumentNullException when values itself is null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction spans the Id lookup and every update.
                            // CommitTransaction is reached only after the whole loop, and any
                            // exception in between goes to RollbackTransaction in the catch.
                            dbHelper.BeginTransaction();
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // Resolves matching Ids first, then updates each one by Id, so the
                            // condition column can be any column the manager accepts as name.
                            string[] ids = myManager.GetProperties(name, values, RoomTypeEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Single-pair overload of GetUpdateLog, matching the single pair
                                // passed to SetProperty on the next line.
                                string updateLog = myManager.GetUpdateLog(id, parameter);
                                count += myManager.SetProperty(id, parameter);
                                // Audit entries go through the user center helper, a different
                                // connection from the one holding the transaction, so they are
                                // outside the rollback.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after every matching row was updated and audited
                            // without an exception.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">参数列表</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the single-pair version above, but applies a whole parameter list to each
            // selected row inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join on an object array renders each element with ToString, and null elements
            // as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            string[] ids = null;
                            // A name equal to "id" in any letter case skips the lookup and treats
                            // values as the Ids themselves. For example, "ID" with {7, null} gives
                            // {"7", null}, and both go straight to SetProperty; "Code" with
                            // {"A01"} resolves Ids via GetProperties first.
                            if (name.ToLower() != "id")
                                ids = myManager.GetProperties(name, values, RoomTypeEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each Id gets its own update log, update and audit entry, and count
                            // accumulates the per-row results.
                            foreach (string id in ids)
                            {
                                string updateLog = myManager.GetUpdateLog(id, parameters);
                                count += myManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit follows the loop, so either every listed row's update goes
                            // through the commit or the catch rolls the business transaction back.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="ids">源键</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列的对应的值</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets one column to a different value on each listed Id, pairing the arrays by
            // position inside a single transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log line, so a null ids or updateValues throws
            // ArgumentNullException here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // A start marker is written to the audit log before any checks; per-row
                    // entries follow inside the loop.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // Positional pairing requires equal lengths: ids[i] receives
                            // updateValues[i]. For example, ids {"1","2"} with updateValues {"A"}
                            // fails here, before BeginTransaction, so no row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception myEx = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, myEx);
                                throw myEx;
                            }
                            // The transaction begins only after the length check and covers every
                            // per-row update in the loop.
                            dbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids; both advance
                            // once per row.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Update log for the single column being changed on this Id, built
                                // before the write.
                                string updateLog = myManager.GetUpdateLog(id,
                                    new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each row's SetProperty result is added to count; for example, 2
                                // Ids each reporting 1 give a return value of 2.
                                count += myManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            // Commit happens only after every pair was applied; an exception in
                            // any iteration leads to the rollback in the catch.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 按编号批量更新属性
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="codes">源编号</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列的对应的值</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Code-keyed counterpart of SetBatchProperties: codes[i] pairs with updateValues[i],
            // all within one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start marker here, unlike SetBatchProperties; audit entries are written
                    // only per code inside the loop.
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // The transaction is begun after the manager is created and before the
                            // first update.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            // There is no length check before this loop. A shorter updateValues
                            // makes updateValues[i] throw IndexOutOfRangeException and roll back
                            // the codes already updated, while extra values are ignored; for
                            // example, 3 codes and 2 values fail on the third code.
                            foreach (string code in codes)
                            {
                                // Updates through the FieldCode condition directly, with no Id
                                // lookup. That is why no update log is produced here and the audit
                                // text records code, field and new value instead.
                                count += myManager.SetProperty(new KeyValuePair<string, object>(RoomTypeEntity.FieldCode, code),
                                                      new KeyValuePair<string, object>(updateField, updateValues[i]));

                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName,
                                                            "按编号设置批量属性",
                                                            System.Reflection.MethodBase.GetCurrentMethod(),
                                                            "更新：Code(" + code + ")，字段（" + updateField + ("）：" + updateValues[i]));
                                // Keeps i aligned with the current code so the next iteration
                                // reads the matching value.
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标列</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField value of every row whose fieldName is in values, as a string
            // array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException for a null values array, so such a call
            // fails before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] propertyValues = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // The array comes straight from the manager; this method neither
                            // filters nor reorders it.
                            propertyValues = myManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }

        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="whereParameters">条件参数列表</param>
        /// <param name="targetField">目标列</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // List-condition variant of GetProperties, the same lookup SetProperty03 uses to find
            // its Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] propertyValues = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // Each pair in whereParameters is passed to the manager as one
                            // condition, and the manager's array is returned unchanged.
                            propertyValues = myManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="entity"></param>
        /// <param name="statusCode">The status code.</param>
        /// <param name="statusMessage">The status message.</param>
        /// <returns></returns>
        public string Add(BaseUserInfo userInfo, RoomTypeEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and reports success through statusCode and statusMessage.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts empty and becomes the Id returned by AddEntity. The empty start value reaches
            // the caller only if the method returns without the insert assigning it, which the try
            // blocks rule out.
            string id = string.Empty;
            // statusCode is set to empty first, while statusMessage is assigned only on success. A
            // failure leaves through an exception, so neither out value reaches the caller as a
            // success result.
            statusCode = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // A single insert with no explicit transaction in this method; the Id
                            // it returns is also used in the audit text.
                            id = myManager.AddEntity(entity);
                            // The enum member name becomes the status code string, and
                            // GetStateMessage turns that code into the message sent back.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = myManager.GetStateMessage(statusCode);
                            // Audit entry written after the insert, so failed inserts leave only
                            // an exception record.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="entity"></param>
        /// <param name="statusCode">The status code.</param>
        /// <param name="statusMessage">The status message.</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, RoomTypeEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity. count is the manager's result, and the status values are filled
            // as in Add.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int count = 0;
            statusCode = string.Empty;
            // Holds the update log so it can be captured before UpdateEntity and written into the
            // audit entry afterwards.
            string updateLog = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // Captured before UpdateEntity, so whatever GetUpdateLog reads from
                            // the stored row is read before the update is applied.
                            updateLog = myManager.GetUpdateLog(entity);
                            count = myManager.UpdateEntity(entity);
                            // OKUpdate is set whenever UpdateEntity returns without throwing,
                            // whatever count it returns, including 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = myManager.GetStateMessage(statusCode);
                            // entity.Id is converted with ToString for the audit text, so the
                            // audit entry needs a non-null Id on the entity.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 根据Id 置删除状态
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row as deleted through the manager's SetDeleted rather than removing it
            // outright, and returns the manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // For the delete methods that take an id or condition, the audit entry is
                    // written before the change, so an attempt is recorded even if it then fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // Passes false as the second argument, as do the list-condition and
                            // id-array calls below; the single-pair and by-code variants call the
                            // array overload without it.
                            count = myManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 按条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="parameter">条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Soft-deletes the rows matched by one column/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs for the log line, so a null Value throws
            // NullReferenceException before any connection or audit entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // The single pair is wrapped into a one-element array to reach the
                            // manager's array-of-conditions overload.
                            count = myManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 按条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="parameters">条件列表</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Soft-deletes the rows that match all of the given conditions, using the list
            // overload of the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The audit text repeats the rendered condition list, so the audit entry shows
                    // exactly which conditions were requested.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // The list is passed through with false as the second argument,
                            // matching the id-based SetDeleted above.
                            count = myManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Soft-deletes by code, building a FieldCode condition instead of resolving an Id
            // first.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // One-element condition array on FieldCode; every row carrying this
                            // code is covered by the same call.
                            count = myManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(RoomTypeEntity.FieldCode, code) });
                            // Unlike the other single-row SetDeleted variants, the audit entry
                            // comes after the change, so it exists only when the delete succeeded.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, RoomTypeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one business transaction and returns the Id of the last one
            // inserted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each insert, so three entities return the third one's Id. An empty
            // array returns string.Empty with statusCode OKAdd.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is created and covers
                            // every AddEntity call in the loop.
                            dbHelper.BeginTransaction();
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // A null entities array throws when the loop starts, which leads to
                            // the rollback in the catch.
                            foreach (RoomTypeEntity entity in entities)
                            {
                                id = myManager.AddEntity(entity);
                                // Per-entity audit entries go through the user center helper,
                                // outside the transaction begun on dbHelper, so the rollback in
                                // the catch does not apply to them.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            // Status values are filled after the loop but before the commit, so
                            // they describe the whole batch rather than any single insert.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = myManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, RoomTypeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one business transaction; count is the sum of the
            // UpdateEntity results.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int count = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            foreach (RoomTypeEntity entity in entities)
                            {
                                // Each entity's update log is taken before its own UpdateEntity
                                // call, as in the single Update method.
                                string updateLog = myManager.GetUpdateLog(entity);
                                // count accumulates across entities; for example, two entities
                                // each reporting 1 give 2.
                                count += myManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = myManager.GetStateMessage(statusCode);
                            // Committed only after every entity was updated and audited; a failure
                            // on any entity rolls back the business transaction.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="ids">Id列表</param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Soft-deletes all listed Ids with one manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException for a null ids array, so such a call fails
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int count = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The audit entry lists every requested Id and is written before the change.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // The transaction wraps a single SetDeleted call that receives the
                            // whole array, so count is whatever that call reports for the full
                            // set.
                            dbHelper.BeginTransaction();
                            count = myManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 按编号批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户 信息</param>
        /// <param name="codes">编号列表</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids, then soft-deletes those Ids inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int count = 0;
            // Declared before the helpers so it can hold the Ids resolved inside the business
            // block; the audit entry also lists these Ids.
            string[] ids = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RoomTypeManager myManager = new RoomTypeManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it is not part of the
                            // transaction. Codes with no matching row simply add no Id.
                            ids = myManager.GetProperties(RoomTypeEntity.FieldCode, codes, RoomTypeEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // Deletes by the resolved Ids, with false as the second argument, like
                            // BatchSetDelete.
                            count = myManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Written after the commit, so the audit entry exists only for a
                            // completed batch and lists the resolved Ids rather than the codes the
                            // caller sent.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // count is the manager's result for the resolved Ids, which can be smaller than the
            // number of codes when some codes matched no row.
            return count;
        }
    }
}
