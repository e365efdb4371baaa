/*
 * Serves reads and writes on the report-information table as service operations. Every public
 * method opens a user-center database helper for audit and exception records, then a business
 * database helper inside it, where a tReportInfoManager, DbLogic or a direct SQL call does the
 * work; finally blocks close both. Reads return DataTables, entities or column values. Writes
 * return affected-row counts, a new id or code, and, for adds and updates, a status code and
 * message. Multi-row writes run in a business transaction while audit rows go through the separate
 * user-center helper. AddNew and UpdateNew also clear default and auto-print flags on rows sharing
 * a ParentCode and store a printer link.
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
    /// 报表信息
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tReportInfoService : MarshalByRefObject, ItReportInfoService, ItReportInfoServiceAuto
    {
        #region 数据表结构

        /// <summary>
        /// 返回数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">包含值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug receives back at the end of the
            // method. EndDebug is reached only on the success path, because every failure leaves
            // through a rethrow first. The same StartDebug and EndDebug pairing frames the other
            // timed methods below.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException when values is null, so a null array fails
            // here before any connection is opened. userInfo is also dereferenced for RealName, so
            // a null user cannot get past this log call either.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            DataTable dataTable = new DataTable(tReportInfoEntity.TableName);
            // The user-center helper is opened first and wraps the business helper. This lets
            // audit and exception records go through it both before the business work and from the
            // inner catch block. The using blocks dispose both helpers even though the finally
            // blocks have already closed them.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The connection string comes from a readonly field that copied
                    // BaseSystemInfo.UserCenterDbConnection when this service instance was
                    // created, so a later change to that setting reaches only new instances.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access audit entry is written before the query runs, so the call is
                    // recorded even when the business query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection string is likewise fixed when the instance
                            // is created. The helper type, however, is read from
                            // BaseSystemInfo.BusinessDbType on every call, so the business
                            // database kind can differ from the user-center one.
                            dbHelper.Open(BusinessDbConnection);
                            // A fresh manager is built on the just-opened business helper and the
                            // caller's user info for each call; nothing in this class keeps it
                            // once the call ends.
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // Rows whose fieldName column matches one of values, the condition the
                            // log text shows as an IN list, come back ordered by FieldSortCode.
                            // This overload takes no sort argument, so callers cannot change that
                            // order here.
                            dataTable = dal.GetDataTable(fieldName, values, tReportInfoEntity.FieldSortCode);
                            // The manager hands back its own DataTable, so the name is set again.
                            // A DataTable sent through a service must have a non-empty TableName
                            // to be serialized, and every GetDataTable overload returns the same
                            // name.
                            dataTable.TableName = tReportInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception from the business work is recorded through the
                            // still-open user-center helper and rethrown. The outer catch then
                            // receives the rethrown exception too and passes it to the same
                            // exception manager before rethrowing it to the caller.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // This close sits inside the outer try, so the business connection is
                            // released before the user-center finally block runs, on success and
                            // on failure alike.
                            dbHelper.Close();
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
                    // The user-center helper closes last, after any exception record has been
                    // written through it.
                    userCenterDbHelper.Close();
                }
            }
            // EndDebug is given the same method handle and the marker from StartDebug, pairing the
            // two calls for this request.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 返回数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">返回列，为空则为*</param>
        /// <param name="whereSql">条件SQL,不包含Where字符串</param>
        /// <param name="sort">排序，为空则为FieldSortCode</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are concatenated into the log text as given. String
            // concatenation treats null as empty text, so omitted optional arguments simply leave
            // blanks in the message.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            //排序
            if (string.IsNullOrEmpty(sort))
            {
                // A null or empty sort falls back to FieldSortCode before the query, so a caller
                // passing "" gets the same ordering as one passing nothing.
                sort = tReportInfoEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tReportInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Each GetDataTable overload writes its own audit tag, so the three overloads
                    // can be told apart in the audit records even though they share the method
                    // name.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The manager takes selectField first, then whereSql, then the
                            // defaulted sort. This differs from this method's own parameter order,
                            // so a caller's arguments are reordered when passed on.
                            dataTable = dal.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tReportInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 返回数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">查询条件参数</param>
        /// <param name="selectField">返回列，为空则为*</param>
        /// <param name="sort">排序，为空则为FieldSortCode</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition pairs only for the text log.
            // The list itself is passed unchanged to the manager below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            //排序
            if (string.IsNullOrEmpty(sort))
            {
                // Same fallback as the string-condition overload: a null or empty sort becomes
                // FieldSortCode.
                sort = tReportInfoEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tReportInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // Here the manager receives the column list first and the condition
                            // pairs second, the reverse of this method's parameter order. Each
                            // pair names a column and the value to compare it with.
                            dataTable = dal.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tReportInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 按页获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页索引,从0开始</param>
        /// <param name="pageSize">每页显示多少条记录</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <returns>数据集</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Unlike the GetDataTable overloads, sort is passed on exactly as given with no
            // FieldSortCode fallback. By the parameter notes pageIndex counts from zero, so
            // pageIndex 2 with pageSize 20 asks for the rows at positions 41 to 60 in that order.
            DataTable dataTable = new DataTable(tReportInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Like the plain reads, the paging call is audited before any business query
                    // runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    //数据库访问
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging bypasses tReportInfoManager and calls DbLogic with the table
                            // name and FieldId passed explicitly, together with the optional group
                            // argument. That call assigns recordCount, which satisfies the out
                            // parameter on the success path. A failure leaves the method through
                            // the rethrow, so no count is returned then.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tReportInfoEntity.TableName, tReportInfoEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = tReportInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        #endregion

        #region 实体

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">值</param>
        /// <returns>实体</returns>
        public tReportInfoEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // The local shares its name with its type. C#'s rule for a variable named like its own
            // type still lets static members such as tReportInfoEntity.FieldId be reached by that
            // spelling inside this method. It starts null and ends holding whatever the manager
            // returns.
            tReportInfoEntity tReportInfoEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The row is looked up by the id string as given. Whatever the manager
                            // returns when no row matches is passed straight back to the caller.
                            tReportInfoEntity = dal.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tReportInfoEntity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">值</param>
        /// <returns>实体</returns>
        public tReportInfoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tReportInfoEntity tReportInfoEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Both the text log and this audit entry are written before the lookup runs,
                    // so a failed lookup still leaves an access record.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The lookup goes through the Code column rather than the primary key,
                            // and the single entity the manager resolves for that code is returned
                            // unchanged.
                            tReportInfoEntity = dal.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tReportInfoEntity;
        }

        /// <summary>
        /// 取编号
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">值</param>
        /// <returns>编号</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            string id;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // A single condition pair Code = code asks for the FieldId column, so
                            // the id comes back as a string. GetNameByCode and GetNameById below
                            // make the same call with a different target column or condition
                            // column.
                            id = dal.GetProperty(new KeyValuePair<string, object>(tReportInfoEntity.FieldCode, code), tReportInfoEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }


        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">值</param>
        /// <returns>编号</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // Same condition as GetIdByCode, but the target column is FieldName.
                            // Whatever GetProperty yields when no row has the code is returned as
                            // the name.
                            name = dal.GetProperty(new KeyValuePair<string, object>(tReportInfoEntity.FieldCode, code), tReportInfoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">值</param>
        /// <returns>Id</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The condition pair uses FieldId with the Id argument, making this
                            // the id-keyed counterpart of GetNameByCode; the id is passed as a
                            // string in either case.
                            name = dal.GetProperty(new KeyValuePair<string, object>(tReportInfoEntity.FieldId, Id), tReportInfoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 获取列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The column to read is chosen by the caller and appears in the log text next to the
            // id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // Only the condition column is fixed to FieldId here. targetField is
                            // whatever column name the caller supplies and goes to the manager
                            // unchanged.
                            value = dal.GetProperty(new KeyValuePair<string, object>(tReportInfoEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 获取列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">查询条件参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated for the log text, so a pair whose Value is
            // null throws NullReferenceException here, before either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The condition pair is forwarded as given, so the caller chooses both
                            // the column to match and the column to read.
                            value = dal.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 获取列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">查询条件参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // Several condition pairs are forwarded together. How they are
                            // combined into one query is up to the manager, and this method
                            // returns the single string it produces.
                            value = dal.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">ID</param>
        /// <param name="parameters">参数</param>
        /// <returns>序列Id</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // returnValue stays 0 unless the manager's update completes, since the update result
            // is its only assignment.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // No access audit entry is written before the work here. This method records
                    // its entry only after the update succeeds, and that entry carries the change
                    // description.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The change description is built before SetProperty runs, while this
                            // call has not yet written to the row. It is then attached to the
                            // audit entry that follows the update.
                            string log = dal.GetUpdateLog(id, parameters);
                            // No transaction is begun for this single-id update. The count the
                            // manager returns is passed straight to the caller.
                            returnValue = dal.SetProperty(id, parameters);
                            // MethodInfo.GetCurrentMethod is the static
                            // MethodBase.GetCurrentMethod reached through the derived class name,
                            // so the audit receives this method's own metadata just like the
                            // MethodBase calls elsewhere.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">查找条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>序列Id</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString is used for both the single condition pair and the update list,
            // so the log shows the condition and the new values side by side.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The single condition is first resolved to one id through
                            // GetProperty, and the update is then applied by that id. If the
                            // condition matches several rows, only the id GetProperty returns is
                            // updated.
                            string id = dal.GetProperty(whereParameter, tReportInfoEntity.FieldId);
                            string log = dal.GetUpdateLog(id, parameters);
                            returnValue = dal.SetProperty(id, parameters);
                            // The audit entry names the resolved id, so it identifies the row
                            // actually changed rather than the condition the caller sent.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">查找条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>序列Id</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun here, so this method issues no rollback for
                            // ids already updated when a later update fails.
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // Unlike the single-pair overload, every id that satisfies the
                            // conditions is collected, and each is updated separately with its own
                            // change description and audit entry.
                            string[] ids = dal.GetProperties(whereParameters, tReportInfoEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = dal.GetUpdateLog(id, parameters);
                                // Counts are summed across ids: three matching ids whose updates
                                // each report 1 return 3, while no matching id leaves the initial
                                // 0 and writes no audit entry.
                                returnValue += dal.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">查找字段</param>
        /// <param name="values">查找值</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>序列Id</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the ids are looked up, so the lookup
                            // and every per-id update run inside it and a failure rolls all of
                            // them back together.
                            dbHelper.BeginTransaction();
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // Rows are selected by matching the name column against values, and
                            // their FieldId values become the ids to update. For example, name set
                            // to the Code column with two codes yields the ids of the rows holding
                            // those codes.
                            string[] ids = dal.GetProperties(name, values, tReportInfoEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = dal.GetUpdateLog(id, parameter);
                                returnValue += dal.SetProperty(id, parameter);
                                // Audit entries go through the user-center helper, which is
                                // outside the business transaction, so entries written for earlier
                                // ids remain even if a later update causes a rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit comes only after the loop, so the summed count reaches the
                            // caller only when every id was updated.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs first, then the exception is recorded and rethrown, so
                            // the business changes are undone before the error leaves this block.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">查找字段</param>
        /// <param name="values">查找值</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>序列Id</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            dbHelper.BeginTransaction();
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The set of ids depends on name. When name equals "id" ignoring case,
                            // values are taken as ids directly. Otherwise they are matched against
                            // the name column and resolved to ids. A null name throws at ToLower,
                            // after BeginTransaction, so the catch below rolls back.
                            string[] ids = null;
                            //如果获取非itemIds
                            if (name.ToLower() != "id")
                            {
                                // On this path each row whose name column holds one of values
                                // contributes its FieldId, and those ids are updated.
                                ids = dal.GetProperties(name, values, tReportInfoEntity.FieldId);

                            }
                            else
                            {
                                // On this path each value becomes its ToString text and a null
                                // stays null, so {12, "A7", null} gives {"12", "A7", null} without
                                // any database lookup. The values are used as ids without being
                                // checked against the table.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                string log = dal.GetUpdateLog(id, parameters);
                                // Every selected id receives the whole parameters list, and each
                                // update's count is added to the running total returned at the
                                // end.
                                returnValue += dal.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }

                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置对应ID的属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">ID数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新字段对应值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log text, so a null ids or updateValues throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This start entry is written before the length check and before any update,
                    // so a call is audited even if it is then rejected.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The arrays are paired by position, so ids and updateValues must be
                            // the same length. On a mismatch, an exception is built, recorded and
                            // thrown before the transaction begins and before any row changes.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new System.Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }

                            dbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. For example,
                            // ids {"a","b"} with updateValues {"1","2"} set updateField to "1" on
                            // row a and "2" on row b, and the per-row counts are summed.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each position builds one field-value pair and uses the manager's
                                // single-pair overloads, both for the change description and for
                                // the update itself.
                                string log = dal.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                returnValue += dal.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量按编号设置对应ID的属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新字段对应值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The transaction begins before any update, so the changes for all
                            // codes commit or roll back together.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            // There is no length check here. updateValues must hold at least as
                            // many entries as codes, or updateValues[i] throws
                            // IndexOutOfRangeException inside the transaction and the earlier
                            // updates roll back. Extra values are ignored.
                            foreach (string code in codes)
                            {
                                // Rows are matched by Code through the condition overload of
                                // SetProperty rather than resolved to ids first. No change
                                // description is taken, so the audit text records only the code,
                                // the field and the new value.
                                returnValue += dal.SetProperty(new KeyValuePair<string, object>(tReportInfoEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取列值数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">包含值数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // ids holds the targetField values of the matched rows; they are ids only when
            // targetField is FieldId.
            string[] ids;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // fieldName and values form the IN-style condition shown in the log
                            // text, and the string array is passed to the manager as is.
                            ids = dal.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ids;
        }

        /// <summary>
        /// 获取列值数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">查找条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] ids;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    //数据库访问
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The condition pairs are forwarded unchanged, and the array the
                            // manager returns is handed back to the caller without further
                            // processing.
                            ids = dal.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ids;
        }

        #endregion

        #region 增删改

        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>返回编号</returns>
        public string Add(BaseUserInfo userInfo, tReportInfoEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // newId starts empty and is replaced by the id AddEntity returns. statusCode is
            // cleared up front, while statusMessage is assigned only on success. That is enough
            // for the out rule, because every other path throws.
            string newId = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            newId = dal.AddEntity(entity);
                            // The status code is the text name of the StatusCode.OKAdd value, and
                            // the manager supplies the message that goes with it.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dal.GetStateMessage(statusCode);
                            // The audit entry carries the new id and is written only after the
                            // insert succeeds, so a failed add leaves only an exception record.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + newId + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return newId;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tReportInfoEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            string log = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // GetUpdateLog runs before UpdateEntity. With the two swapped, the
                            // description would be built after this call had already written the
                            // row.
                            log = dal.GetUpdateLog(entity);
                            returnValue = dal.UpdateEntity(entity);
                            // Status code and message are set once the update returns, whatever
                            // row count it reports, so a count of 0 still yields OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dal.GetStateMessage(statusCode);
                            // The audit text combines the entity's Id with the change description
                            // taken before the write.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 置删除状态（没有删除用户数据库内的数据）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">值</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Here the audit entry comes before the business call, so an attempted soft
                    // delete is recorded even when it fails. SetDeletedByCode, by contrast,
                    // records its entry only afterwards.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The id string goes to the manager's id overload, and the count it
                            // returns is passed back unchanged.
                            returnValue = dal.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 置删除状态（没有删除用户数据库内的数据）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">查询条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in GetProperty02, parameter.Value.ToString() runs for the log text, so a null
            // Value throws before any connection opens. The same expression is evaluated again for
            // the audit entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // The whole condition pair goes to the manager, so the caller chooses
                            // which column selects the rows to mark deleted.
                            returnValue = dal.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 置删除状态（没有删除用户数据库内的数据）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">查询条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The rendered condition list is written both to the text log and into the
                    // audit entry before the delete runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // No transaction is begun. The manager's single SetDeleted call with
                            // the whole list is the only business write.
                            returnValue = dal.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">值</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // This builds the Code = code condition and reuses the condition
                            // overload of SetDeleted, making it the code-keyed form of
                            // SetDeleted02 with the same returned count.
                            returnValue = dal.SetDeleted(new KeyValuePair<string, object>(tReportInfoEntity.FieldCode, code));

                            // Here the audit entry follows the write, so only a soft delete by
                            // code that completed is recorded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>返回最后的ID</returns>
        public string BatchAdd(BaseUserInfo userInfo, tReportInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // resultId ends as the id of the last entity added; earlier ids appear only in the
            // per-entity audit entries. An empty array adds nothing, commits an empty transaction
            // and returns the empty string.
            string resultId = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // All inserts share one transaction, so a failure on any entity rolls
                            // back every insert made before it in this call.
                            dbHelper.BeginTransaction();
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            foreach (tReportInfoEntity entity in entities)
                            {
                                resultId = dal.AddEntity(entity);
                                // Each insert writes its own audit entry through the user-center
                                // helper as the loop goes, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + resultId + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dal.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resultId;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tReportInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // Each entity is described and then updated in turn within one
                            // transaction. Counts are summed, so two entities each reporting 1
                            // return 2.
                            foreach (tReportInfoEntity entity in entities)
                            {
                                string log = dal.GetUpdateLog(entity);
                                returnValue += dal.UpdateEntity(entity);
                                // These audit rows are written during the loop through the
                                // user-center helper, so a later rollback of the business
                                // transaction does not remove them.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dal.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量置删除状态（没有删除用户数据库内的数据）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">ID数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The audit entry listing every requested id is written before the transaction
                    // starts, so it exists even if the soft delete fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // A string[] is already an object[] through array covariance, so the
                            // as cast yields the same array and the overload taking an object
                            // array is chosen. All ids are handled in one manager call.
                            returnValue = dal.SetDeleted(ids as object[]);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量置删除状态（没有删除用户数据库内的数据）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">值数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);
                            // Codes are first translated to ids by matching the Code column. This
                            // lookup runs before BeginTransaction, so only the soft delete itself
                            // is inside the transaction.
                            ids = dal.GetProperties(tReportInfoEntity.FieldCode, codes as object[], tReportInfoEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The resolved ids, not the codes the caller sent, are what SetDeleted
                            // receives, through the same covariant cast as in BatchSetDelete.
                            returnValue = dal.SetDeleted(ids as object[]);
                            dbHelper.CommitTransaction();
                            // Unlike BatchSetDelete, the audit entry comes after commit and lists
                            // the resolved ids rather than the codes.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        #endregion

        #region 扩展定义

        /// <summary>
        /// 当前服务名称
        /// </summary>
        string serviceName = "tReportInfo";
        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 添加新的报表，同时要加入打印机的关系
        /// </summary>
        public string AddNew(BaseUserInfo userInfo, tReportPrinterEntity tReportPrinterEntity, tReportInfoEntity entity, out string statusCode, out string statusMessage)
        {
            // returnCode carries the Code assigned to the new report, which is also the value the
            // printer link below stores.
            string returnCode = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Everything from the sibling check through the printer insert runs in
                            // one transaction. The code choice, flag clearing, report insert and
                            // printer link therefore commit or roll back together.
                            dbHelper.BeginTransaction();
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);

                            // This finds live siblings: rows with the same ParentCode whose
                            // DeletionStateCode is not 1, where isnull turns a missing state into
                            // 0 and so counts it as live. A null ParentCode is matched as the
                            // empty string.
                            DataTable dt = dbHelper.Fill("select 1 from tReportInfo where ParentCode=" + dbHelper.GetParameter("ParentCode") + " and isnull(DeletionStateCode,0) <> 1 ", new IDbDataParameter[] { dbHelper.MakeParameter("ParentCode", entity.ParentCode ?? string.Empty) });
                            // With no live sibling the new report is the first of its group, so
                            // FSys and Isdefault are both forced to 1 whatever the caller sent.
                            // When siblings exist, the caller's ParentCode and flags stand and
                            // only a new padded Code is drawn.
                            if (dt == null || dt.Rows.Count == 0)
                            {
                                entity.FSys = 1;
                                entity.Isdefault = 1;

                                // A supplied ParentCode becomes the report's own Code, so the
                                // first report of a group carries the group key as its code.
                                if (entity.ParentCode != null && entity.ParentCode != "")
                                    entity.Code = entity.ParentCode
                                          ;
                                else
                                {
                                    // Without a ParentCode, Code is the value from
                                    // Common.GetValidMaxCodeUnDel converted to text and
                                    // left-padded with zeros to four characters, so 37 becomes
                                    // "0037" while a five-digit value is kept whole. ParentCode
                                    // then takes that Code, so the report forms a group of its
                                    // own.
                                    entity.Code = Common.GetValidMaxCodeUnDel(dbHelper, "tReportInfo", "code").ToString().PadLeft(4, '0'); ;
                                    entity.ParentCode = entity.Code;
                                }

                            }
                            else
                                entity.Code = Common.GetValidMaxCodeUnDel(dbHelper, "tReportInfo", "code").ToString().PadLeft(4, '0');

                            // A default report clears Isdefault on every row with this ParentCode,
                            // deleted rows included since the update has no state filter. This
                            // must run before AddEntity, or the new row would lose its own flag as
                            // well.
                            if (entity.Isdefault == 1)
                            {
                                dbHelper.ExecuteNonQuery("update tReportInfo set Isdefault= 0 where ParentCode=" + dbHelper.GetParameter("ParentCode"), new IDbDataParameter[] { dbHelper.MakeParameter("ParentCode", entity.ParentCode ?? string.Empty) });
                            }

                            // AutoPrint follows the same rule. When the new report auto-prints,
                            // the flag is cleared across its ParentCode group first, and the
                            // insert then sets it on the new row.
                            if (entity.AutoPrint == 1)
                            {
                                dbHelper.ExecuteNonQuery("update tReportInfo set AutoPrint= 0 where ParentCode=" + dbHelper.GetParameter("ParentCode"), new IDbDataParameter[] { dbHelper.MakeParameter("ParentCode", entity.ParentCode ?? string.Empty) });
                            }

                            // AddEntity's returned id is not kept; the method identifies the new
                            // report by the Code chosen above.
                            dal.AddEntity(entity);
                            returnCode = entity.Code;

                            if (tReportPrinterEntity != null)
                            {
                                // The printer link stores the report's Code in TReportInfo, so it
                                // refers to the report by code rather than by id. A null printer
                                // entity skips the link entirely.
                                tReportPrinterEntity.TReportInfo=returnCode;
                                //用默认方式增加报表打印机
                                tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelper, userInfo);
                                tReportPrinterManager.AddEntity(tReportPrinterEntity);
                            }

                            // Commit comes before the status is set, so OKAdd is reported only for
                            // a committed insert. The audit entry then records the Code in its id
                            // text.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dal.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnCode + ")");
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes the flag clearing, the report insert and the printer
                            // insert together, then the exception is recorded and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return returnCode;
        }

        /// <summary>
        /// 添加新的变量设置，同时要加入打印机的关系
        /// </summary>
        public int UpdateNew(BaseUserInfo userInfo, tReportPrinterEntity tReportPrinterEntity, tReportInfoEntity entity, out string statusCode, out string statusMessage)
        {
            // The returned value is the report update's count alone; the printer update or insert
            // does not add to it.
            int returnValue = 0;
            statusCode = string.Empty;
            string log = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers the sibling check, the flag clearing, the
                            // report update and the printer change.
                            dbHelper.BeginTransaction();
                            tReportInfoManager dal = new tReportInfoManager(dbHelper, userInfo);


                            // The sibling check matches the one in AddNew but excludes the report
                            // itself by its Id, so a report that is alone in its ParentCode group
                            // finds no rows.
                            DataTable dt = dbHelper.Fill("select 1 from tReportInfo where ParentCode=" + dbHelper.GetParameter("ParentCode") + " and isnull(DeletionStateCode,0) <> 1 and id <>  " + entity.Id, new IDbDataParameter[] { dbHelper.MakeParameter("ParentCode", entity.ParentCode ?? string.Empty) });
                            if (dt == null || dt.Rows.Count == 0)
                            {
                                // A report alone in its group is made the default even if the
                                // caller cleared the flag.
                                entity.Isdefault = 1;
                            }

                            if (entity.Isdefault == 1)
                            {
                                // The clearing covers the whole ParentCode group, including this
                                // report's stored row, before UpdateEntity writes the entity's own
                                // Isdefault back. As a result the caller's report ends as the
                                // group's only default.
                                dbHelper.ExecuteNonQuery("update tReportInfo set Isdefault= 0 where ParentCode=" + dbHelper.GetParameter("ParentCode"), new IDbDataParameter[] { dbHelper.MakeParameter("ParentCode", entity.ParentCode ?? string.Empty) });
                            }
                            if (entity.AutoPrint == 1)
                            {
                                // AutoPrint uses the same order: the whole group is cleared first,
                                // and the update below restores the flag on this report only.
                                dbHelper.ExecuteNonQuery("update tReportInfo set AutoPrint= 0 where ParentCode=" + dbHelper.GetParameter("ParentCode"), new IDbDataParameter[] { dbHelper.MakeParameter("ParentCode", entity.ParentCode ?? string.Empty) });
                            }


                            log = dal.GetUpdateLog(entity); ;
                            // UpdateEntity writes the entity with the flags as adjusted above, and
                            // its count becomes the method's result.
                            returnValue = dal.UpdateEntity(entity);


                            if (tReportPrinterEntity != null)
                            {
                                //用默认方式增加报表打印机
                                tReportPrinterManager tReportPrinterManager = new tReportPrinterManager(dbHelper, userInfo);
                                // A printer entity with an Id is treated as existing and updated;
                                // one without an Id is inserted through Add. Unlike AddNew, its
                                // TReportInfo is left exactly as the caller set it.
                                if (tReportPrinterEntity.Id != null)
                                {
                                    tReportPrinterManager.UpdateEntity(tReportPrinterEntity);
                                }
                                else
                                {
                                    tReportPrinterManager.Add(tReportPrinterEntity);
                                }

                            }


                            // Commit comes before the status and the audit entry, so OKUpdate and
                            // the audit record reflect a committed update. The audit text uses the
                            // change description taken before the write.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dal.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes the flag clearing, the report update and any printer
                            // change together before the exception is recorded and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return returnValue;
        }

        #endregion
    }
}
