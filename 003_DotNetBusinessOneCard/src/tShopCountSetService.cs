/*
 * Exposes tShopCountSet records as a WCF service, and every public method wraps one
 * tShopCountSetManager or DbLogic call in the same envelope: it starts a debug timer, writes a
 * text log, opens a user-center connection and then a business connection, does the work, closes
 * both and stops the timer. The user-center helper carries only audit rows and exception records,
 * while the records themselves are read and written through the business helper, so the two kinds
 * of writes never share a transaction. The Batch methods, and the SetProperty overloads that
 * select rows by a column and a value array, wrap their business work in a transaction that is
 * rolled back when the inner block throws; the other writers run without one. Exceptions raised
 * inside the connection blocks are logged through the user-center helper and rethrown, so callers
 * get the exception rather than a default result.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tShopCountSet
    /// 一卡通-售货机-付款统计-------(物现实没有此表，是逻辑表)
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tShopCountSetService : MarshalByRefObject, ItShopCountSetService, ItShopCountSetServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// 一卡通-售货机-付款统计-------(物现实没有此表，是逻辑表)
        /// </summary>
        public tShopCountSetService()
		{
		    // 此构造函数故意留空
		}
        #endregion

        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "tShopCountSet";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;


        /// <summary>
        /// 返回数据实体表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">字段值</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that is handed back to EndDebug at the end.
            // Because EndDebug sits after the using block, it runs only when the method finishes
            // without an exception, so a failed call never reaches it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The text log is written before any connection is opened, so the request is recorded
            // even when the database work fails later. A null values array makes string.Join throw
            // ArgumentNullException here, and a null userInfo fails on RealName; both happen
            // outside the try blocks, so neither reaches the exception log.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName +
                "，方法：" +
                "获取数据表01"+
                "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // This empty table with the entity's table name is only a placeholder. On success it
            // is replaced by the manager's result, and on failure the exception escapes, so the
            // placeholder itself is never returned.
            DataTable myDataTable = new DataTable(tShopCountSetEntity.TableName);
            // The user-center helper is opened first and stays open for the whole call, because
            // both the audit row and any exception record from the inner block are written through
            // it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // UserCenterDbConnection and BusinessDbConnection are readonly fields filled
                    // from BaseSystemInfo when this instance was constructed. A later change to
                    // BaseSystemInfo therefore does not reach an existing service instance.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    // A new business helper is created for each call and is the only helper the
                    // manager sees. Record data lives behind this connection and audit data behind
                    // the user-center one, so no single transaction can cover both.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // A fresh manager is bound to this call's business helper and user, so
                            // no manager state carries over from one service call to the next.
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // The rows selected by fieldName and values come back ordered by the
                            // entity's sort-code field. Unlike the other GetDataTable overloads,
                            // this one gives the caller no way to choose the order.
                            myDataTable = tShopCountSetManager.GetDataTable(fieldName, values, tShopCountSetEntity.FieldSortCode);
                            // The name is set again after the call, so the returned table always
                            // carries the entity's table name, whatever name the manager's table
                            // had.
                            myDataTable.TableName = tShopCountSetEntity.TableName;
                        }
                        catch (Exception innerEx)
                        {
                            // Inner failures are recorded through the user-center helper, which is
                            // still open at this point; that is why it is opened before the
                            // business helper.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            // The rethrown exception is caught again by the outer catch, so a
                            // business-side failure is written to the exception log twice, once
                            // from each level.
                            throw innerEx;
                        }
                        finally
                        {
                            // Close runs in finally on success and on failure, before the using
                            // statement disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch receives failures from opening the user-center connection
                    // and from the audit write, as well as everything the inner block rethrows.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center helper closes last, after the business helper, mirroring the
                    // order in which the two were opened.
                    userCenterDbHelper.Close();
                }
            }
            // The timer stops only on the success path; an exception leaves the method before this
            // line.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return myDataTable;
        }

        /// <summary>
        /// 取得数据表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // selectField, whereSql and sort are concatenated into the log as given. A null
            // argument adds nothing, so the log text stays readable when the optional arguments
            // are omitted.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName +
                "，服务：" + serviceName + "，方法：" +
                "获取数据表02"+
                "，返回DT：" +
                selectField +
                "，条件：" + whereSql +
                "，排序：" + sort);

            // A null or empty sort falls back to the entity's sort-code field. For example,
            // GetDataTable(user) with no other arguments reaches the manager with selectField and
            // whereSql null and with sort set to that field.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tShopCountSetEntity.FieldSortCode;
            }
            DataTable myDataTable = new DataTable(tShopCountSetEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // whereSql is passed to the manager as text, and any condition a
                            // caller builds arrives there unchanged. How it becomes part of the
                            // query is decided by the manager.
                            myDataTable = tShopCountSetManager.GetDataTable(selectField, whereSql, sort);
                            // The table is renamed here for the same reason as in the first
                            // overload: callers can rely on the entity's table name.
                            myDataTable.TableName = tShopCountSetEntity.TableName;
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return myDataTable;
        }

        /// <summary>
        /// 取得数据表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString turns the condition list into readable text for the
            // log only. The list itself goes to the manager untouched.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName +
                "，服务：" + serviceName + "，方法：" +
                "获取数据表03"+
                "，返回DT：" +
                selectField +
                "，条件：" + ConvertUtil.ParametersToString(parameters) +
                "，排序：" + sort);

            // The same sort default as in the whereSql overload applies, so both overloads return
            // the same order when sort is omitted.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tShopCountSetEntity.FieldSortCode;
            }
            DataTable myDataTable = new DataTable(tShopCountSetEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // Conditions arrive as name and value pairs rather than SQL text. The
                            // manager takes selectField first and sort last, an argument order
                            // that differs from this method's own signature.
                            myDataTable = tShopCountSetManager.GetDataTable(selectField, parameters, sort);
                            myDataTable.TableName = tShopCountSetEntity.TableName;
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return myDataTable;
        }

        /// <summary>
        /// 分页取数据表
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="recordCount"></param>
        /// <param name="sort"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="selectField"></param>
        /// <param name="whereSql"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Only pageIndex is logged for the page. pageSize and group do not appear in the text
            // log.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName +
                "，服务：" + serviceName + "，方法：" +
                "取分页数据表01" +
                "，分页取DT：" + selectField +
                "，条件：" + whereSql +
                "，排序：" + sort +
                "，页：" + pageIndex);

            DataTable myDataTable = new DataTable(tShopCountSetEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly with the
                            // entity's table name and its Id field. recordCount is assigned by
                            // this call, which satisfies the out parameter. sort is passed as
                            // given, with no sort-code default, and group is forwarded last.
                            myDataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tShopCountSetEntity.TableName, tShopCountSetEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql,group);
                            // Renamed for the same reason as the other table readers, so paged and
                            // unpaged results carry the same table name.
                            myDataTable.TableName = tShopCountSetEntity.TableName;
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return myDataTable;
        }

        /// <summary>
        /// 按Id主键取tShopCountSet实体
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="id">主键value</param>
        /// <returns>tShopCountSet实体</returns>
        public tShopCountSetEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The Id is logged before the lookup, so a request for an Id that does not exist still
            // leaves a text log entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The local shares its name with the entity type. C# still resolves static members
            // such as tShopCountSetEntity.FieldId through it, because the variable's type has that
            // same name. The value stays null unless the manager returns something, and the method
            // returns whatever the manager gives without checking it.
            tShopCountSetEntity tShopCountSetEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // Lookup is by primary key through the manager bound to this call's
                            // business helper; no transaction is involved for a read.
                            tShopCountSetEntity = tShopCountSetManager.GetEntity(id);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return tShopCountSetEntity;
        }

        /// <summary>
        /// 按编号获取实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public tShopCountSetEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Starts as null for the same reason as in GetEntity, and the manager's result is
            // passed back unchanged.
            tShopCountSetEntity tShopCountSetEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            // Lookup is by the code field rather than by Id. If several rows share
                            // a code, which one comes back is decided by the manager.
                            tShopCountSetEntity = tShopCountSetManager.GetEntityByCode(code);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return tShopCountSetEntity;
        }

        /// <summary>
        /// 按编号编号获取Id
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because every path that reaches
            // the return goes through the assignment in the inner try; any other path leaves by an
            // exception.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            // GetProperty takes one condition pair and a target column. Here the
                            // condition is the code field equal to code and the target is the Id
                            // field, so for code "A01" the result is the Id stored on the row
                            // whose code is "A01".
                            result = tShopCountSetManager.GetProperty(new KeyValuePair<string, object>(tShopCountSetEntity.FieldCode, code), tShopCountSetEntity.FieldId);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按编号编号获取名称
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // Same shape as GetIdByCode, with the Name field as the target column
                            // instead of the Id field.
                            result = tShopCountSetManager.GetProperty(new KeyValuePair<string, object>(tShopCountSetEntity.FieldCode, code), tShopCountSetEntity.FieldName);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按主键获取名称
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The parameter Id is logged as given, before the lookup, with no check that it is
            // non-empty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            // The condition is on the Id field and the target is Name, so this is
                            // the single-pair GetProperty call with both fields fixed.
                            result = tShopCountSetManager.GetProperty(new KeyValuePair<string, object>(tShopCountSetEntity.FieldId, Id), tShopCountSetEntity.FieldName);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 取得属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">记录Id</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // targetField is taken from the caller and logged as given; any column name reaches
            // the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // The condition is always the Id field while the target column is the
                            // caller's choice, so GetNameById is this same call with targetField
                            // fixed to Name.
                            result = tShopCountSetManager.GetProperty(new KeyValuePair<string, object>(tShopCountSetEntity.FieldId, id), targetField);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 取得属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件值</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() runs before the try blocks, so a null Value throws
            // NullReferenceException here and never reaches the exception log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // The caller's pair is forwarded unchanged, so the condition may use
                            // any column, not only Id or code.
                            result = tShopCountSetManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 取得属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">条件字段和值的列表</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The whole condition list is rendered into the log before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // All pairs in the list are handed to the manager together; how they
                            // combine into one condition is decided there.
                            result = tShopCountSetManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">记录Id</param>
        /// <param name="parameters">条件字段和值的列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The Id and the new values are written to the text log before anything changes, so a
            // failed update still shows what was attempted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at zero and is replaced by the affected-row count from the manager.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit row is written here. For this update the audit entry is added only
                    // after the change succeeds, so a failed update leaves an exception record but
                    // no audit entry from this method.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            // The update log is built before SetProperty runs, the same order
                            // every update path in this class follows, so it is produced before
                            // the row changes.
                            string updateLog = tShopCountSetManager.GetUpdateLog(id, parameters);
                            // No transaction is opened, so this single update stands on its own.
                            result = tShopCountSetManager.SetProperty(id, parameters);

                            // The audit entry pairs the Id with the update log and is written
                            // through the user-center helper only after SetProperty has returned.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameter">条件字段和值的列表</param>
        /// <param name="parameters">条件字段和值的列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // ParametersToString is used for both the single condition pair and the list of
            // updates, giving one readable line for the whole request.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            // Only the single Id that GetProperty returns for the condition is
                            // updated. If several rows match, the others are left as they are.
                            string id = tShopCountSetManager.GetProperty(whereParameter, tShopCountSetEntity.FieldId);
                            // Whatever GetProperty returns when nothing matches is passed on as
                            // the id to GetUpdateLog and SetProperty unchanged.
                            string updateLog = tShopCountSetManager.GetUpdateLog(id, parameters);
                            result = tShopCountSetManager.SetProperty(id, parameters);

                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件字段和值的列表</param>
        /// <param name="parameters">条件字段和值的列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Both lists are rendered into the log before any work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            // Every Id that matches whereParameters is fetched first, and each row
                            // is then updated separately.
                            string[] ids = tShopCountSetManager.GetProperties(whereParameters, tShopCountSetEntity.FieldId);
                            // No transaction is begun in this overload, unlike the overloads that
                            // take a value array, so this method does not roll back earlier
                            // updates in the loop when a later one throws.
                            foreach (string id in ids)
                            {
                                string updateLog = tShopCountSetManager.GetUpdateLog(id, parameters);
                                // result accumulates across Ids. With three matches that each
                                // update one row the method returns 3; with no matches the loop
                                // never runs and 0 is returned.
                                result += tShopCountSetManager.SetProperty(id, parameters);

                                // Each row gets its own audit entry, written as soon as that row's
                                // update returns.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值数组</param>
        /// <param name="parameter">更新字段和值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // string.Join over object[] uses each element's ToString and writes a null element as
            // an empty string. A null values array throws ArgumentNullException before the try
            // blocks.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // per-row update run inside the same business transaction.
                            businessDbHelper.BeginTransaction();

                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            // Ids are found by matching the name column against the entries in
                            // values; the single update pair is then applied to each Id.
                            string[] ids = tShopCountSetManager.GetProperties(name, values, tShopCountSetEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The update log for each row is taken inside the transaction,
                                // just before that row is changed.
                                string updateLog = tShopCountSetManager.GetUpdateLog(id, parameter);
                                result += tShopCountSetManager.SetProperty(id, parameter);

                                // Audit rows go to the user-center database, outside the business
                                // transaction. An entry written for an early row therefore remains
                                // even when a later row fails and the business changes are rolled
                                // back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Commit comes only after every row has been updated and audited, so
                            // on success all changes become visible together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception innerEx)
                        {
                            // Rollback runs for any exception in the inner try, including one
                            // raised by Open before BeginTransaction was called.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值数组</param>
        /// <param name="parameters">条件字段和值的列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // The comparison ignores case: a name of "Id", "ID" or "id" skips the
                            // lookup and treats values themselves as the Ids, while any other
                            // column name is resolved to Ids through GetProperties. A null name
                            // throws NullReferenceException here, inside the try, so it is logged
                            // and the rollback runs.
                            if (name.ToLower() != "id")
                            {
                                ids = tShopCountSetManager.GetProperties(name, values, tShopCountSetEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes its string form and a null value stays null.
                                // For values {5, "7"} the Ids are "5" and "7", used without a
                                // query to confirm that such rows exist.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                // A list of updates is applied to each row, where the previous
                                // overload applies a single pair.
                                string updateLog = tShopCountSetManager.GetUpdateLog(id, parameters);
                                // The sum of per-row counts is returned, so two Ids that each
                                // update one row give 2.
                                result += tShopCountSetManager.SetProperty(id, parameters);

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // All per-row updates commit together; the audit rows written in the
                            // loop are already in the user-center database at this point.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception innerEx)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">记录Id集</param>
        /// <param name="updateField">属性列</param>
        /// <param name="updateValues">属性值集</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Both arrays are joined into the log first, so a null ids or updateValues throws
            // ArgumentNullException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This audit row marks the start of the batch and is written before any
                    // update, so it appears even when the length check or an update fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            // ids and updateValues are paired by position, so they must have the
                            // same length. A mismatch is rejected before the transaction begins,
                            // and no row is changed.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch is logged here, and after it is thrown the inner
                                // and then the outer catch log it again.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            businessDbHelper.BeginTransaction();

                            // updateValuesIndex runs alongside the foreach so that ids[i] is
                            // paired with updateValues[i]. For ids {"a","b"} and values {"1","2"},
                            // row a receives 1 and row b receives 2.
                            int updateValuesIndex = 0;
                            foreach (string id in ids)
                            {
                                string updateLog = tShopCountSetManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[updateValuesIndex]));
                                // Each value is wrapped in a single pair for updateField, and
                                // result sums the per-row counts, giving 2 in the example above
                                // when each Id matches one row.
                                result += tShopCountSetManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[updateValuesIndex]));

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                updateValuesIndex++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception innerEx)
                        {
                            // Rollback undoes every row already updated in this batch; the audit
                            // rows written in the loop stay in the user-center database.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// Applies updateValues[i] to updateField on the rows whose code equals codes[i], all
        /// inside one business transaction. Unlike SetBatchProperties it does not look up Ids or
        /// build update logs, and it writes no audit row before the batch starts.
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // A null codes or updateValues makes string.Join throw here, before any connection or
            // transaction.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);


                            // No length check precedes the transaction. updateValues entries
                            // beyond codes.Length are ignored, and if updateValues is shorter the
                            // indexer throws IndexOutOfRangeException, which rolls the whole batch
                            // back.
                            businessDbHelper.BeginTransaction();

                            int updateValuesIndex = 0;
                            foreach (string code in codes)
                            {
                                // This SetProperty overload takes the code condition and the new
                                // value as two pairs, so rows are updated by code directly,
                                // without fetching their Ids first.
                                result += tShopCountSetManager.SetProperty(new KeyValuePair<string, object>(tShopCountSetEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[updateValuesIndex]));
                                // The audit text is built from the code, the field and the new
                                // value rather than from an update log, so it records what was
                                // written but not the previous value.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[updateValuesIndex]);
                                updateValuesIndex++;
                            }
                            // The commit covers all codes at once; the result is the sum of
                            // per-code counts.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception innerEx)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 取得属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The condition values are joined into the log as given; a null array throws before
            // the try blocks.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // The array the manager returns for targetField is passed back without
                            // change.
                            result = tShopCountSetManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 取得属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件字段和值的列表</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The condition list and the target column are logged before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 操作记录日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // All condition pairs go to the manager together, the same call
                            // SetProperty uses to find the Ids it updates.
                            result = tShopCountSetManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, tShopCountSetEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Stays empty until AddEntity returns the new key.
            string result = string.Empty;
            // statusCode must be assigned on every path because it is an out parameter.
            // statusMessage is assigned only inside the inner try, which the compiler accepts
            // because every other path leaves by an exception.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // A single insert runs without a transaction. The audit row that
                            // follows is written only after AddEntity succeeds, and it records the
                            // returned key.
                            result = tShopCountSetManager.AddEntity(entity);
                            // The status is OKAdd whenever this line is reached; a failure
                            // produces an exception rather than a different status code.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text comes from the manager for the status code just
                            // set.
                            statusMessage = tShopCountSetManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(),"新增，Id（" + result + ")");
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tShopCountSetEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Held outside the blocks so the text built before the write is still available for
            // the audit entry after it.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            // The update log is built from the entity before UpdateEntity writes
                            // it, the same order the SetProperty paths use.
                            updateLog = tShopCountSetManager.GetUpdateLog(entity);

                            result = tShopCountSetManager.UpdateEntity(entity);
                            // As in Add, the status is set only after the write has returned.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tShopCountSetManager.GetStateMessage(statusCode);
                            // The audit text combines the entity's Id with the update log taken
                            // before the write.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(),"更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the update methods, the audit row is written before the business
                    // work, so an attempt is recorded even if SetDeleted fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // The manager's SetDeleted is called with false as its second
                            // argument, and its affected-row count becomes the result.
                            result = tShopCountSetManager.SetDeleted(id, false);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件字段和值</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() runs outside the try blocks, so a null Value throws
            // NullReferenceException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // The single pair is wrapped in a one-element array to reach the array
                            // form of the manager's SetDeleted, which is called here without a
                            // second argument.
                            result = tShopCountSetManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 批量置删除标志
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">参数集</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The full parameter list is written into the audit entry before the business
                    // work begins.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // The list goes to the manager with false as the second argument, like
                            // the Id-based overload.
                            result = tShopCountSetManager.SetDeleted(parameters, false);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按编号编号置删除标志
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>操作影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);

                            // The code is wrapped as a one-pair condition on the code field and
                            // passed to the same array form of SetDeleted that the single-pair
                            // overload uses.
                            result = tShopCountSetManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tShopCountSetEntity.FieldCode, code) });

                            // Here the audit row follows the change, the reverse of the other
                            // SetDeleted overloads.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception innerEx)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 批量保存tShopCountSet
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">tShopCountSet实体集合</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tShopCountSetEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers every insert in the batch, so a failure on
                            // any entity rolls back the entities inserted before it.
                            businessDbHelper.BeginTransaction();

                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            foreach (tShopCountSetEntity entity in entities)
                            {
                                // result is overwritten on each pass, so the method returns the
                                // key of the last inserted entity. For three entities with keys
                                // k1, k2 and k3 it returns k3; for an empty array it returns the
                                // empty string.
                                result = tShopCountSetManager.AddEntity(entity);
                                // Each insert gets its own audit row in the user-center database.
                                // That database is outside the business transaction, so these rows
                                // remain after a rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(),"Id（" + result + "）");
                            }
                            // The status is set even when entities is empty, so an empty batch
                            // still reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tShopCountSetManager.GetStateMessage(statusCode);

                            // Commit comes after the status values are set. If the commit throws,
                            // the caller gets the exception and the out values are not returned.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception innerEx)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 批量更新tShopCountSet
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">tShopCountSet实体集合</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tShopCountSetEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            foreach (tShopCountSetEntity entity in entities)
                            {
                                // The update log for each entity is built before that entity is
                                // written.
                                string updateLog = tShopCountSetManager.GetUpdateLog(entity);
                                // Per-entity counts add up, so three entities that each update one
                                // row give 3.
                                result += tShopCountSetManager.UpdateEntity(entity);

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tShopCountSetManager.GetStateMessage(statusCode);

                            // Every update in the batch becomes visible together at this commit.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception innerEx)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按主键批量置删除标志
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">主键</param>
        /// <returns>操作影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit row listing every Id is written before the transaction starts, so
                    // it remains even if the batch is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            // The transaction starts after the manager is built. All Ids go to a
                            // single SetDeleted call with false as the second argument, so the
                            // returned count covers the whole set.
                            businessDbHelper.BeginTransaction();
                            result = tShopCountSetManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception innerEx)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按编号批量置删除标志
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编号</param>
        /// <returns>操作影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the blocks. It is filled by the code lookup and then reused for
            // both the SetDeleted call and the audit text.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(businessDbHelper, userInfo);
                            // Codes are turned into Ids before the transaction begins, so this
                            // lookup runs outside it. Codes that match no row contribute no Id.
                            ids = tShopCountSetManager.GetProperties(tShopCountSetEntity.FieldCode, codes, tShopCountSetEntity.FieldId);

                            businessDbHelper.BeginTransaction();
                            // Only the Ids found by the lookup are flagged; codes are not passed
                            // to SetDeleted.
                            result = tShopCountSetManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();

                            // The audit entry is written after the commit and lists the Ids that
                            // were flagged, not the codes that were supplied.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception innerEx)
                        {
                            // Rollback also runs when the code lookup throws before
                            // BeginTransaction has been called.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, innerEx);
                            throw innerEx;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
    }
}
