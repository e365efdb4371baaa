/*
 * Serves the texitrecord table as a service, and each public method follows the same path:
 * StartDebug, a LogUtil text line, a helper opened on the user-center connection, then a second
 * helper opened on the business connection, where a texitrecordManager (or DbLogic, for paging)
 * does the read or write. Both helpers are closed in finally blocks, and EndDebug runs just before
 * the result is returned. The only state the methods share is the service label and the two
 * connection strings, which are read once when an instance is built. Audit rows and exception
 * records always go through the user-center helper. The business writes of several batch and
 * multi-record methods run inside a transaction, and those audit rows stay outside it. The
 * ServiceBehavior attribute lets WCF send exception detail back in faults, and MarshalByRefObject
 * lets the instance be reached by reference across application domains.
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
    /// texitrecord
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class texitrecordService : MarshalByRefObject, ItexitrecordService, ItexitrecordServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager audit entry and written into
        /// most LogUtil lines. Changing it changes the service name recorded in both logs for every
        /// method below.
        /// </summary>
        private string serviceName = "texitrecord";
        /// <summary>
        /// 数据库联接字符串
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 数据库联接字符串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region IList<texitrecordEntity> Members

        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">取值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The int returned by StartDebug is kept until the matching EndDebug call at the end.
            // EndDebug is reached only when no exception escapes, so a call that throws never gets
            // its EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This text line is built before any connection opens. A null values array makes
            // string.Join throw ArgumentNullException here, and a null userInfo fails on RealName
            // if StartDebug has not already failed. For fieldName "Id" and values {"3","8"}, the
            // condition part reads "Id in (3,8)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder that already carries the entity table name. It is replaced by the
            // manager's table on success, and every failure rethrows, so this empty instance is
            // never what the caller receives.
            DataTable dataTable = new DataTable(texitrecordEntity.TableName);
            // The user-center helper is opened first and stays open for the whole call. The audit
            // row and any exception record are written through it, even when the failure happens
            // on the business connection.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be opened before the audit write below. If this Open throws, the outer
                    // catch still hands the exception to BaseExceptionManager through this same
                    // helper.
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表" + "01", MethodBase.GetCurrentMethod());
                    // The second helper is chosen by BusinessDbType rather than UserCenterDbType,
                    // so the texitrecord data can live in a database of a different kind from the
                    // audit store. That is why there are two factory calls.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to the business helper and to the caller. Every
                            // query it runs goes over BusinessDbConnection, and a fresh manager is
                            // built for each call, so none is kept on the service.
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The filter column, its values and FieldSortCode as the ordering all
                            // go to the manager together. This overload gives the caller no choice
                            // of sort.
                            dataTable = texitrecordManager.GetDataTable(fieldName, values, texitrecordEntity.FieldSortCode);
                            // The name is set again on the manager's table so the result always
                            // carries the texitrecord table name. A DataTable without a name
                            // cannot be serialized, which matters once the table is returned to a
                            // WCF client.
                            dataTable.TableName = texitrecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Inner failures are recorded through the user-center helper, not the
                            // business one, so the record can still be written when the business
                            // connection is what broke.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Rethrowing sends the exception on into the outer catch, which hands
                            // it to BaseExceptionManager again before it leaves the method.
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure alike. The surrounding using then
                            // disposes the business helper, so the helper is disposed even if
                            // Close itself throws.
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    // Catches failures in opening the user-center connection or in writing the
                    // audit row, as well as anything rethrown from the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed only after the inner using has finished, because the inner catch
                    // still needs this connection to record errors from the business side.
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Only reached on success. The table returned is the manager's own table, renamed
            // above.
            return dataTable;
        }

        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">需要返回的列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort go into the text log exactly as received. Null values
            // add nothing to the concatenated line, so a call with only a user logs empty fields.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so the manager always receives an
            // ordering. For example, GetDataTable(user, null, "x=1") sorts by FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = texitrecordEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(texitrecordEntity.TableName);
            // Same two-connection layout as the first reader: audit and error records go to the
            // user center, and the data query goes to the business store.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表" + "02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // selectField and whereSql are forwarded untouched. A null selectField
                            // or whereSql is left for the manager to interpret, while sort is
                            // non-empty by this point because of the fallback above.
                            dataTable = texitrecordManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed as in the other table readers, so the serialized result
                            // carries the texitrecord table name whatever the manager produced.
                            dataTable.TableName = texitrecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    // Receives both its own failures and those rethrown from the business block,
                    // and records them before passing them on.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">需要返回的列</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text log only. The
            // list itself goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The same FieldSortCode fallback as the where-clause reader, so both overloads order
            // rows the same way when no sort is given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = texitrecordEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(texitrecordEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表" + "03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The manager's argument order differs from this method's signature:
                            // selectField comes first, then the condition list, then sort.
                            // Swapping them when editing would pass the list where a column string
                            // is expected.
                            dataTable = texitrecordManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = texitrecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 取数据表分页
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="sort">排序字段</param>
        /// <param name="selectField">需要返回的列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageIndex is logged but pageSize and group are not, so two calls that differ only in
            // page size produce the same text line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(texitrecordEntity.TableName);
            // Paging follows the same two-helper pattern, but the query itself does not go through
            // texitrecordManager.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表" + "01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // Paging calls DbLogic directly with the table name and FieldId, and
                            // DbLogic assigns recordCount. Unlike the other readers, sort is
                            // passed as received with no FieldSortCode fallback, and pageIndex,
                            // pageSize and group go through without any range or null checks here.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, texitrecordEntity.TableName, texitrecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // DbLogic's table gets the entity table name, just like the manager's
                            // tables in the other readers.
                            dataTable.TableName = texitrecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // recordCount is an out parameter and is assigned only by the DbLogic call. A caller
            // sees a value for it only when this return is reached.
            return dataTable;
        }
        #endregion

        #region IList<texitrecordEntity> Members
        #region public texitrecordEntity GetEntity(BaseUserInfo userInfo, string id) 取实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">获取实体Id</param>
        /// <returns>实体</returns>
        public texitrecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is written into the text log before any lookup, so the line appears even for
            // ids that match no row.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            // Starts as null and is replaced by whatever the manager returns. The service adds no
            // not-found handling of its own, so the manager's result for an unknown id is passed
            // straight back.
            texitrecordEntity texitrecordEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体" + "01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The id string reaches the manager as given, with no trimming or
                            // empty check at this level.
                            texitrecordEntity = texitrecordManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed before the entity leaves the
                            // method, so the returned object does not depend on an open connection
                            // held by this service.
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return texitrecordEntity;
        }
        #endregion

        #region public texitrecordEntity GetEntityByCode(BaseUserInfo userInfo, string code) 取实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">获取实体Code</param>
        /// <returns>实体</returns>
        public texitrecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged as received, so a null code shows as an empty value in the line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode" + "，获取实体 Code：" + code);
            // Same null start as GetEntity, replaced by the manager's lookup by code.
            texitrecordEntity texitrecordEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The lookup by code is delegated whole to the manager. This method
                            // does not decide what happens when several rows share a code.
                            texitrecordEntity = texitrecordManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return texitrecordEntity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 取实体 Id
        /// <summary>
        /// 取实体 Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">获取实体 Code</param>
        /// <returns>实体Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            // Left unassigned on purpose: the only normal path assigns it inside the try and every
            // other path throws, so the compiler accepts the return below.
            string id;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // Reads the FieldId column of the row whose FieldCode equals code,
                            // using the single-condition GetProperty, so the id comes back as a
                            // string. For a row with code "A01" and id 42, the result is "42".
                            id = texitrecordManager.GetProperty(new KeyValuePair<string, object>(texitrecordEntity.FieldCode, code), texitrecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 根据编码取 Name
        /// <summary>
        /// 根据编码取 Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            // Assigned only inside the inner try, like the id above. Failures leave the method by
            // exception instead of returning it.
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // Same single-condition lookup as GetIdByCode, but reading FieldName
                            // instead of FieldId, so it returns the name column of the row matched
                            // by code.
                            name = texitrecordManager.GetProperty(new KeyValuePair<string, object>(texitrecordEntity.FieldCode, code), texitrecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id) 根据Id取Name
        /// <summary>
        /// 根据 Id取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            // Only assigned on the success path. A failure propagates as an exception instead of a
            // default name.
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The condition is FieldId = Id, so this is the id counterpart of
                            // GetNameByCode: the row is matched by its key and its FieldName
                            // column is returned.
                            name = texitrecordManager.GetProperty(new KeyValuePair<string, object>(texitrecordEntity.FieldId, Id), texitrecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 取列值
        /// <summary>
        /// 取列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">获取实体Id</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>查询结果值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the requested column appear in the text log before the query runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性" + "01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The condition FieldId = id is built here, so callers pass only the
                            // id string and the column to read. targetField is not checked against
                            // the entity's columns at this level.
                            result = texitrecordManager.GetProperty(new KeyValuePair<string, object>(texitrecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 取列值
        /// <summary>
        /// 取列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>查询满足条件的第一条记录的结果值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called while building this line, so a condition with a
            // null Value throws NullReferenceException here, before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性" + "02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The caller's single condition goes to the manager unchanged, and the
                            // manager's string result is returned as is.
                            result = texitrecordManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 取列值3
        /// <summary>
        /// 取列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>查询满足条件的第一条记录的结果值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the log with ParametersToString, the same
            // helper the table reader with a list uses.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性" + "03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // All conditions in the list are passed in one call. How they combine
                            // is left to the manager, and the service only relays the result.
                            result = texitrecordManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region IList<texitrecordEntity> Members

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 置属性
        /// <summary>
        /// 置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键值</param>
        /// <param name="parameters">属性参数 如：name=zhangsan,password=111111</param>
        /// <returns>数据表</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id and the new values are logged before anything is written, so this line
            // appears even for updates that later fail.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at zero. It keeps that value only if the method returns without running
            // SetProperty, which the code here does not do, because every path either assigns it
            // or throws.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the readers, no audit row is written at this point. The audit entry
                    // waits until after the update, so it can carry the change text.
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            //取更新日志
                            string updateLog = texitrecordManager.GetUpdateLog(id, parameters);
                            // The change text is taken on the line above, before this write, so
                            // GetUpdateLog sees the row as it stood before the update. Moving it
                            // below SetProperty would change what it is built from.
                            result = texitrecordManager.SetProperty(id, parameters);
                            // The audit row is written only after SetProperty returns, so a failed
                            // update leaves only an exception record and no audit row.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性" + "01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 一次更新一条记录
        /// <summary>
        /// 一次更新一条记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>受影响的行</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The single where pair and the update list are both rendered with ParametersToString,
            // the first through its single-pair overload.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The where condition is turned into one id through GetProperty, and
                            // the update then goes by that id. Only the record behind that single
                            // id changes, even if several rows match: two rows with Code "A01"
                            // still yield one id and one update.
                            string id = texitrecordManager.GetProperty(whereParameter, texitrecordEntity.FieldId);
                            // The change text is built for the resolved id, so it matches the row
                            // that SetProperty writes next.
                            string updateLog = texitrecordManager.GetUpdateLog(id, parameters);
                            result = texitrecordManager.SetProperty(id, parameters);
                            // The audit text names the resolved id rather than the original where
                            // condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性" + "02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }// try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 一次更新一条记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>受影响的行</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the where list and the update list are logged before the matching ids are
            // fetched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // All matching ids are fetched first, then each is updated and audited
                            // in turn. result adds up the counts, so ids {"5","9"} that each
                            // affect one row give 2, and no matches give 0.
                            string[] ids = texitrecordManager.GetProperties(whereParameters, texitrecordEntity.FieldId);
                            // No transaction is opened in this overload, so each id's update
                            // stands on its own when a later iteration throws.
                            foreach (string id in ids)
                            {
                                string updateLog = texitrecordManager.GetUpdateLog(id, parameters);
                                result += texitrecordManager.SetProperty(id, parameters);
                                // One audit row is written per id, so an update that matches three
                                // records leaves three audit entries.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性" + "03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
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
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 一次更新一条记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名称</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>受影响的行</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array throws ArgumentNullException for a null values
            // array. This happens before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the ids are looked up, so the lookup
                            // and every update share it. The audit rows written in the loop go to
                            // the user-center connection, which is not part of it, so they remain
                            // even when the business work is rolled back.
                            businessDbHelper.BeginTransaction();
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // Ids are gathered from rows whose name column takes one of the given
                            // values. Each id is then updated separately with the single update
                            // pair.
                            string[] ids = texitrecordManager.GetProperties(name, values, texitrecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = texitrecordManager.GetUpdateLog(id, parameter);
                                // Uses the single-pair overloads of GetUpdateLog and SetProperty,
                                // and the affected-row counts are summed as in the list-based
                                // loop.
                                result += texitrecordManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性" + "04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every id has been updated and audited. Any
                            // throw before this point goes to the rollback below.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is recorded, undoing every
                            // business update made so far in this call.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 一次性更新多条记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">更新条件列</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>受影响的行</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logged before the transaction exists, so a call rejected later by an exception still
            // appears in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction covers the id resolution in the name branch as well
                            // as every update in the loop.
                            businessDbHelper.BeginTransaction();
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // Both branches below assign ids, so the null start never reaches the
                            // loop.
                            string[] ids = null;
                            // name is lower-cased and compared with "id". "Id", "ID" or "id" use
                            // the values directly as ids without a lookup, and any other column is
                            // first resolved to ids. With name "ID", values {3, "7", null} become
                            // ids {"3","7",null}. A null name throws NullReferenceException here,
                            // inside the transaction.
                            if (name.ToLower() != "id")
                                ids = texitrecordManager.GetProperties(name, values, texitrecordEntity.FieldId);// 通过这个字段取数据的Id集合
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString()); //通过Id直接更新




                            // Every id, including a null one produced from a null value in the
                            // direct-id branch, goes on to GetUpdateLog and SetProperty.
                            foreach (string id in ids)
                            {
                                string updateLog = texitrecordManager.GetUpdateLog(id, parameters);
                                // Counts from each per-id update are summed into the returned
                                // total.
                                result += texitrecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性" + "05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after the whole loop. A throw on any id leaves the
                            // commit unreached and sends control to the rollback.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the id resolution's surroundings and every update from this
                            // call. The audit rows already written stay, because they live on the
                            // other connection.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量更新属性
        /// <summary>
        /// 批量更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">更新编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>受影响的行</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids and updateValues are both joined into the text, so a null array of either kind
            // throws ArgumentNullException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties" + "，批量更新数据： " + "条件（ ids " + " in (" + string.Join(",", ids) + ")，对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The start marker is audited before validation or any update, so it appears
                    // even when the two arrays turn out not to match.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);

                            // ids and updateValues are paired by position, so their lengths must
                            // be equal. The check runs before BeginTransaction, so a mismatch
                            // writes nothing to the business table; for example, ids {"1","2"}
                            // with updateValues {"a"} fail here.
                            if (ids.Length != updateValues.Length)
                            {
                                // A plain Exception carries the mismatch message. It is recorded
                                // here, then again by the catch blocks it passes through on its
                                // way out.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction begins only once the arrays are known to line up,
                            // and it covers every per-id update in the loop.
                            businessDbHelper.BeginTransaction();
                            // i walks updateValues alongside the foreach over ids, so ids[k]
                            // receives updateValues[k]. With ids {"1","2"} and values {"a","b"},
                            // row 1 gets a and row 2 gets b.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The change text is built for the single field and value that
                                // this id is about to receive.
                                string updateLog = texitrecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each id is updated with its own single-pair SetProperty call,
                                // and the affected rows are summed into result.
                                result += texitrecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advanced after the audit write, so the audit row and the update
                                // both use the same value index.
                                i++;
                            }
                            // Reached only when every pair has been written. Any failure in the
                            // loop leads to the rollback below.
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
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号批量更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">更新编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>受影响的行</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Codes and values are joined into the log line, so null arrays throw before any
            // connection work begins.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode" + "，批量对应更新数据： " + "条件（ code " + " in (" + string.Join(",", codes) + ")，对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The manager is created before the transaction starts, and the
                            // transaction then covers all per-code updates.
                            businessDbHelper.BeginTransaction();
                            // No length check comes before this loop. A shorter updateValues
                            // throws IndexOutOfRangeException at updateValues[i] inside the
                            // transaction and everything is rolled back, while values beyond
                            // codes.Length are ignored.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Uses the manager's condition-based SetProperty with FieldCode =
                                // code, so there is no id lookup and no GetUpdateLog call. The
                                // audit below can only record the code, the field and the new
                                // value, not the old one.
                                result += texitrecordManager.SetProperty(new KeyValuePair<string, object>(texitrecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One audit row per code, written on the user-center connection
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Commits all code-based updates at once, after the loop completes
                            // without error.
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
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 取多属性
        /// <summary>
        /// 取多属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">取值类型</param>
        /// <param name="targetField">目标字段名，查询结果列的列名</param>
        /// <returns>返回列名数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition and the requested column are logged together. A null values array
            // makes string.Join throw here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // Returns the targetField value of each row whose fieldName matches
                            // one of values, as a string array straight from the manager.
                            result = texitrecordManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取多属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">过滤条件</param>
        /// <param name="targetField">目标字段名，查询结果列的列名</param>
        /// <returns>返回列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The filter list is rendered with ParametersToString just for the log. The list
            // itself goes unchanged to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //写入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // Same as the value-list form, but the rows are picked by the
                            // condition list, and the manager's array is returned as is.
                            result = texitrecordManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, texitrecordEntity entity, out string statusCode, out string statusMessage) 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">texitrecord</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>受影响的行</returns>
        public string Add(BaseUserInfo userInfo, texitrecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Holds the id string that AddEntity returns. It stays empty only on paths that end in
            // an exception.
            string result = string.Empty;
            // statusCode is preset so it has a value on every path. statusMessage is assigned only
            // after a successful AddEntity, which the compiler accepts because every other path
            // throws.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The new record's id comes back as a string and becomes both the
                            // return value and part of the audit text.
                            result = texitrecordManager.AddEntity(entity);
                            // OKAdd is converted to its name string, and the manager turns that
                            // string into the readable message returned through statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = texitrecordManager.GetStateMessage(statusCode);
                            // The audit row is written only after the insert succeeds and names
                            // the new id, so failed inserts leave only an exception record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, texitrecordEntity entity, out string statusCode, out string statusMessage) 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">texitrecord</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>受影响的行</returns>
        public int Update(BaseUserInfo userInfo, texitrecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the helpers' scope but only filled inside the inner try, just
            // before the update runs.
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            //取更新日志
                            updateLog = texitrecordManager.GetUpdateLog(entity);
                            // GetUpdateLog(entity) runs on the line above, before UpdateEntity, so
                            // the change text is taken from the row as it was before this write.
                            result = texitrecordManager.UpdateEntity(entity);
                            // On success the status is always OKUpdate, whatever row count
                            // UpdateEntity returned, so callers who need to detect that no row
                            // changed must check the returned int.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = texitrecordManager.GetStateMessage(statusCode);
                            // The audit text combines the entity's Id and the change text computed
                            // before the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id) 置删除状态1
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>受影响的行</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is logged before anything is changed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01" + "，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    // Here the audit row is written before the business change, so an attempt is
                    // recorded even if SetDeleted then fails. The update methods above audit only
                    // afterwards.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态" + "01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The id overload of the manager's SetDeleted is used, with false as
                            // its second argument, the same value the list and array overloads
                            // below receive.
                            result = texitrecordManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 置删除状态2
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>受影响的行</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs during string building, so a null Value throws
            // NullReferenceException here, before either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    // The audit text repeats the key=value condition, again using
                    // Value.ToString(), and it is written before the business call.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态" + "02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The single condition is wrapped in a one-element array to fit the
                            // manager's array overload, which takes no second argument here.
                            result = texitrecordManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 置删除状态3
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>受影响的行</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the text log before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    // The audit row is written ahead of the business change, with the same
                    // rendered condition text as the log line.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态" + "03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The list overload is called with false, matching the id-based
                            // SetDeleted above. No transaction surrounds this single call.
                            result = texitrecordManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 按编号置删除状态
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>受影响的行</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before the business call.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode" + "，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // The condition FieldCode = code is wrapped in a one-element array, so
                            // whatever rows the manager matches on that code are handled in one
                            // call.
                            result = texitrecordManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(texitrecordEntity.FieldCode, code) });
                            // Unlike the other SetDeleted methods, the audit here comes after the
                            // change, so a failed deletion by code leaves no audit row.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, texitrecordEntity[] entities, out string statusCode, out string statusMessage) 批量新增实体
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>执行状态</returns>
        public string BatchAdd(BaseUserInfo userInfo, texitrecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers every insert, so a failure on any entity
                            // rolls back the ones added before it in this call.
                            businessDbHelper.BeginTransaction();
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // result is overwritten on each pass, so the method returns only the
                            // last new id. An empty array returns string.Empty and still commits.
                            // If AddEntity returns "11", "12" and "13" in turn, the result is
                            // "13".
                            foreach (texitrecordEntity entity in entities)
                            {
                                result = texitrecordManager.AddEntity(entity);
                                // Each insert gets its own audit row on the user-center
                                // connection. These rows are outside the business transaction and
                                // remain after a rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set once, after the loop, so callers see OKAdd only
                            // when every entity in the array was added.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = texitrecordManager.GetStateMessage(statusCode);
                            // Committed after the status fields are filled. A failure in
                            // GetStateMessage therefore still rolls the inserts back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all inserts from this call before the exception is recorded
                            // and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, texitrecordEntity[] entities, out string statusCode, out string statusMessage) 批量修改实体
        /// <summary>
        /// 批量修改实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>执行状态</returns>
        public int BatchUpdate(BaseUserInfo userInfo, texitrecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // Each entity is handled in turn inside the same transaction: change
                            // text first, then the update, then the audit row.
                            foreach (texitrecordEntity entity in entities)
                            {
                                string updateLog = texitrecordManager.GetUpdateLog(entity);
                                // Affected-row counts are summed, so three entities that each
                                // update one row return 3.
                                result += texitrecordManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // OKUpdate is reported for the whole batch, even if some entities
                            // updated no rows. The summed count is the only sign of that.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = texitrecordManager.GetStateMessage(statusCode);
                            // All updates are committed together. A throw from any entity leads to
                            // the rollback below instead.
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
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">键值数组</param>
        /// <returns>受影响的行</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array makes string.Join throw ArgumentNullException before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    // The audit lists every requested id up front, before the deletion is
                    // attempted, so it records the request rather than the outcome.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // The whole id array goes to the manager in a single SetDeleted call,
                            // and the transaction around it covers just that call.
                            result = texitrecordManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the single SetDeleted call before the failure is recorded
                            // and rethrown.
                            businessDbHelper.RollbackTransaction();//事务回滚
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 按编号批量置删除状态
        /// <summary>
        /// 按编号批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>受影响的行</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Codes are logged as received, before they are turned into ids.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
            int result = 0;
            // Filled from the code lookup inside the business block and used there for both the
            // deletion and the audit text.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);//写入日志
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            texitrecordManager texitrecordManager = new texitrecordManager(businessDbHelper, userInfo);
                            // Codes are resolved to ids before the transaction begins, so this
                            // read is not part of it. Only the resolved ids reach SetDeleted.
                            ids = texitrecordManager.GetProperties(texitrecordEntity.FieldCode, codes, texitrecordEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The same id-array SetDeleted as BatchSetDelete, now fed with the ids
                            // found for the given codes.
                            result = texitrecordManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Audited after commit and with the resolved ids rather than the
                            // codes, so an audit row exists only for deletions that were
                            // committed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the deletion if it or the commit failed. An audit failure
                            // after a successful commit also reaches this rollback, with the
                            // deletion already committed.
                            businessDbHelper.RollbackTransaction();//事务回滚
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        } // try
                    } // using
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                } // try
            } // using


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The affected-row count from the manager's SetDeleted is returned unchanged.
            return result;
        }
        #endregion
        #endregion
    }
}
