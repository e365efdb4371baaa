/*
 * Serves the tLogonUser table as a WCF service: each service method reads or changes rows in the
 * business database, mostly through tLogonUserManager, and records access, changes and failures in
 * the user-center database. Every call follows the same path: start a debug timer, write a text
 * log line, open the user-center connection, open the business connection inside it, do the work,
 * close both in reverse order, then stop the timer. Reads write their operation log before
 * querying, while most writes log afterwards. The batch methods and the name/values SetProperty
 * overloads put the business work in a transaction. The user-center log connection is never part
 * of that transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using Newtonsoft.Json;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tLogonUser
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tLogonUserService : MarshalByRefObject, ItLogonUserService, ItLogonUserServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// Service name stamped on every operation-log entry written through BaseLogManager, so the
        /// entries from these methods carry the same tag.
        /// </summary>
        private string serviceName = "tLogonUser";

        /// <summary>
        /// Connection string for the user-center database, captured from BaseSystemInfo when the
        /// instance is built. The helper opened on it only writes operation and exception logs and
        /// never touches tLogonUser rows.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds tLogonUser; every row read or
        /// write goes through a helper opened on it. Because both fields are readonly and set by
        /// initializers, they keep the value BaseSystemInfo had at construction even if it changes
        /// later.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        /// <summary>
        /// tLogonUser构造函数
        /// </summary>
        public tLogonUserService()
        {
        }
        #endregion

        /// <summary>
        /// Returns the rows whose fieldName column matches any entry of values, always ordered by
        /// tLogonUserEntity.FieldSortCode. For example, fieldName "Code" with values {"A","B"} is
        /// logged as Code in (A,B). values must not be null, because String.Join in the log line
        /// throws ArgumentNullException before any connection is opened.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug uses to time the call. EndDebug is
            // reached only when the call succeeds, because every failure path rethrows before it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            // Placeholder named after the table. It is replaced by whatever the manager returns,
            // and the table name is then set again so the returned table always carries
            // tLogonUserEntity.TableName.
            DataTable dt = new DataTable(tLogonUserEntity.TableName);
            // The user-center helper is opened first and encloses the business helper, so an
            // exception raised by the business query can still be logged through an open log
            // connection.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the query runs, so a read that fails
                    // later still leaves an operation log record next to its exception log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // A second helper on the business database does the row access. Its own using
                    // block and finally close it before the outer user-center helper is closed.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);            
                            dt = tLogonUserManager.GetDataTable(fieldName, values, tLogonUserEntity.FieldSortCode);
                            dt.TableName = tLogonUserEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The failure is logged through the user-center helper, not the
                            // business one, and then rethrown. The outer catch receives the same
                            // exception and logs it once more through that helper.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and failure alike, so the business connection is
                            // always released before control returns to the outer block.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in opening the user-center connection or writing the access
                    // entry, as well as anything rethrown from the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closing here ends the user-center connection after the business one, keeping
                    // the reverse order of opening.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Only reached after both connections have been closed without error; the table
            // returned is the manager's result renamed to the entity table name.
            return dt;
        }

        /// <summary>
        /// General query with an optional column list, raw WHERE text and sort order. selectField
        /// and whereSql reach the manager unchanged, and a null selectField is passed on as null.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code field, so sort null and sort ""
            // both order by tLogonUserEntity.FieldSortCode. Any other text is used as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tLogonUserEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tLogonUserEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The log label identifies this overload in the operation log. The same
                    // BaseLogManager call shape is used by every read method in this class.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);            
                            dt = tLogonUserManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tLogonUserEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// Same as the WHERE-text overload, but the filter arrives as key/value pairs.
        /// ConvertUtil.ParametersToString renders those pairs only for the text log line.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The default sort is applied after the text log line has been written. The log
            // therefore shows the sort the caller sent, possibly empty, not the order actually
            // used.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tLogonUserEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tLogonUserEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);            
                            // The argument order here is selectField, then parameters, then sort,
                            // which differs from this method's own parameter order.
                            dt = tLogonUserManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tLogonUserEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        //返回数据集
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the GetDataTable overloads, no default sort is applied. sort, pageIndex,
            // pageSize, selectField, whereSql and group go to DbLogic.GetDataTableByPage as given,
            // together with the table name and FieldId as the key column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(tLogonUserEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // No tLogonUserManager is built; the paging query runs directly on the
                            // business helper. recordCount is assigned through the out parameter.
                            // If DbLogic throws, the method rethrows, so a caller never reads an
                            // unassigned count.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tLogonUserEntity.TableName, tLogonUserEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = tLogonUserEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        //返回实体
        public tLogonUserEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by its string id through the manager. The result starts as null and
            // only takes the manager's return value; any exception propagates instead of producing
            // a null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tLogonUserEntity tLogonUserEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // The manager is built on the business helper and the caller's
                            // userInfo, so each call gets a fresh manager bound to this call's
                            // connection.
                            tLogonUserEntity = tLogonUserManager.GetEntity(id);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return tLogonUserEntity;
        }

        public tLogonUserEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Loads one entity by its code instead of its id; otherwise the flow matches
            // GetEntity, including the access entry written before the lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tLogonUserEntity tLogonUserEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // Whatever GetEntityByCode returns, including null, is handed back
                            // unchanged.
                            tLogonUserEntity = tLogonUserManager.GetEntityByCode(code);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return tLogonUserEntity;
        }


        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Reads the FieldId column of the row whose FieldCode equals code and returns it as a
            // string. result stays null unless the manager supplies a value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // GetIdByCode, GetNameByCode and GetNameById all use this one
                            // GetProperty call; only the match column and the target column
                            // change. Here the match is on Code and the target is Id.
                            result = tLogonUserManager.GetProperty(new KeyValuePair<string, object>(tLogonUserEntity.FieldCode, code), tLogonUserEntity.FieldId);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }


        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Same pattern as GetIdByCode, with Name as the target column in place of Id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // Match column is FieldCode and target column is FieldName, so a code
                            // such as "A01" returns the Name value stored for that code.
                            result = tLogonUserManager.GetProperty(new KeyValuePair<string, object>(tLogonUserEntity.FieldCode, code), tLogonUserEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The match switches to FieldId, so an id returns the Name stored for that row.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // The parameter named Id is the row id being matched, not a column
                            // name.
                            result = tLogonUserManager.GetProperty(new KeyValuePair<string, object>(tLogonUserEntity.FieldId, Id), tLogonUserEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Returns one column value for the row with the given id. targetField is any column
            // name the caller chooses and is handed to the manager as is.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // The match is always on FieldId, regardless of which column
                            // targetField names.
                            result = tLogonUserManager.GetProperty(new KeyValuePair<string, object>(tLogonUserEntity.FieldId, id), targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Generalises the id overload to any single column/value match. parameter.Value must
            // not be null, because the log line calls ToString on it and would throw
            // NullReferenceException before any connection is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // The caller's pair is passed through untouched, so its Key must be a
                            // real column name of the table.
                            result = tLogonUserManager.GetProperty(parameter, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Multi-condition version of GetProperty. All pairs in parameters go to the manager
            // together, and the text log shows them through ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            result = tLogonUserManager.GetProperty(parameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }


        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters for one row found by id, then writes an
            // operation log entry with the change text. No transaction is opened here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // For write methods, no access entry is written on opening. The operation log
                    // is written only once the write has returned.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // GetUpdateLog is called before SetProperty, so anything it reads from
                            // the row reflects the values before this update.
                            string message = tLogonUserManager.GetUpdateLog(id, parameters);
                            result = tLogonUserManager.SetProperty(id, parameters);
                            // Written only after SetProperty returns, so a failed update leaves
                            // just the exception log. result carries the value SetProperty
                            // returned.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + message);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves an id by matching whereParameter and reading FieldId, then updates that id
            // the same way as the id overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // GetProperty yields a single string, so only one id is updated,
                            // however many rows match whereParameter. The list overload below
                            // updates every match.
                            string id = tLogonUserManager.GetProperty(whereParameter, tLogonUserEntity.FieldId);
                            string message = tLogonUserManager.GetUpdateLog(id, parameters);
                            result = tLogonUserManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + message);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Collects every matching id with GetProperties and updates them one by one, summing
            // the value each SetProperty returns. For example, three matching ids each returning 1
            // give result 3.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // No transaction wraps this loop, so an exception on a later id leaves
                            // the earlier ids already updated.
                            string[] idArray = tLogonUserManager.GetProperties(whereParameters, tLogonUserEntity.FieldId);
                            foreach (string id in idArray)
                            {
                                string message = tLogonUserManager.GetUpdateLog(id, parameters);
                                result += tLogonUserManager.SetProperty(id, parameters);
                                // One log entry is written per id, right after that id's update,
                                // using the message computed before it.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + message);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Finds the ids whose column name matches any entry of values and sets the single
            // parameter on each of them, all within one business transaction. values must not be
            // null, because String.Join in the log line throws.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and every
                            // update share it. CommitTransaction runs only after the loop finishes
                            // for every id.
                            businessDbHelper.BeginTransaction();
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);                            
                            // GetProperties returns the FieldId values of the rows whose name
                            // column is in values; the loop below updates exactly those ids.
                            string[] idArray = tLogonUserManager.GetProperties(name, values, tLogonUserEntity.FieldId);
                            foreach (string id in idArray)
                            {
                                string message = tLogonUserManager.GetUpdateLog(id, parameter);
                                result += tLogonUserManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + message);
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes every update made in this call. Log entries already
                            // written through the user-center helper use a separate connection and
                            // remain.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as the single-parameter overload, but each id receives the full list of column
            // updates, and name may also select ids directly.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            string[] idArray = null;
                            // When name is "id" in any letter case, values are used as ids
                            // directly with no lookup. For example, name "ID" with values {5, 7}
                            // yields ids "5" and "7", and a null value becomes a null id. Any
                            // other name is resolved to ids through GetProperties. name must not
                            // be null, since ToLower is called on it.
                            if (name.ToLower() != "id")
                                idArray = tLogonUserManager.GetProperties(name, values, tLogonUserEntity.FieldId);
                            else
                                idArray = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (string id in idArray)
                            {
                                string message = tLogonUserManager.GetUpdateLog(id, parameters);
                                // result adds the value returned for each id, so it totals across
                                // all ids in values.
                                result += tLogonUserManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + message);
                            }
                            // Commit is reached only when every id in idArray has been updated;
                            // any exception jumps to the rollback.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids with updateValues by position and sets updateField on each row to its own
            // value. For example, ids {"3","8"} with values {"A","B"} sets row 3 to A and row 8 to
            // B.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start entry is logged before any work, so a call that fails later still
                    // appears in the operation log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // Both arrays must have the same length. For example, ids {"3","8"}
                            // with a single value is logged and thrown here, before the
                            // transaction begins and before any row is written.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check, so all per-row
                            // updates commit or roll back together.
                            businessDbHelper.BeginTransaction();
                            // idIndex walks updateValues in step with the foreach over ids. It is
                            // incremented last, so the log message and the update in each pass use
                            // the same value.
                            int idIndex = 0;
                            foreach (string id in ids)
                            {
                                // The message is built from the same key/value pair that the next
                                // line applies, so the log describes exactly the change made.
                                string message = tLogonUserManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[idIndex]));
                                result += tLogonUserManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[idIndex]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + message);
                                idIndex++;
                            }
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }


        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Same positional pairing as SetBatchProperties, but rows are matched by FieldCode
            // through the manager's where/set overload. There is no id lookup and no GetUpdateLog.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // The transaction covers every code. There is no length check, so
                            // updateValues must hold at least as many entries as codes. A shorter
                            // array throws IndexOutOfRangeException in the loop and every change
                            // is rolled back; extra values are ignored.
                            businessDbHelper.BeginTransaction();
                            int idIndex = 0;
                            foreach (string code in codes)
                            {
                                // result adds the value returned for each code.
                                result += tLogonUserManager.SetProperty(new KeyValuePair<string, object>(tLogonUserEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[idIndex]));
                                // The log records the code, the field and the new value only; no
                                // prior value is captured for this method.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[idIndex]);
                                idIndex++;
                            }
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of all rows whose fieldName is in values. values must
            // not be null, because String.Join in the log line throws.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // The result array comes straight from the manager and is returned as
                            // is; it stays null only if the manager returns null.
                            result = tLogonUserManager.GetProperties(fieldName, values, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns the targetField values of all rows matching every pair in whereParameters,
            // as built by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            result = tLogonUserManager.GetProperties(whereParameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }


        public string Add(BaseUserInfo userInfo, tLogonUserEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts entity through AddEntity and returns what AddEntity returns, which is logged
            // as the new Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode is preset to empty, while statusMessage is assigned only inside the try.
            // This compiles because every path that skips the assignment ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            result = tLogonUserManager.AddEntity(entity);
                            // The status is converted to its string form and passed to the
                            // manager, which turns it into the message returned to the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tLogonUserManager.GetStateMessage(statusCode);
                            // Logged after the insert returns, so the entry records the value
                            // AddEntity produced.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        //更新实体
        public int Update(BaseUserInfo userInfo, tLogonUserEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Replaces the stored row with entity through UpdateEntity and returns UpdateEntity's
            // result, along with an OKUpdate status and message.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the change text so it can be logged after the update; it stays empty if
            // GetUpdateLog fails first.
            string message = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // Built before UpdateEntity, so any stored values it reads are the
                            // ones about to be replaced.
                            message = tLogonUserManager.GetUpdateLog(entity);
                            result = tLogonUserManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tLogonUserManager.GetStateMessage(statusCode);
                            // The entry pairs the entity's Id with the message computed before the
                            // update. It is written only after UpdateEntity returns.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + message);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        //删除实体
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Marks one row deleted by id through the manager, passing false as the second
            // argument. The operation log is written before the call, so it appears even if the
            // call fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // The manager's result is returned unchanged.
                            result = tLogonUserManager.SetDeleted(id, false);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Wraps the single pair in a one-element array for the manager's array overload.
            // parameter.Value must not be null, because both the text log and the operation log
            // call ToString on it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // The array form means this overload and SetDeletedByCode reach the
                            // same manager method.
                            result = tLogonUserManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Passes the whole list to the manager together with false, the same second argument
            // the id overload uses.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            result = tLogonUserManager.SetDeleted(parameters, false);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Matches on FieldCode. Unlike the other SetDeleted overloads, the operation log is
            // written after the call, so a failed call leaves only the exception log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // The code is wrapped into a one-element pair array, the same shape
                            // SetDeleted02 builds from its parameter.
                            result = tLogonUserManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tLogonUserEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        //批量增加
        public string BatchAdd(BaseUserInfo userInfo, tLogonUserEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Adds every entity inside one business transaction and returns only the value from
            // the last AddEntity; each intermediate value is logged. An empty array returns the
            // empty string with status OKAdd.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is built, so every
                            // AddEntity in the loop runs inside it.
                            businessDbHelper.BeginTransaction();
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            foreach (tLogonUserEntity entity in entities)
                            {
                                // result is overwritten on each pass, not accumulated.
                                result = tLogonUserManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status is set before CommitTransaction, so a commit failure still
                            // reaches the catch, which rolls back and rethrows; the caller then
                            // gets no status.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tLogonUserManager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert of this call. Log entries already written
                            // through the user-center helper stay, even though the rows they name
                            // were not kept.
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        //批量更新
        public int BatchUpdate(BaseUserInfo userInfo, tLogonUserEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Updates every entity inside one transaction and returns the sum of UpdateEntity's
            // results. For example, three entities each returning 1 give result 3, and an empty
            // array gives 0.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            foreach (tLogonUserEntity entity in entities)
                            {
                                // Computed per entity before its update, like the single Update
                                // method, so each log line describes that entity's change.
                                string message = tLogonUserManager.GetUpdateLog(entity);
                                result += tLogonUserManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + message);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tLogonUserManager.GetStateMessage(statusCode);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        //批量删除
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Passes the whole id array to the manager's SetDeleted in one call, inside a
            // transaction. ids must not be null, because String.Join in both log lines throws.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Written before the transaction starts, so the requested ids are recorded
                    // even if the delete later rolls back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // The manager's result is returned as the count for the whole array.
                            result = tLogonUserManager.SetDeleted(ids);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        //根据Code批量删除实体
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Turns codes into ids, then deletes those ids in one call. The log lists the resolved
            // ids, not the codes, and is written only after the commit.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            int result = 0;
            // Declared outside the using blocks, but only read inside them; it keeps the ids
            // resolved from codes.
            string[] fieldIds = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);                    
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so only the SetDeleted call
                            // is inside the transaction.
                            fieldIds = tLogonUserManager.GetProperties(tLogonUserEntity.FieldCode, codes, tLogonUserEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            result = tLogonUserManager.SetDeleted(fieldIds);
                            businessDbHelper.CommitTransaction();
                            // Because this runs after CommitTransaction, a failure while logging
                            // still reaches the catch below, which calls RollbackTransaction after
                            // the commit.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", fieldIds));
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        //返回生成的ID
        public string AddNew(BaseUserInfo userInfo, tLogonUserEntity entity, out string statusCode, out string statusMessage)
        {
            // Upserts by user name. If a row with the trimmed UserName exists, only its password
            // is overwritten from entity; otherwise entity is inserted. The returned string is
            // AddEntity's value in the insert case and stays empty in the update case, while
            // statusCode is OKAdd either way.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
           string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tLogonUserManager tLogonUserManager = new tLogonUserManager(businessDbHelper, userInfo);
                            // Parameterized lookup run directly on the business helper.
                            // entity.UserName must not be null, since Trim is called on it. The
                            // lookup uses the trimmed name, but an inserted entity keeps UserName
                            // exactly as given.
                            DataTable dt = businessDbHelper.Fill("select id from tLogonUser where UserName=" + businessDbHelper.GetParameter("UserName"), new IDbDataParameter[] { businessDbHelper.MakeParameter("UserName", entity.UserName.Trim()) });
                            // Only the first matching row is used. Its id column is read as text
                            // and converted to Int32 before the entity is loaded.
                            if (dt!=null && dt.Rows.Count>0)
                            {
                                tLogonUserEntity user = tLogonUserManager.GetEntity(ConvertUtil.ToInt32(dt.Rows[0]["id"].ToString()));
                                // Only Password is copied; every other field of the incoming
                                // entity is ignored for an existing user.
                                user.Password = entity.Password;

                                // An update reporting fewer than one affected row is turned into a
                                // plain Exception, which the catch below logs and rethrows.
                                if (tLogonUserManager.UpdateEntity(user) < 1)
                                {
                                    throw new Exception();
                                }
                            }
                            else
                            {
                                // Insert path: result takes the value from AddEntity, which
                                // becomes the method's return value.
                                result = tLogonUserManager.AddEntity(entity);
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tLogonUserManager.GetStateMessage(statusCode);
                            // Uses result, which is empty when an existing user was updated, so
                            // such entries show an empty Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

    }
}
