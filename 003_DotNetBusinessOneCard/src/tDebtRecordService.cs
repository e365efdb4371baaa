/*
 * Exposes the tDebtRecord table as service operations: reading tables, pages, entities and column
 * values, updating columns, inserting, updating and changing delete flags. Each public method
 * starts a debug timer and writes a text log line. It then opens a user-center connection for
 * audit and exception logging, opens a separate business connection, builds a tDebtRecordManager
 * on it and delegates the work, closing both connections in finally blocks. Methods that call
 * BeginTransaction commit after all their writes and roll back on any exception, but audit entries
 * go through the user-center connection and stay. ServiceBehavior makes WCF return exception
 * details inside faults.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.ServiceModel;
    using System.Reflection;

    /// <summary>
    /// tDebtRecord
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class tDebtRecordService : MarshalByRefObject, ItDebtRecordService, ItDebtRecordServiceAuto
    {
        /// <summary>
        /// Service label passed to every BaseLogManager audit entry and embedded in most text log
        /// lines, so entries from this class can be told apart from those of other services.
        /// </summary>
        private string serviceName = "tDebtRecord";

        /// <summary>
        /// Connection string for the user-center database, read from BaseSystemInfo once when the
        /// service instance is constructed; a later change to BaseSystemInfo is not seen by an
        /// existing instance. Every method opens its user-center helper with this string, and that
        /// connection carries audit entries and exception logging rather than tDebtRecord data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        
        /// <summary>
        /// Connection string for the database holding the tDebtRecord table, captured the same way
        /// at construction; the database type, by contrast, is read from
        /// BaseSystemInfo.BusinessDbType on each call when the helper is created.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取数据表数据
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">字段的值</param>
        /// <returns>DataTable.</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns an integer start marker that EndDebug takes back at the end of
            // the method; because EndDebug sits after the using block, it is not called when an
            // exception escapes, so only successful calls finish their debug timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Built before any connection is opened, so bad arguments fail here: a null values
            // array makes string.Join throw ArgumentNullException, and a null userInfo throws
            // NullReferenceException on RealName. Example: fieldName Code with values A and B logs
            // the condition as Code in (A,B).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder named after the entity table; on the success path it is replaced by the
            // manager's result, so callers receive the manager's table rather than this instance.
            DataTable dataTable = new DataTable(tDebtRecordEntity.TableName);
            // The helper class comes from the configured user-center database type; the using
            // block disposes it after the finally has closed it, whether or not an exception
            // escapes.
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first because the audit entry below and
                    // the exception logging in both catch blocks are given this helper.
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the query runs, so the read is recorded
                    // even when the query later fails.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                        // A second, independent helper for the business database; the query runs
                        // on this connection, and its own finally closes it before control returns
                        // to the outer block.
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                // A fresh manager is created per call and bound to this business
                                // connection and the caller's userInfo, so no manager state
                                // carries over from one service call to the next.
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // The string[] is passed as object[] through array covariance, so
                                // the manager sees the same array object; storing a non-string
                                // element into it would throw ArrayTypeMismatchException. This
                                // overload fixes the sort order to
                                // tDebtRecordEntity.FieldSortCode.
                                dataTable = tDebtRecordManager.GetDataTable(fieldName, (object[])values, tDebtRecordEntity.FieldSortCode);
                                // The name is set again after the query so the returned DataTable
                                // carries the entity table name whatever the manager assigned; a
                                // DataTable without a name cannot be serialized, which matters
                                // because this class answers WCF calls.
                                dataTable.TableName = tDebtRecordEntity.TableName;
                            }
                            catch (Exception ex)
                            {
                                // Failures inside the business block, such as opening the business
                                // connection or running the query, are logged with the caller's
                                // identity through the user-center helper and then rethrown to the
                                // outer catch.
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    // Catches failures in opening the user-center connection or writing the audit
                    // entry, plus every exception rethrown by the inner catch; the latter are
                    // therefore passed to LogException twice, once by each catch.
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }


        /// <summary>
        /// 获取数据表数据
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="selectField">条件字段串 select 子字段集合，如：“Id,Code,Name”，为空表示“*”所有子字段</param>
        /// <param name="whereSql">查询条件，可为空或null</param>
        /// <param name="sort">排序字段，可为空或null</param>
        /// <returns>DataTable.</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // whereSql and sort are written to the log as raw text exactly as the caller sent
            // them; null arguments concatenate as empty text, so they do not throw here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column. Example: sort null
            // or "" becomes tDebtRecordEntity.FieldSortCode, while a caller-supplied sort
            // expression is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tDebtRecordEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tDebtRecordEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    // Label 02 separates this overload from the other GetDataTable variants in the
                    // audit log, since the method name alone is shared by all three.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // selectField and whereSql are forwarded unchanged; only sort is
                                // normalised in this method, so any handling of a null selectField
                                // or whereSql happens inside the manager.
                                dataTable = tDebtRecordManager.GetDataTable(selectField, whereSql, sort);
                                // Renamed for the same serialization reason as in the first
                                // overload.
                                dataTable.TableName = tDebtRecordEntity.TableName;
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }


        /// <summary>
        /// 获取数据表数据
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameters">参数列表，把 parameters里面的所有参数变成 and 字段名=参数值</param>
        /// <param name="selectField">条件字段串 select 子字段集合，如：“Id,Code,Name”，为空表示“*”所有子字段</param>
        /// <param name="sort">排序字段，可为空或null</param>
        /// <returns>DataTable.</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text log only; the
            // list object itself is what reaches the query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the previous overload: a null or empty sort becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tDebtRecordEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tDebtRecordEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // The manager overload takes selectField first and the condition
                                // list second, the reverse of this method's own parameter order.
                                dataTable = tDebtRecordManager.GetDataTable(selectField, parameters, sort);
                                // Renamed so the serialized table carries the entity table name.
                                dataTable.TableName = tDebtRecordEntity.TableName;
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }


        /// <summary>
        /// 获取分页数据表数据
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="selectField">要查询的列名，如果为空默认所有列名为 *</param>
        /// <param name="whereSql">查询 Where 语句，仅填写 Where 后面的语句，不需要填写 Where 关键字，默认 1 = 1</param>
        /// <param name="group">group by 语句，对表数据进行分组，如果为空，则不需要分组</param>
        /// <returns>DataTable.</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // recordCount is assigned only by the DbLogic call below; the compiler accepts this
            // because every path that skips that assignment ends in a rethrow.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log records pageIndex but not pageSize or group, so two calls that differ only
            // in page size or grouping write identical text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(tDebtRecordEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                // Paging goes to DbLogic rather than to tDebtRecordManager: it
                                // receives the business helper, the table name and
                                // tDebtRecordEntity.FieldId alongside the caller's sort, page,
                                // column, filter and group arguments, and it fills recordCount.
                                // Unlike the GetDataTable overloads, sort is not defaulted here,
                                // so a null or empty sort reaches DbLogic as is.
                                dataTable = DbLogic.GetDataTableByPage(businessHelper, out recordCount, tDebtRecordEntity.TableName, tDebtRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                                // Renamed after paging for the same serialization reason as the
                                // other table-returning methods.
                                dataTable.TableName = tDebtRecordEntity.TableName;
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }


        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="Id">对象标识</param>
        /// <returns>tDebtRecordEntity.</returns>
        public tDebtRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced by the manager's result; no TableName step follows
            // because an entity, not a DataTable, is returned.
            tDebtRecordEntity entity = null;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // The entity comes back exactly as the manager builds it, with no
                                // further checks in this method.
                                entity = tDebtRecordManager.GetEntity(id);
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="Code">对象编号</param>
        /// <returns>tDebtRecordEntity.</returns>
        public tDebtRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tDebtRecordEntity entity = null;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    // Written before the lookup, so the attempt is audited even if no row is found
                    // or the query fails.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // Same flow as GetEntity, but the manager looks the row up by code
                                // instead of by id.
                                entity = tDebtRecordManager.GetEntityByCode(code);
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        ///  根据 Code 取 Id
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="Code">数据编号</param>
        /// <returns>名称.</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // string.Empty is only the starting value; on success the manager's return replaces
            // it.
            string strOut = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // The lookup is expressed as a one-pair condition, Code column
                                // equals code, with the Id column as the value to read. Example:
                                // code A01 becomes the condition FieldCode = A01, and the method
                                // returns that row's FieldId value as text.
                                strOut = tDebtRecordManager.GetProperty(new KeyValuePair<string, object>(tDebtRecordEntity.FieldCode, code), tDebtRecordEntity.FieldId);
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strOut;
        }

        /// <summary>
        ///  根据 Code 取 Name
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="Code">数据编号</param>
        /// <returns>名称.</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string strOut = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // Same condition as GetIdByCode, Code column equals code, but the
                                // Name column is read instead of the Id column.
                                strOut = tDebtRecordManager.GetProperty(new KeyValuePair<string, object>(tDebtRecordEntity.FieldCode, code), tDebtRecordEntity.FieldName);
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strOut;
        }

        /// <summary>
        ///  根据 Id 取 Name
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="Id">数据代码</param>
        /// <returns>名称.</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string strOut = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // Here the condition is on the Id column, so the single-pair
                                // GetProperty overload serves as a by-id lookup of the Name
                                // column.
                                strOut = tDebtRecordManager.GetProperty(new KeyValuePair<string, object>(tDebtRecordEntity.FieldId, Id), tDebtRecordEntity.FieldName);
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strOut;
        }

        /// <summary>
        /// 根据 ID 获取指定字段的值
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="Id">对象标识</param>
        /// <param name="targetField">指定字段名</param>
        /// <returns>成功返回指定的指定指</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the requested column name are logged, since the column is chosen by
            // the caller.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string strOut = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // Generalises GetNameById: the condition is still Id column equals
                                // id, but the column read is whatever targetField names, passed to
                                // the manager unchanged.
                                strOut = tDebtRecordManager.GetProperty(new KeyValuePair<string, object>(tDebtRecordEntity.FieldId, id), targetField);
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strOut;
        }


        /// <summary>
        /// 根据 WHERE 条件获取指定字段的值
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">指定字段名</param>
        /// <returns>成功返回指定的指定指</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called while building the log line, so a null
            // condition value throws NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string strOut = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // The caller's condition pair is forwarded unchanged; this is the
                                // same manager call the by-code and by-id wrappers above build for
                                // themselves.
                                strOut = tDebtRecordManager.GetProperty(parameter, targetField);
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strOut;
        }


        /// <summary>
        /// 根据 WHERE 条件获取指定字段的值
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameters">条件列表</param>
        /// <param name="targetField">指定字段名</param>
        /// <returns>成功返回指定的指定指</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the log by ConvertUtil.ParametersToString; the
            // list passed to the manager is the caller's own object.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string strOut = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // Takes a list of condition pairs instead of one; nothing in this
                                // method inspects the list, so how an empty list is treated is up
                                // to the manager.
                                strOut = tDebtRecordManager.GetProperty(parameters, targetField);
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strOut;
        }


        /// <summary>
        /// 更新一个列的值
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="value">数据 Id</param>
        /// <param name="parameters">键值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log text shows the id and the requested pairs; the audit entry written later
            // carries the manager's update log instead.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int num = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, nothing is audited when the connection opens; the
                    // entry is deferred until after the update.
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // The update log is built before SetProperty runs, so anything it
                            // reads from the stored row reflects the values before the write;
                            // moving it after the update would change what gets recorded.
                            string updateLog = tDebtRecordManager.GetUpdateLog(id, parameters);
                            // num is the count the manager reports for this single id.
                            num = tDebtRecordManager.SetProperty(id, parameters);
                            // Written only after SetProperty returns, so a failed update leaves no
                            // audit entry, only the exception log.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭连接
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 更新一个列的值
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameter">条件</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int num = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // The condition is first resolved through the single-value
                            // GetProperty, and only the id it returns is updated; SetProperty03
                            // instead loops over every id that matches a condition list.
                            string id = tDebtRecordManager.GetProperty(whereParameter, tDebtRecordEntity.FieldId);
                            // From here the steps match SetProperty01, with the looked-up id in
                            // place of a caller-supplied one.
                            string updateLog = tDebtRecordManager.GetUpdateLog(id, parameters);
                            num = tDebtRecordManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭连接
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }


        /// <summary>
        /// 更新一个列的值
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameter">条件列表</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int num = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // GetProperties returns the Id values of the rows matching the
                            // condition list; each is then updated with the same parameters.
                            string[] property = tDebtRecordManager.GetProperties(whereParameters, tDebtRecordEntity.FieldId);
                            // No transaction wraps this loop, so each update stands alone: if one
                            // throws, rows updated earlier in the loop stay updated. An empty id
                            // array gives no updates, no audit entries and a result of 0.
                            foreach (string id in property)
                            {
                                string updateLog = tDebtRecordManager.GetUpdateLog(id, parameters);
                                // num accumulates across ids. Example: three matching rows each
                                // reporting 1 give a result of 3.
                                num += tDebtRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭连接
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }


        /// <summary>
        /// 根据 字段名、属性值数组、更新键值对更新 多条记录
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="name">字段名 Field </param>
        /// <param name="values">属性值数组</param>
        /// <param name="parameter">更新键值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over values is evaluated first, so a null values array throws before any
            // connection opens; null elements are rendered as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int num = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            // The transaction starts before the id lookup, so the read and every
                            // update below run inside it on the same business connection.
                            businessHelper.BeginTransaction();
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // Ids are found by matching the named column against any of the given
                            // values; the single update pair is then applied to each id.
                            string[] items = tDebtRecordManager.GetProperties(name, values, tDebtRecordEntity.FieldId);
                            foreach (string id in items)
                            {
                                // The single-pair overloads of GetUpdateLog and SetProperty are
                                // used because only one column changes.
                                string updateLog = tDebtRecordManager.GetUpdateLog(id, parameter);
                                num += tDebtRecordManager.SetProperty(id, parameter);
                                // The audit entry goes through the user-center connection, outside
                                // the business transaction, so a later rollback leaves these
                                // entries in place for ids whose updates were undone.
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit happens only after every id has been updated; num then holds
                            // the summed counts.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the lookup or in the loop rolls back all updates made
                            // by this call before the exception is logged and rethrown.
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }


        /// <summary>
        /// 根据 字段名、属性值数组、更新键值对更新 多条记录
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="name">字段名 Field </param>
        /// <param name="values">属性值数组</param>
        /// <param name="parameters">更新键值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int num = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            // Same transactional pattern as SetProperty04, with a list of update
                            // pairs instead of one.
                            businessHelper.BeginTransaction();
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            string[] items = null;
                            // When the condition column is id, in any letter case, the values are
                            // already ids and the lookup query is skipped. Example: name ID with
                            // values 5 and 7 yields ids "5" and "7" directly, while name Code with
                            // values A01 and A02 first queries the Id column for those codes. A
                            // null name throws NullReferenceException at ToLower.
                            if (name.ToLower() != "id")
                                items =  tDebtRecordManager.GetProperties(name, values, tDebtRecordEntity.FieldId);
                            else
                                items = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (string id in items)
                            {
                                string updateLog = tDebtRecordManager.GetUpdateLog(id, parameters);
                                num += tDebtRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit follows the last update; audit entries already written are
                            // affected by neither commit nor rollback.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }


        /// <summary>
        /// 批量对应更新记录
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="ids">ID数组</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">要更新属性值数组</param>
        /// <returns>成功返回影响行数，失败返回负数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log, so a null ids or updateValues array throws
            // ArgumentNullException here, before the length check below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int num = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    // A start entry is written before any update, so the audit log shows the
                    // attempt even when the batch later fails.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // The arrays are paired by position, so their lengths must match; the
                            // check runs after the connection opens but before BeginTransaction.
                            // Its exception is logged here and then again in each of the two
                            // enclosing catches as it is rethrown.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            businessHelper.BeginTransaction();
                            // updateIndex walks updateValues in step with the foreach over ids.
                            // Example: ids [a, b] with updateField Status and updateValues [1, 2]
                            // sets Status to 1 on row a and to 2 on row b, and num is the sum of
                            // the two reported counts.
                            int updateIndex = 0;
                            foreach (string id in ids)
                            {
                                // Each pair gets its own update log, built before its write from
                                // the single column and value being applied.
                                string updateLog = tDebtRecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[updateIndex]));
                                num += tDebtRecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[updateIndex]));
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                updateIndex++;
                            }
                            // Commit only after every pair has been written; any failure before
                            // this point rolls back all of them.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 批量对应更新记录
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="codes">Code数组</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">要更新属性值数组</param>
        /// <returns>成功返回影响行数，失败返回负数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Codes and values are joined for the log, so a null array throws before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int num = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // The transaction begins after the manager is created and covers
                                // every per-code update below.
                                businessHelper.BeginTransaction();
                                int updateIndex = 0;
                                // There is no length check here: updateValues must have at least
                                // as many entries as codes, otherwise updateValues[updateIndex]
                                // throws IndexOutOfRangeException and the updates already made are
                                // rolled back. Values beyond the number of codes are ignored.
                                foreach (string code in codes)
                                {
                                    // Each code goes through the SetProperty overload that takes a
                                    // condition pair and an update pair, so the rows whose Code
                                    // column equals that code are updated without first resolving
                                    // an id, and no GetUpdateLog is built.
                                    num += tDebtRecordManager.SetProperty(new KeyValuePair<string, object>(tDebtRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[updateIndex]));
                                    // The audit entry records the code, field and new value
                                    // directly instead of an update log; it is written outside the
                                    // business transaction and survives a rollback.
                                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[updateIndex]);
                                    updateIndex++;
                                }
                                businessHelper.CommitTransaction();
                            }
                            catch (Exception ex)
                            {
                                businessHelper.RollbackTransaction();
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                businessHelper.Close();
                            }
                        }

                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }


        /// <summary>
        /// 根据指定的一组值获取实体对象中指定字段的值
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">字段的值数组</param>
        ///<param name="targetField">指定的目标字段名称</param>
        /// <returns>返回指定的目标字段处理得到的对象数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log shows the condition as fieldName in (values) and the column requested; a
            // null values array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] strOut = null;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // values is handed over as object[] through array covariance, and
                                // the manager's array is returned without change.
                                strOut = tDebtRecordManager.GetProperties(fieldName, (object[])values, targetField);
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strOut;
        }


        /// <summary>
        /// 根据指定的过滤条件获取实体对象中指定字段的值
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="whereParameters">过滤条件数组</param>
        ///<param name="targetField">指定的目标字段名称</param>
        /// <returns>返回指定的目标字段处理得到的对象数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] strOut = null;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                        using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // 打开连接
                                businessHelper.Open(this.BusinessDbConnection);
                                tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                                // Rows are selected by a list of condition pairs instead of a
                                // column and value set; strOut's initial null never reaches a
                                // caller, because every path that skips this assignment ends in a
                                // rethrow.
                                strOut = tDebtRecordManager.GetProperties(whereParameters, targetField);
                            }
                            catch (Exception ex)
                            {
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                                throw ex;
                            }
                            finally
                            {
                                // 关闭连接
                                businessHelper.Close();
                            }
                        }
                     }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strOut;
        }


        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">自定义返回信息</param>
        /// <returns>返回唯一编号，为空代表失败</returns>
        public string Add(BaseUserInfo userInfo, tDebtRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string strOut = string.Empty;
            // statusCode is cleared first; statusMessage is assigned only in the try, which the
            // compiler accepts because every path that skips it ends in a rethrow.
            statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            
                            // The string AddEntity returns becomes the method result and is logged
                            // as the new record's Id.
                            strOut = tDebtRecordManager.AddEntity(entity);
                            // The status is set to OKAdd whenever AddEntity returns without
                            // throwing; the returned value itself is not checked here.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the status code just set into the message text
                            // returned to the caller.
                            statusMessage = tDebtRecordManager.GetStateMessage(statusCode);
                            // The audit entry with the new id follows the insert, so failed
                            // inserts produce only an exception log.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + strOut + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭连接
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strOut;
        }


        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">自定义返回信息</param>
        /// <returns>成功返回影响行数,失败返回负数</returns>
        public int Update(BaseUserInfo userInfo, tDebtRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int count = 0;
            statusCode = string.Empty;
            // Declared outside the using blocks but only read inside the try.
            string updateLog = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // The update log for the whole entity is built before UpdateEntity, so
                            // any stored values it reads predate the write.
                            updateLog = tDebtRecordManager.GetUpdateLog(entity);
                            // count is the figure reported by UpdateEntity and is returned
                            // unchanged; OKUpdate below is set regardless of its value.
                            count = tDebtRecordManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tDebtRecordManager.GetStateMessage(statusCode);
                            // entity.Id is converted with ToString for the audit text only after
                            // the update has succeeded.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭连接
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 更新数据的删除状态设置为 False
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="id">内码Id</param>
        /// <returns>成功返回影响行数,失败返回负数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int count = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the change, so it exists even if the
                    // delete-flag update fails.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // Passes false as the flag argument of the manager's SetDeleted; no
                            // transaction is used for this single call.
                            count = tDebtRecordManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭连接
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }


        /// <summary>
        /// 更新数据的删除状态设置为 False
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameter">条件</param>
        /// <returns>成功返回影响行数,失败返回负数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs in both the log line and the audit text below, so a
            // null value throws before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int count = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // This overload of the manager's SetDeleted takes only the condition
                            // pair; unlike SetDeleted01 and SetDeleted03, no false flag is passed.
                            count = tDebtRecordManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭连接
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }


        /// <summary>
        /// 更新数据的删除状态设置为 False
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameters">条件列表</param>
        /// <returns>成功返回影响行数,失败返回负数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int count = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    // The whole condition list is recorded in the audit entry before the change.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // Passes the condition list with false, the same flag as the by-id
                            // overload.
                            count = tDebtRecordManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭连接
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 根据 Code 更新数据的删除状态设置为 False
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="Code">数据编号</param>
        /// <returns>成功返回影响行数,失败返回负数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int count = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // Builds a Code-column condition and reuses the single-pair
                            // SetDeleted, so it behaves like SetDeleted02 with the key fixed to
                            // FieldCode.
                            count = tDebtRecordManager.SetDeleted(new KeyValuePair<string, object>(tDebtRecordEntity.FieldCode, code));
                            // Unlike SetDeleted01 to 03, the audit entry is written after the
                            // change, so a failed update leaves none.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭连接
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }


        /// <summary>
        /// 批量添加实体
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entities">实体对象数组</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">自定义返回信息</param>
        /// <returns>返回最后添加记录的编号</returns>
        public string BatchAdd(BaseUserInfo userInfo, tDebtRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // num holds an id string, not a count; each insert overwrites it, so the method
            // returns the id of the last entity added.
            string num = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            // All inserts share one transaction on the business connection.
                            businessHelper.BeginTransaction();
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // Example: an array of three entities returns the id of the third
                            // insert; an empty array inserts nothing, still sets OKAdd, commits
                            // and returns string.Empty. A null array throws in the foreach and
                            // triggers the rollback.
                            foreach (tDebtRecordEntity entity in entities)
                            {
                                num = tDebtRecordManager.AddEntity(entity);
                                // One audit entry per inserted id, written outside the
                                // transaction, so the entries remain if a later insert fails and
                                // the batch is rolled back.
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + num + "）");
                            }
                            // Status and message are set before the commit; if CommitTransaction
                            // throws, the catch rolls back and rethrows, and these out values
                            // never reach the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tDebtRecordManager.GetStateMessage(statusCode);
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entities">实体对象数组</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">自定义返回信息</param>
        /// <returns>返回最后一次更新的影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tDebtRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // num sums the UpdateEntity results across all entities. Example: three entities each
            // reporting 1 return 3.
            int num = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            businessHelper.BeginTransaction();
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            foreach (tDebtRecordEntity entity in entities)
                            {
                                // Each entity's update log is taken just before its own update,
                                // inside the transaction.
                                string updateLog = tDebtRecordManager.GetUpdateLog(entity);
                                num += tDebtRecordManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tDebtRecordManager.GetStateMessage(statusCode);
                            // Commit after the whole loop, so either every entity's update is kept
                            // or, on any exception, all are rolled back.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }


        /// <summary>
        /// 批量更新删除标志
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="ids">编号</param>
        /// <returns>返回设置删除状态成功的条数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws ArgumentNullException in string.Join here, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int num = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    // The audit entry listing all ids is written before the transaction starts and
                    // is not undone by a rollback.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // The transaction wraps a single manager call that takes the whole id
                            // array with the false flag.
                            businessHelper.BeginTransaction();
                            // num is the count that call reports for the array as a whole.
                            num = tDebtRecordManager.SetDeleted(ids, false);
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 根据 Code 批量更新删除标志
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="codes">数据编号</param>
        /// <returns>返回设置删除状态成功的条数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int num = 0;
            // Declared outside the using blocks but only used inside the try.
            string[] ids = null;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // Codes are translated to Id values before BeginTransaction, so this
                            // lookup read runs outside the transaction.
                            ids = tDebtRecordManager.GetProperties(tDebtRecordEntity.FieldCode, (object[])codes, tDebtRecordEntity.FieldId);
                            businessHelper.BeginTransaction();
                            // The resolved ids go through the same array overload of SetDeleted as
                            // BatchSetDelete.
                            num = tDebtRecordManager.SetDeleted(ids, false);
                            businessHelper.CommitTransaction();
                            // The audit entry lists the resolved ids rather than the codes and is
                            // written only after a successful commit.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }
    }
}
