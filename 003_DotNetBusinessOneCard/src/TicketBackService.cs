/*
 * Serves TicketBack records over WCF. Reads cover whole tables, paged tables, single entities and
 * single or multiple column values; writes cover add, update, column updates, soft deletes and
 * their batch forms, each handed to a TicketBackManager, or to DbLogic for paging, on the business
 * database. Every method has the same shape: a StartDebug marker, a LogUtil text line, then a
 * user-center connection that receives audit entries from BaseLogManager and exceptions from
 * BaseExceptionManager, with a business connection nested inside it that does the actual data
 * work. Both connections are closed in finally blocks, business first, and EndDebug runs only when
 * no exception escaped. The two connection strings are read from BaseSystemInfo when the instance
 * is built and shared by all methods. SetProperty04, SetProperty05 and the batch writers wrap
 * their business work in a transaction; the other methods, SetProperty03 included, run without
 * one.
 */
using System;
using System.ServiceModel;
using System.Data;
using System.Collections.Generic;
using System.Reflection;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// TicketBack
    /// </summary>	
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketBackService : MarshalByRefObject, ITicketBackService, ITicketBackServiceAuto
    {
        /// <summary>
        /// 服务的名称
        /// </summary>
        private string serviceName = "TicketBack";

        /// <summary>
        /// 获取管理用户连接字符串
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 获取业务用户连接字符串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The marker returned here is handed back to EndDebug at the end of the method. It is
            // taken before either connection is opened, so the span it brackets covers the whole
            // call. userInfo must be non-null in this and every other method, because the next
            // line reads RealName from it before anything else happens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // String.Join throws ArgumentNullException when values is null, so a null array fails
            // on this log line before either database is touched. An empty array is accepted and
            // simply logs the condition as "in ()"; what the manager then does with an empty list
            // is up to it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01" +
                "， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");

            // This initial table is overwritten by the manager's result on success. On failure the
            // method throws instead of returning, so the empty table created here is not what the
            // caller receives in either case.
            DataTable dt = new DataTable(TicketBackEntity.TableName);

            // The user-center helper is built for the database type in
            // BaseSystemInfo.UserCenterDbType and disposed by the using block after its finally
            // has closed it. It has to stay open for the whole call, because the audit entry and
            // any exception record are both written through it, including exceptions raised by the
            // nested business work.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For reads, the audit entry is written before the query runs, so the call is
                    // recorded even if the business query later fails. The label string is what
                    // ends up in the log table and is what distinguishes this overload from the
                    // other GetDataTable calls.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the user-center try block. A failure
                    // while creating or opening it, or while querying, is therefore caught while
                    // the user-center connection is still open and can still be used for the
                    // exception log.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // A new manager is built on every request, bound to the business
                            // connection and the caller's identity. Nothing carries over between
                            // calls, so the manager never outlives the connection it was given.
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Asks for the rows whose fieldName column matches any entry of
                            // values. The sort order is fixed to the sort-code column here,
                            // whereas the other GetDataTable overloads let the caller choose a
                            // sort and only fall back to this one.
                            dt = manager.GetDataTable(fieldName, values, TicketBackEntity.FieldSortCode);
                            // The name is set again after the fetch so the returned table always
                            // carries TicketBackEntity.TableName whatever the manager produced. A
                            // DataTable without a TableName cannot be serialized, and this table
                            // is sent back as a WCF reply.
                            dt.TableName = TicketBackEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded through the user-center connection and
                            // rethrown. The outer catch then receives the same exception and
                            // records it once more through the same connection. The finally below
                            // still closes the business connection before control reaches the
                            // outer handler.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handles failures from opening the user-center connection or writing the
                    // audit entry, as well as anything rethrown from the inner block. The
                    // exception is logged and rethrown, then the finally closes the user-center
                    // connection.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            // Only reached when both blocks completed without throwing; an exception leaves the
            // method from inside the using blocks and skips this call, so failed calls get no end
            // marker.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">选择列，等于null则返回所有列</param>
        /// <param name="whereSql">条件语句，等于null则返回所有行</param>
        /// <param name="sort">排序语句</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are written exactly as the caller passed them, before
            // sort is defaulted below. Null parts concatenate as empty text, so a call with every
            // optional argument left out logs three empty slots.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // Null and empty sort both fall back to the sort-code column. For example, sort = ""
            // becomes TicketBackEntity.FieldSortCode, so results from this overload always come
            // back in a defined order.
            if (String.IsNullOrEmpty(sort))
            {
                sort = TicketBackEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(TicketBackEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Same pattern as the first overload: the read is audited before the query,
                    // with a label that identifies this overload in the log table.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened only after the audit entry is written; if the business
                            // database cannot be reached, the audit entry already exists and the
                            // open failure is logged beside it.
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Per the parameter notes, a null selectField returns every column and
                            // a null whereSql returns every row. whereSql is passed through as raw
                            // SQL text, so any condition the caller writes is applied as given by
                            // the manager.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same serialization reason as in the first overload;
                            // the manager's own table name is not relied on.
                            dt.TableName = TicketBackEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">报错的参数数据</param>
        /// <param name="selectField">选择列，等于null则返回所有列</param>
        /// <param name="sort">排序语句</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list only for this text line;
            // the list itself is passed unchanged to the manager below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT："
                + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same fallback as the previous overload: when sort is null or empty, rows are ordered
            // by the sort-code column.
            if (String.IsNullOrEmpty(sort))
            {
                sort = TicketBackEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(TicketBackEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the query, as in the other reads, so it
                    // exists even when the condition list makes the query fail.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // The manager's argument order differs from this method's signature:
                            // selectField comes first, then the condition list, then sort.
                            // Swapping the first two here would not compile, since a list cannot
                            // bind to a string parameter, but keep the order in mind when adding
                            // overloads.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = TicketBackEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取分页数据表01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序代码</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="selectField">选择列，等于null则返回所有列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组语句</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageIndex is written to the log, but pageSize and group are not, so a log line alone
            // cannot tell which page size was requested.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dt = new DataTable(TicketBackEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // User-center connection opened first, as everywhere else, so the paging call
                    // below is audited before it runs.
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // Paging goes through DbLogic rather than the manager, naming the
                            // table and its Id column directly along with sort, page and filter.
                            // Unlike GetDataTable02 and 03, sort is not defaulted here, so a null
                            // or empty sort is passed through as given. recordCount is assigned by
                            // this call; if it throws, the exception leaves the method and the out
                            // value is never observed by the caller.
                            dt = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount,
                                TicketBackEntity.TableName, TicketBackEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The paged result is renamed too, so a WCF client gets the same table
                            // name whether it used a paged or an unpaged query.
                            dt.TableName = TicketBackEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            // Timing closes only on success, matching every other method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }


        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>数据实体</returns>
        public TicketBackEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Starts as null and is replaced by whatever the manager returns for id. That value,
            // including a null one when the manager finds nothing to return, is handed back
            // unchanged.
            TicketBackEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Read operations audit first; the label here is the one that identifies
                    // entity lookups by key in the log table.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Looks up by primary key on the business connection. The user-center
                            // connection plays no part in the read; it is held open only for
                            // logging.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>数据实体</returns>
        public TicketBackEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log text names the method directly instead of using a numbered label like the
            // overloaded reads.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            TicketBackEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup, with its own label, so code-based lookups can be
                    // told apart from key-based ones in the log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Looks up by the code column instead of the key. If several rows
                            // share one code, which of them comes back is decided inside the
                            // manager, not here.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code："
                + code + "，获取 Id");

            // Declared without a value. The return below is still accepted because the only path
            // that reaches it assigns result inside the inner try; every other path leaves by
            // throwing.
            string result;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Builds a single-condition lookup of the form Code = code and reads
                            // the Id column of the match. For code "A01", the condition pair is
                            // (FieldCode, "A01") and the target column is FieldId.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketBackEntity.FieldCode, code), TicketBackEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code："
                + code + "，获取 Name");

            // Follows the same pattern as GetIdByCode; only the target column differs.
            string result;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Same condition as GetIdByCode, Code = code, but reads FieldName
                            // instead of FieldId, so the caller receives the record's name column
                            // for that code.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketBackEntity.FieldCode, code), TicketBackEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按Id取 Name
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id："
                + Id + "，获取 Name");

            // Assigned only inside the inner try, for the same reason as in the code-based
            // lookups.
            string result;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // The condition is on the key column and the parameter named Id
                            // carries the key value. For Id "42", the pair is (FieldId, "42") and
                            // the name column of that record is returned.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketBackEntity.FieldId, Id), TicketBackEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log records both the key and the requested column, so a log line shows exactly
            // which column of which record was read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01"
                            + "，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string result;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // The id is wrapped into the same key condition that GetNameById
                            // builds. targetField is any column name the caller chooses and is
                            // passed on as given, so this one method covers what the fixed-column
                            // lookups do.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketBackEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called to build the log line, so a null Value throws
            // NullReferenceException here, before any connection is opened. Callers must always
            // supply a non-null value in the condition pair.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02"
                            + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            
            string result;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup, labelled as the single-pair form of GetProperty.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // The caller's condition pair goes to the manager untouched; unlike
                            // the first GetProperty overload, the condition column is not fixed to
                            // the key.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into one log line by ParametersToString, so
            // every pair the caller sent is visible in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03"
                            + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            
            string result;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // All pairs in parameters are handed to the manager together with the
                            // target column. How multiple pairs are combined into one condition is
                            // decided by the manager.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，"
                            + "根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Starts at zero and is replaced by the manager's count of changed rows; it stays zero
            // only if the update itself reports zero.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, no audit entry is written on opening. For this write it is
                    // added only after the change succeeds, so a failed update leaves just the
                    // exception record.
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // The change description is built before SetProperty runs, so it is
                            // taken from the record as it was before the new values are written.
                            // Moving this line after the update would describe a row that already
                            // holds the new values.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // No transaction is opened, so this single update stands as soon as
                            // the manager returns.
                            result = manager.SetProperty(id, parameters);

                            // The audit text combines the id with the change description. For
                            // example, id "42" produces the update label with "(Id:42)" followed
                            // by updateLog.
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响条数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called here both with a single pair and with a
            // list, so it accepts either form for the log text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02"
                            + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;


            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // As in SetProperty01, the user-center connection is opened only so the audit
                    // entry and any exception can be written after the business work.
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Resolves the condition to a single Id through GetProperty and then
                            // updates only that id, even if more than one row matches the
                            // condition. SetProperty03 differs here: it collects every matching id
                            // and updates each one.
                            string id = manager.GetProperty(whereParameter, TicketBackEntity.FieldId);
                            // The description is taken before the update, from the resolved id,
                            // for the same ordering reason as in SetProperty01.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The update is done by key rather than by the original condition, so
                            // the row that is changed is the one whose id was read just above.
                            result = manager.SetProperty(id, parameters);

                            // One audit entry is written with the resolved id, after the update
                            // succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响条数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03"
                            + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written at this point; entries are added per id inside the
                    // loop below.
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // This overload opens no transaction, so if one update in the loop
                            // fails, rows already updated keep their new values while the
                            // exception propagates. SetProperty04 and 05 wrap the same kind of
                            // loop in a transaction.
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Collects the Id of every row matching whereParameters. When nothing
                            // matches, the loop below never runs, no audit entry is written and 0
                            // is returned.
                            string[] ids = manager.GetProperties(
                                whereParameters, TicketBackEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Each id's description is built just before its own update, so it
                                // shows that row's values before the change.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts add up across rows. For example, for ids {"1", "2"} where
                                // each call changes one row, the method returns 2.
                                result += manager.SetProperty(id, parameters);

                                // One audit entry per updated id, written straight after that id's
                                // update; earlier entries remain even if a later update throws.
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">名</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // String.Join over the object array calls ToString on each value for the log, with
            // null elements showing as empty text. A null values array, however, throws before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04"
                            + "，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            // The transaction begins before the id lookup, so the lookup and every
                            // update share it. All updates are either committed together or rolled
                            // back together.
                            dbHelperBusiness.BeginTransaction();

                            // The manager is built after BeginTransaction on the same helper, so
                            // every call it makes goes through that transaction.
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Finds the Id of each row whose name column holds any of the given
                            // values, and the loop below updates every one of them.
                            string[] ids = manager.GetProperties(name, values, TicketBackEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single-pair forms of GetUpdateLog and SetProperty are used
                                // here, so exactly one column is written per id.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Each call's count is added, so the total reflects every row
                                // touched across all matched ids.
                                result += manager.SetProperty(id, parameter);

                                // Audit entries go through the user-center connection, which is
                                // outside the business transaction. They stay written even if the
                                // business changes are later rolled back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Committed only after every id has been updated and logged; any throw
                            // in the loop skips this line and goes to the rollback.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is logged, undoing every update
                            // made in this call, including those whose audit entries were already
                            // written.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">名</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05"
                            + "，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            // Begun before the branch below, so the lookup path runs its id query
                            // inside the same transaction as the updates.
                            dbHelperBusiness.BeginTransaction();

                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            string[] ids = null;
                            // A name equal to "id" in any letter case skips the lookup and uses
                            // values directly as keys. For example, name "ID" with values {7, 9}
                            // gives ids {"7", "9"} without a query, and null elements become null
                            // ids. Any other name resolves ids through GetProperties. name must
                            // not be null, since ToLower is called on it.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, TicketBackEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // On the lookup path the ids come from the database. On the direct
                            // path an id with no matching row is still passed to SetProperty, and
                            // adds whatever count that returns, usually none.
                            foreach (string id in ids)
                            {
                                // The list overload is used here, so every pair in parameters is
                                // applied to each id, unlike SetProperty04's single pair.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);

                                // Written per id on the user-center connection, outside the
                                // transaction, so entries survive a rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Reached only after every id was updated; a failure anywhere above
                            // jumps to the rollback instead.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates from this call before the exception is
                            // recorded and rethrown.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键</param>
        /// <param name="updateField">更新属性名</param>
        /// <param name="updateValues">更新属性值数组</param>
        /// <returns>影响条数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both ids and updateValues are joined for the log, so a null array for either throws
            // ArgumentNullException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties"
                + "，批量更新数据：" + " 条件（" + " ids  in (" + String.Join(",", ids) + "），"
                + "对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the other batch writers, a start entry is written before any update,
                    // with one further entry per id inside the loop. A failed batch can therefore
                    // be seen in the audit log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // The two arrays are paired by position, so their lengths must match.
                            // The check runs before the transaction begins, so when it fails no
                            // update has been attempted.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // Starts only after the length check passes; every update in the loop
                            // below shares this transaction.
                            dbHelperBusiness.BeginTransaction();
                            // count walks updateValues in step with the foreach over ids. For ids
                            // {"a", "b"} with values {"x", "y"}, updateField is set to "x" on a
                            // while count is 0 and to "y" on b while count is 1.
                            int count = 0;
                            foreach (string id in ids)
                            {
                                // The description for one id and one column is built before that
                                // id's update, from the row as it stood.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // Each value is passed as a string inside an object pair; any
                                // conversion to the column's type is left to the manager.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // Per-id audit entries are written on the user-center connection
                                // as the loop runs.
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                count++;
                            }
                            // All pairs are committed at once; a throw at any index rolls back
                            // every earlier one.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号批量设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新属性名</param>
        /// <param name="updateValues">更新属性值数组</param>
        /// <returns>影响条数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode"
                + "，批量对应更新数据：" + " 条件（ code  in (" + String.Join(",", codes) + "），"
                + "对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the manager is built; no audit entry is written before
                            // the loop in this method.
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // The transaction begins right after the manager is built, and every
                            // code-based update shares it.
                            dbHelperBusiness.BeginTransaction();
                            int count = 0;
                            // There is no length check here. updateValues must hold at least as
                            // many entries as codes, otherwise updateValues[count] throws
                            // IndexOutOfRangeException and the catch rolls back the earlier
                            // updates. Extra values beyond the number of codes are ignored.
                            foreach (string code in codes)
                            {
                                // Updates by the code condition directly, without first resolving
                                // an Id, and no change description is built. The audit text
                                // records the code, the column and the new value instead.
                                result += manager.SetProperty(new KeyValuePair<string, object>(TicketBackEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[count]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，" + "字段（" + updateField + "）：" + updateValues[count]);
                                count++;
                            }
                            // Commits every code-based update together.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 获取多属性01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件值数组</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>指定数据列的一维数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log shows the condition column, its values and the requested column, giving the
            // full shape of the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01"
                            + "，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);

            string[] result;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Returns the targetField value of every row whose fieldName is among
                            // values, as a flat string array, one entry per matched row as the
                            // manager produces them.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取多属性02
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件值数组</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>指定数据列的一维数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered by ParametersToString for the text log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02"
                            + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            
            string[] result;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup, labelled as the list-condition form.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Hands the condition list and target column to the manager and
                            // returns its array unchanged.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">更换记录实体类</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, TicketBackEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts empty and becomes the key returned by AddEntity.
            string result = string.Empty;
            // statusMessage is not preset. As an out parameter it is assigned only after a
            // successful insert, and every other path leaves by throwing, which satisfies the
            // compiler.
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // AddEntity runs outside any transaction, so the insert stands once it
                            // returns, even if writing the audit entry afterwards fails.
                            result = manager.AddEntity(entity);
                            // The status code sent back is the text of StatusCode.OKAdd, and
                            // GetStateMessage turns that same text into the message returned
                            // beside it.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // The audit entry, written after the insert, records the new key the
                            // manager returned.
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新实体类
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">更换记录实体类</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, TicketBackEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Kept outside the try so it can be filled inside and then used in the audit text
            // within the same block.
            string updateLog = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Built before UpdateEntity, so the description is taken from the
                            // record as stored before this update. Calling it afterwards would
                            // compare against values that have already changed.
                            updateLog = manager.GetUpdateLog(entity);

                            // No transaction: the update stands once this returns, and the result
                            // is the manager's count of affected rows.
                            result = manager.UpdateEntity(entity);
                            // The status is set only after the update returned; any failure throws
                            // before reaching it.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entry pairs the entity's Id with the change description and is
                            // written only after the update and status lookup succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 置删除状态01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For this soft delete the audit entry is written before the change, so the
                    // attempt is recorded even if flagging the row then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Asks the manager to set the deletion state for the row with this
                            // key; the meaning of the false argument is defined by the manager's
                            // SetDeleted.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态02
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value is converted with ToString for this log line and again for the audit
            // text, so a null Value throws NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件："
                + parameter.Key + "=" + parameter.Value.ToString());
            
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the change, with the condition pair written into the entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Passes the condition pair straight to the manager, so every row
                            // matching it may be flagged; the returned count says how many.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态03
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is logged in full before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数："
                + ConvertUtil.ParametersToString(parameters));
            
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry precedes the change, as with the other condition-based
                    // SetDeleted overloads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // List form of the soft delete, with false passed as in the key-based
                            // overload.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry on opening; this overload records it after the change
                    // instead.
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Flags rows by the code column directly, without resolving ids first.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(TicketBackEntity.FieldCode, code));
                            // Unlike the other SetDeleted overloads, the entry here follows the
                            // change, so it is written only when flagging by code succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">更换记录实体类</param>
        /// <returns>影响行数</returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketBackEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Returned as is when entities is empty.
            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // Every insert shares this one transaction; a failure on any entity
                            // rolls back the ones already inserted in this call.
                            dbHelperBusiness.BeginTransaction();
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // An empty array inserts nothing, yet still reports the add status and
                            // returns an empty string. A null array throws and is rolled back.
                            foreach (TicketBackEntity entity in entities)
                            {
                                // result is overwritten on each pass, so only the last new key is
                                // returned. The keys of earlier entities appear only in their
                                // audit entries.
                                result = manager.AddEntity(entity);
                                // Written on the user-center connection, outside the business
                                // transaction, so these entries stay even when the inserts are
                                // rolled back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Committed after the status fields are set; a throw anywhere in the
                            // loop skips both and goes to the rollback.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert made in this call before the exception is
                            // recorded.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新实体类
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">更换记录实体类</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketBackEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // One transaction covers every entity in the array.
                            dbHelperBusiness.BeginTransaction();
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            foreach (TicketBackEntity entity in entities)
                            {
                                // Each description is built before its own entity is updated, from
                                // the stored values.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Counts add up across entities. For example, three entities each
                                // changing one row return 3.
                                result += manager.UpdateEntity(entity);
                                // One entry per entity, outside the transaction, written right
                                // after that entity's update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all updates together; a failure on any entity rolls back the
                            // whole batch.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update in this call before logging.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete"
                            + "，批量设置删除标志 ids：" + String.Join(",", ids));

            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A single audit entry lists all ids and is written before any flag is set.
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // The manager is built before the transaction begins, but on the same
                            // helper, so its SetDeleted call still runs inside it.
                            dbHelperBusiness.BeginTransaction();
                            // The array overload flags every id in one manager call within the
                            // transaction; the returned count covers all of them.
                            result = manager.SetDeleted(ids, false);
                            // Commits the flags together; a failure rolls them all back.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号批量设置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes"
                            + "，Code：" + String.Join(",", codes));
            
            int result = 0;
            // Declared outside the try so the resolved ids can be used for both the delete and the
            // audit text.
            string[] ids = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBackManager manager = new TicketBackManager(dbHelperBusiness, userInfo);
                            // Codes are resolved to ids before the transaction begins, so this
                            // lookup runs outside it. The result holds the ids of rows whose code
                            // is among codes.
                            ids = manager.GetProperties(TicketBackEntity.FieldCode, codes, TicketBackEntity.FieldId);
                            dbHelperBusiness.BeginTransaction();
                            // Flags every resolved id in one call, inside the transaction.
                            result = manager.SetDeleted(ids, false);
                            dbHelperBusiness.CommitTransaction();

                            // The audit entry lists the resolved ids rather than the codes, and is
                            // written only after the commit succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the flags before the exception is recorded and rethrown.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 修改数据->释放数据库连接
                            dbHelperBusiness.Close();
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
                    // 管理数据->关闭用户中心数据库连接
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
    }
}
