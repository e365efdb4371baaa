/*
 * Exposes create, read, update and soft-delete operations on socialini records as a WCF service
 * that can also be marshalled by reference, and hands the data work to socialiniManager or
 * DbLogic. Almost every public method has the same shape: start a debug timer, write a text log
 * line, open a user-center helper for access and exception logging, then open a nested business
 * helper for the data. The two connections close in reverse order, and the timer stops only on
 * success. Read methods record access before touching data; most writes record it afterwards so
 * the entry can carry change text. GetEntityBySocialCode alone uses only the business connection
 * and returns null instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

using DotNet.Utilities;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// social_ini 
    /// Service分离版
    /// 增删改实体
    /// 异常记录
    /// 基础增删改查方法
    /// </summary> 
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class socialiniService : MarshalByRefObject, IsocialiniService, IsocialiniServiceAuto
    {
        /// <summary>
        /// Passed as the service name in every BaseLogManager.Instance.Add call in this class,
        /// while the action text beside it changes per method. Because
        /// IncludeExceptionDetailInFaults is set on the class, exceptions rethrown by these methods
        /// reach WCF clients with their details in the fault.
        /// </summary>
        private string serviceName = "socialini";
        /// <summary>
        /// Connection string for the user-center database, copied from BaseSystemInfo when the
        /// instance is constructed. Every method except GetEntityBySocialCode opens this
        /// connection, and only to write access entries and exception logs, never to read or write
        /// socialini rows.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the socialini table, also copied
        /// once at construction. Every data read and write goes through a helper opened on it. A
        /// later change to BaseSystemInfo does not reach an instance that already exists, because
        /// this readonly field keeps the string it was given.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 取得数据表

        /// <summary>
        /// 根据条件查找数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值</param>
        /// <returns>返回DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes back at the end of the method.
            // Every catch below rethrows, so the matching EndDebug runs only when the whole call
            // succeeds; a failed call never closes its debug timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo and values must both be non-null: RealName is read, and string.Join throws
            // ArgumentNullException for a null array, both before any connection is opened.
            // Example: fieldName "Code" with values {"01","02"} logs the condition as Code in
            // (01,02).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder carrying the entity table name. On success it is replaced by the
            // manager's table; on failure the method rethrows. So this particular instance is
            // never the value returned.
            DataTable dataTable = new DataTable(socialiniEntity.TableName);

            // The outer helper is created from the user-center database type and serves only as
            // the channel for BaseLogManager and BaseExceptionManager. Keeping it open around the
            // nested business block lets the inner catch write exception logs through it while the
            // business helper is still in scope.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business helper so the access entry can be written before
                    // any business query runs. If this open or the access entry fails, the outer
                    // catch logs through this same helper, and the business database is never
                    // touched.
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    //业务代码数据处理
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened inside the user-center scope. The
                            // inner finally therefore closes it before the outer finally closes
                            // the user-center connection, whichever of the two blocks throws.
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // A fresh manager wraps the open business helper on every call, so
                            // nothing a manager accumulates carries over to the next request. The
                            // call passes userInfo through for the manager's own use.
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            //返回DataTable
                            dataTable = socialiniManager.GetDataTable(fieldName, values, socialiniEntity.FieldSortCode);
                            // The name is set again after the query, so the returned table always
                            // carries socialiniEntity.TableName whatever name the manager gave it.
                            // If the manager returned null, this assignment would throw a
                            // NullReferenceException, which the catch below logs and rethrows.
                            dataTable.TableName = socialiniEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper rather than the business one.
                            // The rethrown exception then also reaches the outer catch, which
                            // calls LogException a second time for the same exception object.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether the query succeeded or threw, so the business
                            // connection is closed before control leaves this block; the enclosing
                            // using then disposes the helper.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center connection or writing the
                    // access entry, and also every exception rethrown by the inner business block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last, after the business connection has
                    // already been closed by the inner finally.
                    dbHelper.Close();
                }
            }
            // Reached only when no exception escaped the using block. It pairs with the marker
            // taken by StartDebug at the top of this method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取实体数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">取数据列列表</param>
        /// <param name="whereSql">where条件语句</param>
        /// <param name="sort">排序</param>
        /// <returns>返回实体数据DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same two-connection shape as the field/values overload. Here the filter is a where
            // clause and a column list rather than a single column matched against a set of
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null optional arguments become empty text when concatenated, so this log line does
            // not throw for them; only userInfo must be non-null here. A call with only userInfo
            // logs blank column, condition and sort parts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            //排序字段
            if (string.IsNullOrEmpty(sort))
            {
                // An empty or null sort is replaced by FieldSortCode before the query. selectField
                // and whereSql go to the manager unchanged, null included.
                sort = socialiniEntity.FieldSortCode;
            }
            // Named placeholder. Like the first overload, it is replaced on success and is never
            // returned itself.
            DataTable dataTable = new DataTable(socialiniEntity.TableName);

            // User-center helper used again only for the access entry and exception logging. The
            // query itself runs on the business helper opened further in.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    //业务代码数据处理
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business helper opens only after the access entry has been
                            // written through the user-center helper. A failure in that logging
                            // step therefore prevents the query from running.
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The manager receives the already defaulted sort, so FieldSortCode is
                            // applied even when the caller passed none.
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            //返回DataTable
                            dataTable = socialiniManager.GetDataTable(selectField, whereSql, sort);
                            // The name is overwritten after the manager returns, in the same way
                            // as the first overload. A caller can rely on TableName matching the
                            // entity table for every overload in this region.
                            dataTable.TableName = socialiniEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception in the query is logged here and again by the outer
                            // catch after the rethrow.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
        /// 按条件获取实体数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">取数据列列表</param>
        /// <param name="sort">排序</param>
        /// <returns>实体数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Filter variant that takes a list of column/value pairs instead of raw where text.
            // Like the whereSql overload, it falls back to the sort-code column when no sort is
            // given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString renders the condition list for this text line only. The list
            // object itself is what the manager uses to filter.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            //排序字段
            if (string.IsNullOrEmpty(sort))
            {
                // Same fallback as the whereSql overload: an empty or null sort becomes
                // FieldSortCode.
                sort = socialiniEntity.FieldSortCode;
            }
            // Placeholder table, replaced on success.
            DataTable dataTable = new DataTable(socialiniEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    //业务代码数据处理
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The manager call takes selectField first, then the parameter list,
                            // then sort, which is a different order from this method's own
                            // parameters.
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            //返回DataTable
                            dataTable = socialiniManager.GetDataTable(selectField, parameters, sort);
                            // The returned table is renamed to the entity table name before it is
                            // handed back.
                            dataTable.TableName = socialiniEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
        /// 分页取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">取数据列列表</param>
        /// <param name="whereSql">where条件语句</param>
        /// <param name="group">分组统计条件</param>
        /// <returns>分页数据表</returns>
        public DataTable GetDataTableByPage(
            BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the other table methods, sort is not defaulted here: a null or empty sort
            // goes to DbLogic exactly as the caller passed it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the log; pageSize and group are forwarded unlogged. The
            // numbering base and bounds of the page values are whatever DbLogic.GetDataTableByPage
            // applies.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder table, replaced by DbLogic's result on success.
            DataTable dataTable = new DataTable(socialiniEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    //业务代码数据处理
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // This method bypasses socialiniManager and calls DbLogic directly
                            // with the helper, the table name and FieldId. recordCount is assigned
                            // by that call as an out argument, and any failure rethrows, so
                            // recordCount always holds DbLogic's value when the method returns
                            // normally.
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            //返回DataTable
                            dataTable = DbLogic.GetDataTableByPage(
                                dbHelperBusiness, out recordCount, socialiniEntity.TableName, socialiniEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed to the entity table name, as in the other table methods.
                            dataTable.TableName = socialiniEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A paging failure is logged with the user-center helper, then logged
                            // again by the outer catch after the rethrow.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        #endregion

        #region 按编号取实体

        /// <summary>
        /// 获取社保机构接口配置
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="id">Id</param>
        /// <returns>社保机构接口配置</returns>
        public socialiniEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one socialini entity by primary key, using the usual access-then-query order.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is logged before any lookup, so a request for a missing id still produces
            // this text line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager answers. Whatever GetEntity returns, null included, is
            // passed straight back to the caller.
            socialiniEntity socialiniEntity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    //业务代码
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // Manager bound to the open business helper for this single read.
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            //返回实体
                            socialiniEntity = socialiniManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return socialiniEntity;
        }

        /// <summary>
        /// 按编号获取社保机构接口配置
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="code">编号</param>
        /// <returns>社保机构接口配置</returns>
        public socialiniEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Looks up a whole entity by its code column rather than its key, otherwise matching
            // GetEntity step for step.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Holds the result of socialiniManager.GetEntityByCode unchanged, null included.
            socialiniEntity socialiniEntity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    //业务代码
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The manager handles the code-based lookup itself; this service adds
                            // only the connections, logging and timing around it.
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            //返回实体
                            socialiniEntity = socialiniManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return socialiniEntity;
        }

        #endregion

        #region 按编号、名称字段

        /// <summary>
        /// 按编号取主键
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Reads one column of the row matched by code, through the manager's generic
            // single-condition GetProperty instead of a dedicated method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. C# definite-assignment rules accept this because the only
            // path that reaches the return assigns it inside the inner try, and every other path
            // throws.
            string idResult;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    //业务代码
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // The KeyValuePair names the code column and its value as the
                            // condition, and FieldId names the column to read back. Example: code
                            // "A1" returns the Id column of the row whose code is A1, as text.
                            idResult = socialiniManager.GetProperty(new KeyValuePair<string, object>(socialiniEntity.FieldCode, code), socialiniEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return idResult;
        }

        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup shape as GetIdByCode, but returns the name column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only on the success path, as with idResult in GetIdByCode.
            string nameResult;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    //业务代码
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // The condition is still the code column; only the target changes to
                            // FieldName.
                            nameResult = socialiniManager.GetProperty(new KeyValuePair<string, object>(socialiniEntity.FieldCode, code), socialiniEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return nameResult;
        }

        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Name lookup keyed on the primary key rather than the code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only on the success path.
            string nameResult;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    //业务代码
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // Matches on FieldId instead of FieldCode. The parameter named Id is
                            // the key value being searched for, not a column name.
                            nameResult = socialiniManager.GetProperty(new KeyValuePair<string, object>(socialiniEntity.FieldId, Id), socialiniEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return nameResult;
        }

        #endregion

        #region 按单一条件取属性

        /// <summary>
        /// 根据关键字取数据列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">关键字的值</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generic single-column read keyed on the primary key. GetNameById is the same call
            // with targetField fixed to FieldName.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Initialised to empty but overwritten by the manager's result on success. Failures
            // rethrow, so the empty initial value is never what a caller receives.
            string result = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    //业务代码数据处理
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // id is always matched against FieldId, and targetField names the
                            // column whose value comes back as text. Example: id "5" with
                            // targetField FieldName returns the name of row 5.
                            result = socialiniManager.GetProperty(new KeyValuePair<string, object>(socialiniEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 根据条件取数据列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Single-column read with a caller-chosen condition column rather than the fixed key
            // column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException for a null value before any
            // connection opens, so this overload cannot be called with a null condition value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Empty start value, replaced by the manager result on success.
            string result = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    //业务代码数据处理
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // The caller's pair goes to the manager as the single condition, with
                            // no remapping of the column name.
                            result = socialiniManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 根据条件取数据列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Single-column read with several conditions, given as a list of column/value pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The list is rendered with ParametersToString, whereas the single-pair overload
            // concatenates Key=Value directly.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    //业务代码数据处理
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // How the listed conditions combine, and which row's value comes back
                            // when several match, is decided inside the manager.
                            result = socialiniManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        #region 按单一条件置属性

        /// <summary>
        /// 根据id设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">记录Id</param>
        /// <param name="parameters">设置列值</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the given columns of one row identified by its key, and records a change
            // description after the write.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds the manager's affected-row count; it stays 0 only if the manager reports 0.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access entry is written up front in this method. The only log entry comes
                    // after a successful update, so a failed update leaves only the exception log.
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // 修改日志记录
                            string updateLog = socialiniManager.GetUpdateLog(id, parameters);
                            // GetUpdateLog is called before SetProperty. Swapping them would build
                            // the change description after the row had already been written. The
                            // count returned is whatever the manager reports for this one Id.
                            result = socialiniManager.SetProperty(id, parameters);
                            //日志记录
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // No transaction is begun for this single update, so there is nothing
                            // to roll back here; the exception is only logged and rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 根据条件更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">列参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Update driven by a single condition pair. The condition is first resolved to one Id,
            // and then the update by Id is reused.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called with both a single pair and a list in this
            // line, so both overloads are in use.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Affected-row count from the single update below.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The condition is resolved to one Id through GetProperty, and only
                            // that Id is updated, because GetProperty yields a single string.
                            // Example: whereParameter (Code, "A1") gives Id "7", and the
                            // parameters are applied to row 7 alone.
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            //获取属性
                            string idResult = socialiniManager.GetProperty(whereParameter, socialiniEntity.FieldId);
                            // 修改日志记录
                            string updateLog = socialiniManager.GetUpdateLog(idResult, parameters);
                            // idResult is not checked before use. Whatever GetProperty returned is
                            // passed to GetUpdateLog and SetProperty and written into the log
                            // entry.
                            result = socialiniManager.SetProperty(idResult, parameters);
                            //日志记录
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + idResult + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 根据条件更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">列参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Multi-row update for a list of conditions. Matching Ids are collected first, then
            // each is updated on its own with its own change description and log entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the per-Id row counts.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // No transaction is begun on the business helper in this overload,
                            // unlike the name/values overloads that follow. The same
                            // manager.GetProperties call backs the public GetProperties list
                            // overload further down.
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            //获取属性
                            string[] idResult = socialiniManager.GetProperties(whereParameters, socialiniEntity.FieldId);
                            //设置属性
                            foreach (var item in idResult)
                            {
                                // 修改日志记录
                                string updateLog = socialiniManager.GetUpdateLog(item, parameters);
                                // Example: if GetProperties returns {"3","5"} and each SetProperty
                                // reports 1 row, the method returns 2. An empty Id array skips the
                                // loop, writes no log entry and returns 0.
                                result += socialiniManager.SetProperty(item, parameters);
                                //日志记录
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + item + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 根据多个条件值更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">列参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column on every row whose name column value appears in values, inside a
            // single business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over object[] renders null elements as empty text, but a null values
            // array throws ArgumentNullException here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Sum of the per-Id counts.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and all
                            // the updates run inside it. CommitTransaction is reached only if
                            // every iteration succeeds.
                            dbHelperBusiness.BeginTransaction();
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            //获取属性
                            string[] idResult = socialiniManager.GetProperties(name, values, socialiniEntity.FieldId);
                            //设置属性
                            foreach (var item in idResult)
                            {
                                // 修改日志记录
                                string updateLog = socialiniManager.GetUpdateLog(item, parameter);
                                // Uses the single-pair overloads of GetUpdateLog and SetProperty,
                                // so only one column changes per Id.
                                result += socialiniManager.SetProperty(item, parameter);
                                //日志记录
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + item + ")：" + updateLog);
                            }
                            // The commit follows the loop. The per-Id log entries are written
                            // through dbHelper, on which no transaction is begun here.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Runs first in the catch, ahead of logging and rethrowing, so the
                            // business transaction is rolled back before the exception leaves this
                            // block.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 根据多个条件值更新多个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">列参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as the previous overload but sets several columns per row, and it can take Ids
            // directly when name is the id column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Sum of the per-Id counts.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The transaction wraps both the possible Id lookup and every update.
                            dbHelperBusiness.BeginTransaction();
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            //获取Id
                            string[] idResult = null;
                            // name.ToLower() throws for a null name. Because the name is lowered
                            // first, "ID", "Id" and "id" all skip the lookup and treat values as
                            // Ids; any other column name is resolved to Ids through GetProperties.
                            if (name.ToLower() != "id")
                            {
                                // Values are matched against the named column and converted to key
                                // values before any update.
                                idResult = socialiniManager.GetProperties(name, values, socialiniEntity.FieldId);
                            }
                            else
                            {
                                // If values is really a string[] (array covariance lets it arrive
                                // as object[]), it is used as is. Otherwise each element becomes
                                // its text, and null elements stay null. Example: new object[] {
                                // 4, "9", null } becomes {"4", "9", null}.
                                idResult = values as string[] ?? values.Select(value => value == null ? null : value.ToString()).ToArray();
                            }
                            //设置属性
                            foreach (var item in idResult)
                            {
                                // 修改日志记录
                                string updateLog = socialiniManager.GetUpdateLog(item, parameters);
                                // When values were used directly as Ids, each one goes through
                                // GetUpdateLog, SetProperty and a log entry whether or not a
                                // matching row exists.
                                result += socialiniManager.SetProperty(item, parameters);
                                //日志记录
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + item + ")：" + updateLog);
                            }
                            // Commit after all Ids have been processed; any exception before this
                            // point sends control to the rollback.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the lookup and the updates together before logging and
                            // rethrowing.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 按Id批量对应更新某列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">与Id对应的更新值数组</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs each Id with the value at the same position and writes that value to one
            // column, all in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log line, so either one being null throws
            // ArgumentNullException before the length check below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Running total of rows changed across all pairs.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This method writes a start-of-batch access entry here, in addition to one
                    // entry per updated Id in the loop.
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            //数组数量校验
                            if (ids.Length != updateValues.Length)
                            {
                                // Mismatched lengths are rejected before BeginTransaction, so no
                                // row is touched. Example: ids {"1","2"} with updateValues {"x"}
                                // throws here; with equal lengths, ids[i] receives
                                // updateValues[i].
                                Exception countException = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, countException);
                                throw countException;
                            }
                            // The transaction begins only after validation, so it covers just the
                            // update loop.
                            dbHelperBusiness.BeginTransaction();
                            // index advances in step with the foreach over ids, keeping the
                            // pairing strictly positional.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // 修改日志记录
                                string updateLog = socialiniManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Each pair is wrapped as (updateField, updateValues[index]) for
                                // both the change description and the write, so they describe the
                                // same change.
                                result += socialiniManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                //日志记录
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Moves to the value that belongs to the next Id.
                                index++;
                            }
                            // Commit after every pair has been written and logged.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback on any failure inside the loop, ahead of logging and
                            // rethrowing.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 按编号批量对应更新某列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">与编号对应的更新值数组</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Positional batch update like SetBatchProperties, but keyed on codes and without
            // resolving Ids or building change descriptions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null codes or updateValues throw ArgumentNullException in string.Join before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // There is no length check, unlike SetBatchProperties. If updateValues
                            // is shorter than codes, indexing past its end throws
                            // IndexOutOfRangeException inside the transaction and the batch is
                            // rolled back; extra trailing values are ignored.
                            dbHelperBusiness.BeginTransaction();
                            // Position into updateValues, kept in step with codes.
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Updates through the condition-pair overload of SetProperty,
                                // matching on FieldCode. The log entry records only the code, the
                                // column and the new value, without any before-state.
                                result += socialiniManager.SetProperty(new KeyValuePair<string, object>(socialiniEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                //日志记录
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // Advances to the value for the next code.
                                index++;
                            }
                            // Commit after all codes have been processed.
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
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
        
        #region 按批量条件取数据列的值

        /// <summary>
        /// 根据条件取数据列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">关键字Key</param>
        /// <param name="values">关键字Value集合</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Reads one column from every row whose fieldName value is among values, returning the
            // results as a string array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array throws ArgumentNullException in string.Join before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // On success this holds exactly what the manager returned.
            string[] result = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    //业务代码数据处理
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // fieldName, values and targetField pass straight through to the
                            // manager; the log line above renders the condition as fieldName in
                            // (values).
                            result = socialiniManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 根据条件取数据列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">关键字Key+Value对列表</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Multi-row column read driven by a list of conditions. SetProperty03 gathers its Ids
            // through the same manager method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    //业务代码数据处理
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // Whatever array the manager returns is handed back unchanged.
                            result = socialiniManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        #region 增加实体

        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>实体Id</returns>
        public string Add(BaseUserInfo userInfo, socialiniEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and reports its new Id together with a success status pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode starts empty, but statusMessage has no value until the success path sets
            // it. Definite assignment holds because every failure path throws.
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access entry is written before the insert; the only entry comes after
                    // AddEntity succeeds.
                    dbHelper.Open(this.UserCenterDbConnection);
                    //业务代码
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // AddEntity's return value becomes the method result and is written
                            // into the log entry as the new Id.
                            result = socialiniManager.AddEntity(entity);
                            // The status code is the text of StatusCode.OKAdd, set once AddEntity
                            // returns without throwing. GetStateMessage turns that code into the
                            // message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = socialiniManager.GetStateMessage(statusCode);
                            //日志记录
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        #region 更新实体

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, socialiniEntity entity, out string statusCode, out string statusMessage)
        {
            // Writes a whole entity and reports a status pair along with the affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the change description so it can be embedded in the log entry after the
            // update.
            string updateLog = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // As in Add, nothing is logged before the write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // The change description is built before UpdateEntity writes, then
                            // embedded in the log entry after it.
                            updateLog = socialiniManager.GetUpdateLog(entity);
                            result = socialiniManager.UpdateEntity(entity);
                            // OKUpdate is reported whenever UpdateEntity returns without throwing,
                            // including when the row count it returns is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = socialiniManager.GetStateMessage(statusCode);
                            //日志记录
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        #region 作废

        #region 按Id置删除状态

        /// <summary>
        /// 按Id置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">记录Id</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row as deleted by its key rather than removing it, going by the region and
            // the manager method used.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Here the access entry is written before the business call, so the request is
                    // recorded even if SetDeleted then fails.
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // The row is marked by Id through the manager. The result is its row
                            // count, and no transaction is begun for this single call.
                            result = socialiniManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        #region 按条件置删除状态

        /// <summary>
        /// 设置实体状态为删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks rows matching one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null parameter.Value throws NullReferenceException here, before any connection
            // opens; the access entry below reads the value the same way.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // The single condition is wrapped in a one-element array to reach the
                            // manager's array overload, the same overload SetDeletedByCode uses.
                            result = socialiniManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 设置实体状态为删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks rows matching a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole list appears both in this text line and in the access entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // The conditions go to the manager unchanged; how they combine, and
                            // what an empty list matches, is up to the manager.
                            result = socialiniManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        #region 按编号置删除状态

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks rows by code, logging only after success, unlike the Id and condition
            // variants, which log first.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // Matches on FieldCode directly instead of resolving an Id first, so
                            // the returned count is however many rows the manager marks for that
                            // code.
                            result = socialiniManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(socialiniEntity.FieldCode, code) });
                            //日志记录
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        #region 批量更新实体

        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>最后新增的实体Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, socialiniEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts several entities in one business transaction and returns the Id of the last
            // one.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each iteration, so the method returns the Id of the last entity
            // added; an empty entities array returns string.Empty.
            string result = string.Empty;
            // Starts empty and is set after the loop.
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The transaction wraps every insert, so a failure on any entity rolls
                            // back the earlier ones in the same call.
                            dbHelperBusiness.BeginTransaction();
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            foreach (socialiniEntity entity in entities)
                            {
                                // Example: three entities whose Ids come back as "a", "b" and "c"
                                // make the method return "c", with one log entry per Id.
                                result = socialiniManager.AddEntity(entity);
                                //日志记录
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set once, after the loop, even when entities is empty.
                            // The commit follows, so in that case an empty transaction is
                            // committed and OKAdd is still reported.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = socialiniManager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all inserts of this call before logging and rethrowing.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>最后一次更新的影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, socialiniEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates several entities in one business transaction and returns the total number of
            // rows changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Summed across entities rather than kept from the last update: three entities each
            // reporting 1 row return 3.
            int result = 0;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            foreach (socialiniEntity entity in entities)
                            {
                                // Each entity's change description is built just before its own
                                // UpdateEntity call, inside the same transaction.
                                string updateLog = socialiniManager.GetUpdateLog(entity);
                                result += socialiniManager.UpdateEntity(entity);
                                //日志记录
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Status is set after the loop, including for an empty array, which
                            // returns 0 with OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = socialiniManager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update of this call before logging and rethrowing.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        #region 批量作废

        #region 按Id批量删除

        /// <summary>
        /// 批量数据删除标记
        /// </summary>
        /// <param name="userInfo">操作人信息</param>
        /// <param name="ids">数据列表</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks a set of rows as deleted by key in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws ArgumentNullException in string.Join here, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access entry lists all Ids and is written before the delete, so it
                    // appears even when the delete fails.
                    dbHelper.Open(this.UserCenterDbConnection);
                    //写入访问日志，身份认证不成功不用记访问日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    //业务代码
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // The transaction begins after the manager is created and wraps just
                            // the one SetDeleted call over all Ids.
                            dbHelperBusiness.BeginTransaction();
                            // All Ids go to the manager in a single call; the result is the count
                            // it reports for the whole array.
                            result = socialiniManager.SetDeleted(ids);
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 按编号批量删除

        /// <summary>
        /// 按编号批量置删除状态
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Converts codes to Ids first and then marks those Ids as deleted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared at method scope, filled by the code lookup inside the try, and used for
            // both the delete and the log entry.
            string[] ids = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    //业务代码
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            socialiniManager socialiniManager = new socialiniManager(dbHelperBusiness, userInfo);
                            // 取Id
                            ids = socialiniManager.GetProperties(socialiniEntity.FieldCode, codes, socialiniEntity.FieldId);
                            // The Id lookup runs before BeginTransaction, so only the delete
                            // itself is inside the transaction.
                            dbHelperBusiness.BeginTransaction();
                            // The resolved Ids go to the same array overload BatchSetDelete uses.
                            result = socialiniManager.SetDeleted(ids);
                            // The commit comes before the log entry, which lists the resolved Ids
                            // rather than the input codes.
                            dbHelperBusiness.CommitTransaction();
                            //日志记录
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rollback here also covers a failure in the lookup above, which ran
                            // before BeginTransaction.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
        #region  自定义代码

        /// <summary>
        /// 按社保机构编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="SocialCode">社保机构编号</param>
        /// <returns>实体，取不到或出错时为null</returns>
        public socialiniEntity GetEntityBySocialCode(BaseUserInfo userInfo, string SocialCode)
        {
            // Only the business database is used here: no debug timing, no text log, no access
            // entry and no exception log, unlike every other method in this class.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
            {
                try
                {
                    dbHelper.Open(this.BusinessDbConnection);
                    //业务代码数据处理

                    socialiniManager socialiniManager = new socialiniManager(dbHelper, userInfo);

                    // Column names are given as the literals "Code" and "id" rather than the
                    // socialiniEntity field constants used elsewhere, and the Id found is then
                    // loaded with GetEntity.
                    string id = socialiniManager.GetProperty(new KeyValuePair<string, object>("Code", SocialCode), "id");
                    // A null or empty Id returns null; otherwise a second query loads the full
                    // entity. Example: SocialCode "S01" makes GetProperty return "12", and the
                    // result is GetEntity("12").
                    if (!string.IsNullOrEmpty(id))
                    {
                        return socialiniManager.GetEntity(id);
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    // Every exception, including a failure to open the connection, is swallowed
                    // and turned into null, so a caller cannot tell a failure from a code that
                    // matched nothing.
                    return null;
                }
                finally
                {
                    // Runs after either return in the try or the catch, so the connection is
                    // closed before the value reaches the caller.
                    dbHelper.Close();
                }
            }


        }
        #endregion
    }
}
