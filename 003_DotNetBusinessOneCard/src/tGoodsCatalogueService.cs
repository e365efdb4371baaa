/*
 * Exposes create, read, update and soft-delete operations on goods-catalogue records as a service
 * whose faults carry exception details to the caller, mostly by handing each request to a
 * tGoodsCatalogueManager or DbLogic. Every operation follows the same path: start a debug timer,
 * write a text log line, open the user-center connection used for audit and exception records,
 * then open a business-database connection inside it, do the work, and close both in reverse
 * order. Audit entries go through the user-center connection, while the data itself is read or
 * changed through the business connection. The multi-record writes (SetProperty04, SetProperty05,
 * the SetBatch methods, BatchAdd, BatchUpdate and the BatchSetDelete methods) wrap their business
 * work in a transaction on that connection, which rolls back when an exception escapes. No state
 * is shared between calls apart from the service name and the two connection strings held in
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data;

using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 货品目录服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tGoodsCatalogueService : MarshalByRefObject, ItGoodsCatalogueService, ItGoodsCatalogueServiceAuto
    {
        /// <summary>
        /// Passed as the service name to every audit entry and included in most text log lines, so
        /// renaming it changes how existing log records can be matched to this service.
        /// </summary>
        private string serviceName = "tGoodsCatalogue";

        /// <summary>
        /// Read from BaseSystemInfo when the instance is constructed, because readonly field
        /// initializers run then; a later change to BaseSystemInfo is not seen by an instance that
        /// already exists.
        /// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Captured in the same way as the user-center string; every method opens its business
        /// helper with this value, together with BaseSystemInfo.BusinessDbType to choose the helper
        /// kind.
        /// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region constructor

        /// <summary>
        /// The body is empty because the only setup, reading the two connection strings, happens in
        /// the field initializers, which run before this constructor body.
        /// </summary>
        public tGoodsCatalogueService()
        {
        }

        #endregion

        #region GetDataTable

        /// <summary>
        /// Returns the rows whose fieldName column matches any entry in values, ordered by the
        /// sort-code column. The values are also joined with commas into the text log, so an array
        /// with ["a","b"] is written as "in (a,b)".
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is passed back to EndDebug at the end of the method so the
            // timing of this call can be measured; each method in this class starts with the same
            // pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Written before any connection is opened, so the line appears even when the database
            // work later fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // A placeholder with the expected table name; on success it is replaced by the
            // manager's result, and on failure the exception leaves the method before this value
            // is returned.
            DataTable resultValue = new DataTable(tGoodsCatalogueEntity.TableName);

            // The user-center helper is the outer resource, so it stays open while the business
            // helper is in use and can still record an exception raised inside the inner block.
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Must be opened before BaseLogManager or BaseExceptionManager use it, since
                    // both receive this helper.
                    userCenter.Open(UserCenterDbConnection);
                    // For reads the audit entry is written before the query runs, so a request is
                    // recorded even if the query itself fails.
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center try block, so it is
                    // closed and disposed before the user-center helper is closed.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            // The business connection is opened inside its own try, so its finally
                            // block closes it even if opening or querying fails.
                            helper.Open(BusinessDbConnection);
                            // The manager is built on the already opened business helper and the
                            // caller's user info; it does not open or close the connection itself
                            // in the code shown here.
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The sort-code field is passed as the order, so the caller cannot
                            // choose a different sort through this overload.
                            resultValue = goodsCatalogueManager.GetDataTable(fieldName, values, tGoodsCatalogueEntity.FieldSortCode);
                            // Resets the table name after the query, so clients always receive a
                            // table named after the entity table regardless of what name the
                            // manager gave it.
                            resultValue.TableName = tGoodsCatalogueEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Logged through the user-center helper, which is still open at this
                            // point because the outer finally has not run yet.
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            // An exception rethrown here is caught again by the outer catch block,
                            // which passes it to LogException once more before letting it leave
                            // the method.
                            throw exception;
                        }
                        finally
                        {
                            // Runs whether the query succeeded or failed; the using statement then
                            // disposes the helper after this Close.
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Receives both failures from the inner block and failures raised while
                    // opening the user-center connection or writing the first audit entry.
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last, after the business helper, because the inner blocks need it for
                    // audit and exception records until they finish.
                    userCenter.Close();
                }
            }

            // Reached only when no exception leaves the using block, so failed calls never record
            // an end time.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // Holds the manager's table with its name reset; callers get a table object, not null,
            // on every successful return.
            return resultValue;
        }

        /// <summary>
        /// 取数据表
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo
            , string selectField = null, string whereSql = null, string sort = null)
        {
            // Selects the chosen columns of the rows matching a raw where clause, passing
            // selectField and whereSql to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // The text log above records the caller's sort value before this default is applied.
            // With sort null or "", the rows are ordered by the sort-code field; with sort "Name
            // DESC" the caller's value is kept.
            if (string.IsNullOrEmpty(sort)) { sort = tGoodsCatalogueEntity.FieldSortCode; }
            DataTable resultValue = new DataTable(tGoodsCatalogueEntity.TableName);

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The manager receives the defaulted sort, so it never receives an
                            // empty sort from this method.
                            resultValue = goodsCatalogueManager.GetDataTable(selectField, whereSql, sort);
                            // As in the other table readers, the name is forced back to the entity
                            // table name after the manager returns.
                            resultValue.TableName = tGoodsCatalogueEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultValue;
        }

        /// <summary>
        /// 取数据集表
        /// </summary>
        /// <param name="parameters">查询条件</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo
            , List<KeyValuePair<string, object>> parameters
            , string selectField = null
            , string sort = null)
        {
            // Works like the where-clause overload, except that the filter is a list of
            // column/value pairs. ConvertUtil.ParametersToString turns that list into text only
            // for the log line; the list itself is passed on to the manager for the query.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT："
                + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same defaulting rule as the overload above: an empty or null sort falls back to the
            // sort-code field, while the text log shows the value the caller sent.
            if (string.IsNullOrEmpty(sort)) { sort = tGoodsCatalogueEntity.FieldSortCode; }
            DataTable resultValue = new DataTable(tGoodsCatalogueEntity.TableName);

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The argument order differs from the where-clause overload:
                            // selectField comes first, then the parameter list, then the sort.
                            resultValue = goodsCatalogueManager.GetDataTable(selectField, parameters, sort);
                            resultValue.TableName = tGoodsCatalogueEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultValue;
        }

        /// <summary>
        /// 分页返回数据表
        /// </summary>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页，从1开始</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">条件，如：CategoryName = 'Dairy Products' Or Region = 'OH'</param>
        /// <param name="group">分组</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount
            , string sort, int pageIndex, int pageSize
            , string selectField = null, string whereSql = null, string group = null)
        {
            // Pages through the catalogue table by calling DbLogic directly instead of a manager,
            // and returns the total number of matching rows through recordCount. Unlike
            // GetDataTable, this method does not default sort, so the caller's value, including
            // null or empty, is passed through as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                +  "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Replaced by the page table on success; recordCount is assigned only by the DbLogic
            // call, so a failure leaves the method by exception before the out value would be
            // used.
            DataTable resultValue = new DataTable(tGoodsCatalogueEntity.TableName);

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The entity table name and id field are supplied here, so DbLogic
                            // knows which table to page and which column identifies a row;
                            // selectField, whereSql and group pass through unchanged.
                            resultValue = DbLogic.GetDataTableByPage(helper, out recordCount, tGoodsCatalogueEntity.TableName,
                                tGoodsCatalogueEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed for the same reason as in the other table readers, so every
                            // table this service returns carries the entity table name.
                            resultValue.TableName = tGoodsCatalogueEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultValue;
        }

        #endregion

        #region GetEntity

        /// <summary>
        /// Loads one catalogue entity by primary key through the manager. The local starts as null
        /// and is replaced by whatever GetEntity returns, so whether a missing id yields null
        /// depends on the manager.
        /// </summary>
        public tGoodsCatalogueEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：取实体01，获取实体 Id：" + id);
            tGoodsCatalogueEntity entity = null;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The id string is passed to the manager exactly as received, with no
                            // trimming or format check here.
                            entity = goodsCatalogueManager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// Loads one entity by its code through the manager's GetEntityByCode. It uses the same
        /// connection pattern and exception logging as GetEntity, but a different audit label.
        /// </summary>
        public tGoodsCatalogueEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tGoodsCatalogueEntity entity = null;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The lookup key is the code column rather than the id, so the caller
                            // passes a business code here instead of a primary key.
                            entity = goodsCatalogueManager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        #endregion

        #region GetProperty

        /// <summary>
        /// Looks up the id of the record whose code column equals the given code, using the
        /// manager's single-value property lookup with the code as the filter and the id field as
        /// the target. The result starts as string.Empty and is replaced by the manager's answer.
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string value = string.Empty;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // Builds a one-pair filter, code column = code, and asks for a single
                            // column; for example, code "A01" produces the filter FieldCode="A01"
                            // and returns that row's FieldId value as a string.
                            value = goodsCatalogueManager.GetProperty(new KeyValuePair<string, object>(tGoodsCatalogueEntity.FieldCode, code), tGoodsCatalogueEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;

        }

        /// <summary>
        /// Returns the name column of the record with the given code, using the same one-pair
        /// filter as GetIdByCode but with the name field as the target column.
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string value = string.Empty;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // Only the target column differs from GetIdByCode; the filter is still
                            // the code column.
                            value = goodsCatalogueManager.GetProperty(new KeyValuePair<string, object>(tGoodsCatalogueEntity.FieldCode, code), tGoodsCatalogueEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        /// <summary>
        /// Returns the name column for a given id; the filter is built on the id column and the
        /// target is the name field.
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string value = string.Empty;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The parameter is named Id with a capital letter here; it is wrapped
                            // unchanged as the value of the id filter.
                            value = goodsCatalogueManager.GetProperty(new KeyValuePair<string, object>(tGoodsCatalogueEntity.FieldId, Id), tGoodsCatalogueEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }


        /// <summary>
        /// Reads any single column, named by targetField, of the record with the given id. The
        /// column name is passed straight to the manager, so it must be a real column of the
        /// catalogue table.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string value = string.Empty;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // Wraps the id in a one-pair filter on the id field, the same shape
                            // used by GetNameById, but with a target chosen by the caller.
                            value = goodsCatalogueManager.GetProperty(new KeyValuePair<string, object>(tGoodsCatalogueEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;

        }

        /// <summary>
        /// Reads one column of the record matching a single caller-supplied column/value pair. The
        /// text log builds its condition from parameter.Key and parameter.Value.ToString().
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value = string.Empty;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The pair is handed to the manager unchanged, so the caller chooses
                            // both the filter column and its value.
                            value = goodsCatalogueManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;

        }

        /// <summary>
        /// The multi-condition form of the property lookup: every pair in parameters is handed to
        /// the manager as a filter, and one value of targetField comes back as a string.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value = string.Empty;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The manager receives the whole list together with the target column;
                            // only the log line above converts the list to text.
                            value = goodsCatalogueManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;

        }

        #endregion

        #region SetProperty

        /// <summary>
        /// Updates the columns listed in parameters for the record with the given id, and returns
        /// the count reported by the manager. Unlike the read methods, the audit entry is written
        /// only after the update succeeds, and it carries a description of the change.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")："
                + ConvertUtil.ParametersToString(parameters));
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The change description is built before SetProperty runs, so whatever
                            // it reads from the stored row reflects the values from before this
                            // update; moving it after the update would change what it sees.
                            string logInfo = goodsCatalogueManager.GetUpdateLog(id, parameters);
                            // The return value is the manager's count for this single id and
                            // becomes the method's result.
                            ret = goodsCatalogueManager.SetProperty(id, parameters);
                            // Written after the update through the user-center helper, so a failed
                            // update leaves no audit entry with this label.
                            BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(),
                                "更新 (Id:" + id + ")：" + logInfo);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        /// <summary>
        /// Finds the id of the record matching one column/value pair, then updates that id exactly
        /// as SetProperty01 does. The audit text therefore names the resolved id, not the original
        /// condition.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // GetProperty returns a single string, so this form resolves the
                            // condition to one id before the update; the update and its log entry
                            // both use that id.
                            string id = goodsCatalogueManager.GetProperty(whereParameter, tGoodsCatalogueEntity.FieldId);
                            // As in SetProperty01, the description is taken before the update
                            // runs.
                            string logInfo = goodsCatalogueManager.GetUpdateLog(id, parameters);
                            // Updates by the resolved id rather than by the original condition, so
                            // exactly the record named in the log is the one changed.
                            ret = goodsCatalogueManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(),
                                "更新(Id:" + id + ")：" + logInfo);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        /// <summary>
        /// Resolves every id matching a list of conditions, then applies the same parameter list to
        /// each id in turn. The returned value is the sum of the per-id counts; when no id matches,
        /// the loop does not run and the result stays 0.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // GetProperties returns an array, so, unlike SetProperty02, this form
                            // can update several records in one call.
                            string[] ids = goodsCatalogueManager.GetProperties(whereParameters, tGoodsCatalogueEntity.FieldId);
                            // Each id gets its own change description, update and audit entry, in
                            // that order.
                            foreach (string id in ids)
                            {
                                string logInfo = goodsCatalogueManager.GetUpdateLog(id, parameters);
                                // Accumulated, not overwritten: for example, three matching ids
                                // that each report 1 make the method return 3.
                                ret += goodsCatalogueManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + logInfo);
                            }
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        /// <summary>
        /// Updates one column/value pair on every record whose name column matches any entry in
        /// values, inside a business-database transaction. The returned value is the total of the
        /// per-id counts.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新："
                + "（" + ConvertUtil.ParametersToString(parameter) + "）");
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction is begun before the ids are read, so both the lookup
                            // and every update run through the same transactional connection.
                            helper.BeginTransaction();
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // Turns the name/values condition into the matching ids; for example,
                            // name "Code" with values {"A","B"} selects the ids of the rows whose
                            // code is A or B.
                            string[] ids = goodsCatalogueManager.GetProperties(name, values, tGoodsCatalogueEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Uses the single-pair overload of GetUpdateLog, matching the
                                // single-pair SetProperty call on the next line.
                                string logInfo = goodsCatalogueManager.GetUpdateLog(id, parameter);
                                ret += goodsCatalogueManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + logInfo);
                            }
                            // Reached only after every id has been updated; any exception inside
                            // the loop skips this and goes to the rollback below.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes the business changes made in this call; the audit entries
                            // were added through the user-center helper, which takes no part in
                            // this transaction.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        /// <summary>
        /// Like SetProperty04 but applies a list of column updates, and it can skip the id lookup
        /// when the condition is already on the id column. All updates run in one business
        /// transaction, and the result is the total of the per-id counts.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters)
                + "）");
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            string[] ids = null;
                            // The comparison ignores case, so "Id", "ID" and "id" all take the
                            // direct path. For example, name "ID" with values {5, null} gives ids
                            // {"5", null}, and any other name goes through GetProperties to find
                            // the matching ids.
                            if (name.ToLower() != "id")
                                ids = goodsCatalogueManager.GetProperties(name, values, tGoodsCatalogueEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Iterates the ids from whichever branch ran; each id is given its own
                            // change description, update and audit entry, in that order.
                            foreach (string id in ids)
                            {
                                string logInfo = goodsCatalogueManager.GetUpdateLog(id, parameters);
                                ret += goodsCatalogueManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + logInfo);
                            }
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        /// <summary>
        /// Pairs each id with the update value at the same position and sets updateField to that
        /// value on that record. The two arrays must have the same length; the check runs before
        /// the transaction starts, so a mismatch leaves the data unchanged. The result is the sum
        /// of the per-id counts.
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），"
                + @"对应更新（列" + updateField + @"的值 " + string.Join(",", updateValues) + @"）");
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);

                    // Written before the length check and before any update, so an attempted batch
                    // is recorded even when it is rejected.
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // For example, ids {"a","b"} with updateValues {"x"} gives lengths 2
                            // and 1, so the exception is raised and no row is touched; ids
                            // {"a","b"} with {"x","y"} passes.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenter, userInfo, exception);
                                throw exception;
                            }
                            // The transaction starts only after the length check, so it covers
                            // exactly the loop of updates.
                            helper.BeginTransaction();
                            int i = 0;
                            // Values are matched by position through i: with ids {"a","b"} and
                            // values {"x","y"}, a gets x and b gets y.
                            foreach (string id in ids)
                            {
                                // The update pair is built twice, once for the description and
                                // once for the update, with the same field and value each time.
                                string logInfo = goodsCatalogueManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                ret += goodsCatalogueManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + logInfo);
                                // Kept in step with the foreach, so the value index always matches
                                // the position of the current id.
                                i = i + 1;
                            }
                            // All paired updates commit together; if any one fails, the catch
                            // below rolls back every earlier update in this batch.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back the paired updates made so far in this call before the
                            // exception is logged and rethrown.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        /// <summary>
        /// Pairs each code with the value at the same position and updates the record found by that
        /// code, inside one transaction. updateValues must have at least as many entries as codes,
        /// since each code reads updateValues[i]; a shorter array throws and rolls back the earlier
        /// updates. No change description is built; the audit text just records the code, field and
        /// new value.
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                + string.Join(",", codes) + @"），对应更新（列" + updateField + @"的值 "
                + string.Join(",", updateValues) + @"）");
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // Begun after the manager is created; every update in the loop below
                            // belongs to this one transaction.
                            helper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Uses the manager's condition-based SetProperty with the code as
                                // the filter, so no id lookup happens here; for example, codes
                                // {"A01","A02"} with values {"1","2"} set the field to 1 on A01
                                // and to 2 on A02.
                                ret += goodsCatalogueManager.SetProperty(new KeyValuePair<string, object>(tGoodsCatalogueEntity.FieldCode, code),
                                    new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Moves to the value for the next code, keeping the two arrays
                                // aligned by position.
                                i = i + 1;
                            }
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;

        }

        #endregion

        #region GetProperties

        /// <summary>
        /// Returns the targetField values of all rows whose fieldName column matches any of values,
        /// as a string array. The result starts as an empty array and is replaced by the manager's
        /// array.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组："
                + targetField);
            string[] value = new string[] { };

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "取多属性01",
                        System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,
                        null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The same manager call that the update methods use to turn codes or
                            // other keys into id arrays; here it serves a read for the caller.
                            value = goodsCatalogueManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;

        }

        /// <summary>
        /// Returns the targetField values of all rows matching a list of column/value conditions.
        /// The initial empty array is replaced by the manager's result.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组："
                + targetField);
            string[] value = new string[] { };

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "取多属性02",
                        System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType,
                        null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The conditions go to the manager as a list; only the log line above
                            // converts them to text.
                            value = goodsCatalogueManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region Add

        /// <summary>
        /// Inserts one entity through the manager, returns the new record's id as a string, and
        /// reports success through statusCode and statusMessage. There is no explicit transaction
        /// here; on failure the exception is rethrown, so the out values are never read.
        /// </summary>
        public string Add(BaseUserInfo userInfo, tGoodsCatalogueEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：Add");
            string ret = string.Empty;
            // Cleared at the start; statusMessage is set only inside the business try, which is
            // allowed because every path out of that block either assigns it or throws.
            statusCode = string.Empty;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The string AddEntity returns becomes the method's result and also
                            // the id shown in the audit entry below.
                            ret = goodsCatalogueManager.AddEntity(entity);
                            // Set only after AddEntity returns, so a caller that receives a value
                            // has a successful insert behind it.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text is looked up by the manager from the status code
                            // just set.
                            statusMessage = goodsCatalogueManager.GetStateMessage(statusCode);

                            // The audit entry comes after the insert, so it can record the new id.
                            BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(),
                                "新增，Id（" + ret + ")");
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region Update    

        /// <summary>
        /// Saves a whole entity through the manager, returns the manager's count, and reports the
        /// OKUpdate status and its message. A change description is taken before the update and
        /// written to the audit log together with the entity id.
        /// </summary>
        public int Update(BaseUserInfo userInfo, tGoodsCatalogueEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：Update");
            int ret = 0;
            statusCode = string.Empty;
            string log = string.Empty;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // Taken before UpdateEntity, so whatever it reads from the stored row
                            // reflects the values from before this update.
                            log = goodsCatalogueManager.GetUpdateLog(entity);
                            // The count returned here becomes the method's result.
                            ret = goodsCatalogueManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = goodsCatalogueManager.GetStateMessage(statusCode);

                            // Calls entity.Id.ToString() to build the audit text; it runs only
                            // after the update has succeeded.
                            BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(),
                                "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;

        }

        #endregion

        #region SetDeleted

        /// <summary>
        /// Marks one record as deleted through the manager's SetDeleted and returns its count. The
        /// audit entry is written before the business connection is opened, so the request is
        /// recorded even if the deletion then fails.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetDeleted01，Id（" + id + "）");
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    // The audit detail carries the id as received, in the form Id（...）.
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(),
                        "Id（" + id + "）");
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // Delegates to the manager's SetDeleted; what this call changes in the
                            // row is decided by the manager.
                            ret = goodsCatalogueManager.SetDeleted(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        /// <summary>
        /// Marks as deleted the records matching one column/value pair. The condition text is built
        /// from parameter.Value.ToString() both for the text log and for the audit detail.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    // As with the id form, the audit entry comes before the deletion.
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(),
                        "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The pair is passed to the manager as received, so the caller chooses
                            // the filter column.
                            ret = goodsCatalogueManager.SetDeleted(parameter);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        /// <summary>
        /// Marks as deleted the records matching a list of conditions; the list is converted to
        /// text for both the log line and the audit entry.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    // The same ParametersToString conversion as in the log line supplies the audit
                    // detail.
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(),
                        "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The condition list goes to the manager's list overload of SetDeleted
                            // unchanged.
                            ret = goodsCatalogueManager.SetDeleted(parameters);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        /// <summary>
        /// Marks as deleted the record or records whose code column equals code, and returns the
        /// manager's count. Unlike the other SetDeleted forms, the audit entry is written only
        /// after the deletion succeeds.
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetDeletedByCode，Code（" + code + "）");
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // The filter is built on the code column, so this is the pair overload
                            // of SetDeleted with a fixed key.
                            ret = goodsCatalogueManager.SetDeleted(new KeyValuePair<string, object>(tGoodsCatalogueEntity.FieldCode, code));
                            // Placed after the deletion, so a failed deletion leaves no audit
                            // entry with this label.
                            BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(),
                                "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        #endregion       

        #region BatchAdd

        /// <summary>
        /// Inserts every entity in one business transaction and returns the id of the last one
        /// inserted; for example, three entities return the third new id. With an empty array the
        /// loop never runs, so the result stays empty, but the OKAdd status is still set and the
        /// empty transaction is committed.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tGoodsCatalogueEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：BatchAdd");
            string ret = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction starts before the manager is built and covers every
                            // insert in the loop.
                            helper.BeginTransaction();
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // Entities are inserted in array order, each followed by its own audit
                            // entry.
                            foreach (tGoodsCatalogueEntity entity in entities)
                            {
                                // Overwritten on each pass, so earlier ids are only available from
                                // the audit entries written in the loop.
                                ret = goodsCatalogueManager.AddEntity(entity);

                                BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "Id（" + ret + "）");
                            }

                            // The status is set before the commit; if the commit throws, the
                            // exception leaves the method and the status is not returned.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = goodsCatalogueManager.GetStateMessage(statusCode);
                            // Commits all inserts at once; a failure on any entity rolls back the
                            // ones already inserted in this call.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        #endregion

        #region BatchUpdate

        /// <summary>
        /// Updates every entity in one business transaction and returns the total of the manager's
        /// counts; for example, two entities that each report 1 give 2. Each entity gets a change
        /// description taken before its own update, and an audit entry written after it.
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tGoodsCatalogueEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：BatchUpdate");
            int ret = 0;
            statusCode = string.Empty;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // Processed in array order; a failure on any element skips the commit
                            // and rolls back the updates already made for earlier elements.
                            foreach (tGoodsCatalogueEntity entity in entities)
                            {
                                string log = goodsCatalogueManager.GetUpdateLog(entity);
                                // Summed across the batch rather than overwritten, unlike the id
                                // result in BatchAdd.
                                ret += goodsCatalogueManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "Id：" + entity.Id + "，" + log);
                            }
                            // Set once after the loop, so the caller gets one status for the whole
                            // batch rather than one per entity.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = goodsCatalogueManager.GetStateMessage(statusCode);
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        #endregion

        #region BatchSetDelete

        /// <summary>
        /// Marks all given ids as deleted with a single call to the manager's array overload of
        /// SetDeleted, inside a business transaction. The audit entry listing all ids is written
        /// before the deletion runs.
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int ret = 0;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    // The ids are joined with commas for the audit detail; for example, {"1","2"}
                    // is recorded as Id：1,2.
                    BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(),
                    "Id：" + string.Join(",", ids));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);

                            // The transaction is begun just before the single call below, so it
                            // covers only the deletion.
                            helper.BeginTransaction();
                            // One call handles the whole array; the returned value is whatever
                            // count the manager reports for it.
                            ret = goodsCatalogueManager.SetDeleted(ids);
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        /// <summary>
        /// Resolves the given codes to ids, marks those ids as deleted in one transaction, and then
        /// audits the resolved ids. The code lookup runs before the transaction begins, while the
        /// deletion and its commit run inside it.
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int ret = 0;
            // Declared outside the using blocks but only read inside the business try, after
            // GetProperties has assigned it.
            string[] ids = null;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tGoodsCatalogueManager goodsCatalogueManager = new tGoodsCatalogueManager(helper, userInfo);
                            // Turns codes into ids through the code column; for example, codes
                            // {"A01","A02"} give the ids of those two rows.
                            ids = goodsCatalogueManager.GetProperties(tGoodsCatalogueEntity.FieldCode, codes, tGoodsCatalogueEntity.FieldId);
                            // Begun after the lookup, so only the deletion runs inside the
                            // transaction.
                            helper.BeginTransaction();
                            ret = goodsCatalogueManager.SetDeleted(ids);
                            helper.CommitTransaction();
                            // Written after the commit, so the audit entry lists ids whose
                            // deletion has already been committed.
                            BaseLogManager.Instance.Add(userCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(),
                                "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }

        #endregion

    }
}
