/*
 * Reads and writes individual columns of ticketmoneyListCur rows, selected by id, by one or more
 * column/value conditions, or by a column whose value is in a list. Reads follow the class's usual
 * path: an access entry in the user center, then a query through ticketmoneyListCurManager on the
 * business connection. Most writes first resolve the target ids, capture GetUpdateLog text for
 * each row while it still holds its old values, apply SetProperty per id, and add an audit entry
 * with that text; the affected-row counts are summed into the result. SetProperty overloads 04 and
 * 05 and both batch methods wrap their updates in a business-database transaction that commits
 * after the loop and rolls back on any exception, while overloads 01 to 03 begin none.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ticketmoneyListCur 服务类
    /// </summary>
    public partial class ticketmoneyListCurService : MarshalByRefObject, IticketmoneyListCurService
    {
        #region 获取属性 GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="id">键值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads one column of the row whose id column equals id. targetField is a column name
            // passed straight to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Assigned only on the success path. Failures rethrow, so the compiler's
            // definite-assignment rule is met.
            string propertyValue;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // The access entry is written before the query, as in the other readers.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The id is wrapped in an (id column, id) pair, so this is the same
                            // manager call as overload 02 with the condition fixed to the id
                            // column.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneyListCurEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region 获取属性 GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column of the row matched by an arbitrary single column/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            // parameter.Value.ToString() runs while the log text is built, so a null Value throws
            // NullReferenceException before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The pair goes to the manager unchanged. The result is one string,
                            // even when several rows match.
                            propertyValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region 获取属性 GetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Same as overload 02, but the condition is a list of column/value pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            // ConvertUtil.ParametersToString renders the whole list into the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The manager receives every pair in the list and returns a single
                            // value for targetField.
                            propertyValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region 设置属性 SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="id">键值</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Writes are logged differently from reads: there is no access entry up front, and the
            // audit entry is added only after the update succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager reports affected rows. Failures rethrow rather than
            // return it.
            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The log text is built while the row still holds its old values.
                            // Moving this call after SetProperty would capture the updated state
                            // instead.
                            string parameterBefore = manager.GetUpdateLog(id, parameters);
                            // result is the affected-row count from the manager for this id.
                            result = manager.SetProperty(id, parameters);
                            // The audit entry goes through the user-center connection, not the
                            // business database, and carries the text captured before the update.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + parameterBefore);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置属性 SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the row identified by one column/value condition rather than by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            // ConvertUtil.ParametersToString is used for both the single pair and the list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The condition is resolved to one id through GetProperty, and only
                            // that row is updated. When several rows match whereParameter, the
                            // others keep their values.
                            string id = manager.GetProperty(whereParameter, ticketmoneyListCurEntity.FieldId);
                            // The old values are captured for the resolved id before the update,
                            // as in overload 01.
                            string parameterBefore = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // The audit entry names the resolved id, not the original condition.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + parameterBefore);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置属性 SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // All matching ids are collected before any update. When nothing
                            // matches, the loop is skipped and 0 is returned.
                            string[] ids = manager.GetProperties(whereParameters, ticketmoneyListCurEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The text is captured per id, immediately before that id is
                                // updated.
                                string parameterBefore = manager.GetUpdateLog(id, parameters);
                                // Row counts are summed; three ids that each update one row give
                                // result 3. No transaction is begun here, unlike overloads 04 and
                                // 05, so earlier updates in the loop are not undone here when a
                                // later one throws.
                                result += manager.SetProperty(id, parameters);
                                // One audit entry is written per updated id.
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + parameterBefore);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置属性 SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="name">条件名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Updates one column/value pair on every row whose name column value is in values, all
            // inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            // string.Join calls ToString on each object value. A null values array throws
            // ArgumentNullException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the id lookup, so the lookup and every
                            // update run inside it.
                            dbHelper.BeginTransaction();
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // Resolves the ids whose name column holds one of values. For example,
                            // name "Code" with values {"A","B"} selects every row coded A or B.
                            string[] ids = manager.GetProperties(name, values, ticketmoneyListCurEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This overload updates a single pair, so GetUpdateLog and
                                // SetProperty are called with the pair overloads rather than with
                                // a list.
                                string parameterBefore = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + parameterBefore);
                            }
                            // The commit comes only after the loop, so either all rows change or
                            // none do. The audit entries were written through the separate
                            // user-center connection and are outside this transaction, so a
                            // rollback does not remove them.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before logging and the rethrow, so the caller
                            // receives the exception only after the business changes have been
                            // undone.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置属性 SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="name">条件名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as overload 04, but it applies a list of pairs and can skip the id lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            // As in overload 04, a null values array throws in string.Join before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction covers both the optional id lookup and all updates.
                            dbHelper.BeginTransaction();
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            string[] ids;
                            // When name equals "id" after ToLower, the values are used as the ids
                            // themselves and the lookup is skipped. For example, {5, 7} becomes
                            // {"5","7"}, and a null entry stays null. The comparison is with the
                            // literal "id", not with the entity's id-column name.
                            if (name.ToLower() == "id") ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            else ids = manager.GetProperties(name, values, ticketmoneyListCurEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The old values are captured per id before that id's update,
                                // inside the same transaction.
                                string parameterBefore = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + parameterBefore);
                            }
                            // The commit is reached only when every id has been updated without an
                            // exception.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量设置多个属性 SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量设置多个属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="ids">ID 数组</param>
        /// <param name="updateField">属性名</param>
        /// <param name="updateValues">属性值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets one column on each listed id, each id getting its own value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            // The log lists all ids and then all values, not matched pairs. A null ids or
            // updateValues array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates affected rows over the loop.
            int ret = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // An entry marks the start of the batch. Per-row audit entries follow inside
                    // the loop.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. A mismatch throws before BeginTransaction and before any row
                            // is changed.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exArg = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUC, userInfo, exArg);
                                throw exArg;
                            }
                            // The transaction begins only after the length check has passed.
                            dbHelper.BeginTransaction();
                            // This index moves in step with ids. For example, ids {"a","b"} with
                            // values {"1","2"} set updateField to "1" on row a and "2" on row b.
                            int iUpateValue = 0;
                            foreach (string id in ids)
                            {
                                // The old value is captured for each row with the same single pair
                                // that is about to be applied.
                                string parameterBefore = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[iUpateValue]));
                                // Each row receives its own (updateField, value) pair, and the
                                // counts are summed into ret.
                                ret += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[iUpateValue]));
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + parameterBefore);
                                iUpateValue++;
                            }
                            // All positions are committed together, or none are if any update
                            // throws.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region 批量按编号设置多个属性 SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 批量按编号设置多个属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">属性名</param>
        /// <param name="updateValues">属性值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Sets one column on rows chosen by code, each code getting its own value, inside one
            // transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The transaction begins before the first update and covers the whole
                            // loop.
                            dbHelper.BeginTransaction();
                            int iUpateValue = 0;
                            // Codes and updateValues are paired by position, with no length check.
                            // If updateValues is shorter, indexing throws IndexOutOfRangeException
                            // and the transaction rolls back.
                            foreach (string code in codes)
                            {
                                // The manager's pair-based SetProperty updates by code directly,
                                // without resolving ids or capturing old values, so the result
                                // counts whatever rows the manager matches on each code.
                                result += manager.SetProperty(new KeyValuePair<string, object>(ticketmoneyListCurEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[iUpateValue]));
                                // The audit entry records only the code, the field and the new
                                // value.
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[iUpateValue]);
                                iUpateValue++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取数组属性 GetProperties(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取数组属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="fieldName">查询字段</param>
        /// <param name="values">查询数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns one column for every row whose fieldName value is in values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            // A null values array throws in string.Join before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Assigned only on the success path. Failures rethrow.
            string[] propertyValues;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // The access entry is written before the query.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // Returns the targetField value of each matching row. The order of the
                            // array and any repeats are left to the manager.
                            propertyValues = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion

        #region 获取数组属性 GetProperties(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取数组属性
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as the previous overload, but rows are selected by a list of column/value
            // conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] propertyValues;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The manager returns the targetField values of all rows matching the
                            // conditions, as one array.
                            propertyValues = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion
    }//类定义结束
}//namespace结束
