/*
 * Exposes service-level operations on the records handled by tpaidformainManager: updating columns
 * by id, by condition or in batches, reading one column for matching rows, adding, updating and
 * marking rows deleted. Every public method follows the same pattern. It starts a debug timer and
 * writes a text log line, then opens a user-center connection for audit and exception rows. Inside
 * that it opens a business-database connection, builds a tpaidformainManager on it and does the
 * work. It then closes both connections and ends the timer. The key/value and batch writers wrap
 * their updates in a business transaction, while the other methods do not. Failures are logged and
 * rethrown.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;
using System;
using System.Reflection;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 报销单
    /// </summary>
	public partial class tpaidformainService : MarshalByRefObject, ItpaidformainService, ItpaidformainServiceAuto
    {
        #region SetProperty(方法01：(离散条件，离散更新）更新属性_BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 方法03：(离散条件，离散更新）更新属性_BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">参数2，条件信息</param>
        /// <param name="parameters">参数3，更新信息</param>
        /// <returns>输出Int</returns>
        public int SetProperty(
            BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> whereParameters,
            List<KeyValuePair<string, object>> parameters)
        {
            // StartDebug returns a start marker that must be handed back to EndDebug at the end;
            // because every catch rethrows, EndDebug is reached only on a normal return.
            int debugStartTime = BaseBusinessLogic.StartDebug(
                userInfo,
                MethodBase.GetCurrentMethod());

            // The text log is written before any connection is opened, so the call is recorded
            // even if the later database work fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters)
                + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）"
                );

            // Accumulates the counts returned by each per-id update; it stays 0 when the condition
            // matches no rows.
            int result = 0;

            // This connection is used only for audit and exception records, never for the business
            // data; the using block disposes it after the finally has closed it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business block because both catch blocks and every audit
                    // write go through this connection.
                    dbHelper.Open(UserCenterDbConnection);
                    // A second, independent connection of the business database type; the manager
                    // and every data change run on this one.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun on this overload, so each per-id update
                            // stands on its own and a failure on a later id does not roll back ids
                            // already updated here.
                            dbHelperBusiness.Open(BusinessDbConnection);

                            // The manager is bound to the business connection and the calling user
                            // for the rest of the block.
                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);
                            // The condition is first resolved to the matching ids, and each row is
                            // then updated by id. For example, a condition matching three rows
                            // yields three ids, three updates and three audit records.
                            var ids = manager.GetProperties(whereParameters, tpaidformainEntity.FieldId);

                            foreach (var Id in ids)
                            {
                                // Built before the update, while the row still holds its old
                                // values, so the audit text reflects the state the change starts
                                // from.
                                var logText = manager.GetUpdateLog(Id, parameters);
                                // Adds whatever the manager reports for this id; with three rows
                                // each reporting 1, result ends as 3.
                                result += manager.SetProperty(Id, parameters);
                                // One audit row per id is written through the user-center
                                // connection, carrying the id and the change text.
                                BaseLogManager.Instance.Add(
                                    dbHelper,
                                    userInfo,
                                    serviceName,
                                    "设置属性03",
                                    MethodBase.GetCurrentMethod(),
                                    "更新(id:" + Id + ")：" + logText);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The inner catch records the failure through the user-center
                            // connection; the rethrow below sends it to the outer catch, which
                            // records it again.
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and failure alike, closing the business connection
                            // before the outer finally closes the user-center one.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also catches failures from opening either connection, which happen outside
                    // the inner try.
                    BaseExceptionManager.LogException(
                        dbHelper,
                        userInfo,
                        ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            // Only reached when no exception escaped the blocks above.
            BaseBusinessLogic.EndDebug(
               MethodBase.GetCurrentMethod(),
               debugStartTime);

            // Returns the summed per-id counts, or 0 when nothing matched.
            return result;
        }
        #endregion
        
        #region SetProperty(方法02：(键值条件，离散更新）更新属性 _BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 方法(键值条件，离散更新）更新属性_BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">参数2，条件键</param>
        /// <param name="values">参数3，条件值</param>
        /// <param name="parameter">参数4，更新键和更新值</param>
        /// <returns>输出Int</returns>
        public int SetProperty(
            BaseUserInfo userInfo,
            string name,
            object[] values,
            KeyValuePair<string, object> parameter)
        {
            // Same timing pattern as the other methods: the marker from here is passed to EndDebug
            // just before returning.
            int debugStartTime = BaseBusinessLogic.StartDebug(
                userInfo,
                MethodBase.GetCurrentMethod());


            // string.Join over values runs before any connection opens, so a null values array
            // fails here with nothing else done.
            LogUtil.WriteLog(" User: " + userInfo.RealName
               + "，服务：" + serviceName
               + "，方法：SetProperty04，条件：（"
               + name + ":" + string.Join(",", values) + "），更新：（"
               +  ConvertUtil.ParametersToString(parameter) + "）"
               );

            // Sum of per-id update counts; 0 if the lookup returns no ids.
            int result = 0;

            // Audit and exception connection; the business transaction below does not cover it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction starts right after the connection opens, so the id
                            // lookup and every update below share it.
                            dbHelperBusiness.BeginTransaction();

                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);
                            // Looks up ids for rows whose name column matches any of the values,
                            // even when name is the id column itself, unlike the next overload.
                            String[] ids = manager.GetProperties(name, values, tpaidformainEntity.FieldId);

                            foreach (var Id in ids)
                            {
                                // Captured before the change so the log describes the row as it
                                // was before this update.
                                var logText = manager.GetUpdateLog(Id, parameter);
                                // Applies the single key/value pair to this id and adds the
                                // reported count.
                                result += manager.SetProperty(Id, parameter);
                                BaseLogManager.Instance.Add(
                                    dbHelper,
                                    userInfo,
                                    serviceName,
                                    "设置属性04",
                                    MethodBase.GetCurrentMethod(),
                                    "更新(id:" + Id + ")：" + logText);
                            }
                            // Commits only after every id has been updated and logged; a failure
                            // on any id skips this and reaches the rollback.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {

                            // Undoes the business-side updates; audit rows already written through
                            // the user-center connection are on a separate connection and are not
                            // covered by it.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
                            // Rethrown to the outer catch, which records the exception a second
                            // time.
                            throw ex;

                        }
                        finally
                        {
                            // Closes the business connection after either commit or rollback.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(
                      dbHelper,
                      userInfo,
                      ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection on every path before the using block
                    // disposes it.
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(
                    MethodBase.GetCurrentMethod(),
                    debugStartTime);

            // Returns the sum of the per-id counts.
            return result;
        }

        #endregion

        #region SetProperty(方法03：(键值条件，离散更新）更新属性_BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 方法(键值条件，离散更新）更新属性_BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">参数2，条件键</param>
        /// <param name="values">参数3，条件值</param>
        /// <param name="parameters">参数4，离散更新键和更新值</param>
        /// <returns>输出Int</returns>
        public int SetProperty(
            BaseUserInfo userInfo,
            string name,
            object[] values,
            List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for the performance trace; paired with EndDebug before the return.
            int debugStartTime = BaseBusinessLogic.StartDebug(
                userInfo,
                MethodBase.GetCurrentMethod());


            // A null values array makes string.Join fail here, before any connection or
            // transaction exists.
            LogUtil.WriteLog(" User: " + userInfo.RealName
               + "，服务：" + serviceName
               + "，方法：SetProperty05，条件：（"
               + name + ":" + string.Join(",", values) + "），更新：（"
               + ConvertUtil.ParametersToString(parameters) + "）"
               );

            // Accumulated across ids; remains 0 when no ids are found or supplied.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction covers both the id lookup and all updates that
                            // follow.
                            dbHelperBusiness.BeginTransaction();

                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);
                            // Filled by one of the two branches below before the loop reads it.
                            String[] ids = null;
                            // When the condition column is the id itself, compared
                            // case-insensitively, the values are taken directly as ids with no
                            // lookup. For example, name "ID" with values {5, "7"} gives ids {"5",
                            // "7"}, and a null value stays a null id. Any other name goes through
                            // GetProperties. A null name throws here inside the try, which leads
                            // to the rollback.
                            if (name.ToLower() !="id")
                                ids = manager.GetProperties(name, values, tpaidformainEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());


                            // Each id, found or supplied, is logged and updated in turn; supplied
                            // ids are not checked against existing rows before the update.
                            foreach (var Id in ids)
                            {
                                // The change description is read before the row is modified.
                                var logText = manager.GetUpdateLog(Id, parameters);
                                // Applies the whole list of column/value pairs to this id in one
                                // call and adds the reported count.
                                result += manager.SetProperty(Id, parameters);
                                BaseLogManager.Instance.Add(
                                    dbHelper,
                                    userInfo,
                                    serviceName,
                                    "设置属性05",
                                    MethodBase.GetCurrentMethod(),
                                    "更新(id:" + Id + ")：" + logText);
                            }
                            // Commits only after all ids succeeded; any exception skips it.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {

                            // Rolls back every update made in this call; audit rows on the
                            // user-center connection are not part of this transaction.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
                            throw ex;

                        }
                        finally
                        {
                            // Business connection is closed whether the transaction committed or
                            // rolled back.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(
                      dbHelper,
                      userInfo,
                      ex);
                    // Reached both from the inner rethrow and from failures opening either
                    // connection.
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            // Skipped when an exception propagates.
            BaseBusinessLogic.EndDebug(
                    MethodBase.GetCurrentMethod(),
                    debugStartTime);

            // Total of the per-id counts.
            return result;

        }

        #endregion SetProperty

        #region SetBatchProperties (方法06:批量更新数据 默认按Id批量array类型匹配update)
        /// <summary>
        /// 根据Id更新类型的值BaseUserInfo userInfo, String[] ids, String updateField, String[] updateValues
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">id 数组</param>
        /// <param name="updateField">逻辑更新列</param>
        /// <param name="updateValues">值 数组</param>
        /// <returns>输出Int</returns>
        public int SetBatchProperties(
            BaseUserInfo userInfo,
            String[] ids,
            String updateField,
            String[] updateValues)
        {
            // Start marker for the debug trace, consumed by EndDebug before returning.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());

            // Both String.Join calls run before any connection opens, so a null ids or
            // updateValues array fails here with no audit record.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("+ String.Join(",", ids) +"），对应更新（列"+ updateField +"的值 " + string.Join(",", updateValues) + "）"
                );

            // Sum of the per-row update counts.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    // A start-of-batch audit record is written before any validation or update, so
                    // it exists even if the batch is rejected.
                    BaseLogManager.Instance.Add(
                           dbHelper,
                           userInfo,
                           serviceName,
                           "设置批量属性-开始",
                           MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection opens before the length check, so a rejected
                            // batch still passes through the inner finally that closes it.
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);

                            // ids and updateValues are paired by position and must be the same
                            // length. For example, three ids with two values are rejected before
                            // any row is touched.
                            if (ids.Length != updateValues.Length) 
                            {
                                var ex = new Exception("源键值数组与更新键值数组数量不符");
                                // This exception is recorded here and then, after the throw, by
                                // both catch blocks as well.
                                BaseExceptionManager.LogException(
                                    dbHelper,
                                    userInfo,
                                    ex);
                                throw ex;
                            }
                            // The transaction starts only after the lengths are known to match.
                            dbHelperBusiness.BeginTransaction();
                            //批量更新
                            int i = 0;
                            // i walks updateValues in step with ids. For example, ids {"a","b"}
                            // and values {"x","y"} set the column to "x" on a and to "y" on b.
                            foreach (var Id in ids)
                            {
                                // The same single-pair update is built for the log text and for
                                // the update, and the log text is read first while the row still
                                // holds its old value.
                                var logText = manager.GetUpdateLog(Id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // updateField is used as the column key for every row; only the
                                // value changes per id.
                                result += manager.SetProperty(Id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(
                                    dbHelper,
                                    userInfo,
                                    serviceName,
                                    "设置批量属性",
                                    MethodBase.GetCurrentMethod(),
                                    "更新(id:" + Id + ")：" + logText);
                                // Advanced after the audit write so the next id reads the next
                                // value.
                                i++;
                            }
                            // Commits once every pair has been applied; any failure inside the
                            // loop reaches the rollback instead.
                            dbHelperBusiness.CommitTransaction();
                 
                        }
                        catch (Exception ex)
                        {
                            // Undoes business-side updates from this call; the per-row audit rows
                            // were written through the user-center connection.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every path out of the inner try.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(
                        dbHelper,
                        userInfo,
                        ex);
                    // Reached from the inner rethrow or from a failure opening the user-center
                    // connection.
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            // Skipped whenever an exception leaves the method.
            BaseBusinessLogic.EndDebug(
                MethodBase.GetCurrentMethod(),
                debugStartTime);

            // Total of the counts reported for each id.
            return result;

        }

        #endregion


        #region SetBatchPropertiesByCode(方法07：批量更新数据 默认按 code批量array类型匹配update)
        /// <summary>
        /// 根据Code更新类型的值BaseUserInfo userInfo, String[] codes, String updateField, String[] updateValues
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">code 数组</param>
        /// <param name="updateField">逻辑更新列</param>
        /// <param name="updateValues">值 数组</param>
        /// <returns>输出Int</returns>
        public int SetBatchPropertiesByCode(
            BaseUserInfo userInfo,
            String[] codes,
            String updateField,
            String[] updateValues)
        {
            // Debug timing start; the marker is passed back to EndDebug at the end.
            int debugStartTime = BaseBusinessLogic.StartDebug(
                userInfo,
                MethodBase.GetCurrentMethod());

            // A null codes or updateValues array makes String.Join fail here before any database
            // work.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）"
                );

            // Sum of the counts reported per code.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction starts on the next step; the manager
                            // uses only this connection.
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);

                            // One transaction covers the whole batch, so either every code is
                            // updated or the rollback undoes them all on the business side.
                            dbHelperBusiness.BeginTransaction();

                            //批量更新
                            int i = 0;
                            // codes and updateValues are paired by position, and no length check
                            // is made. If updateValues is shorter, indexing past its end throws
                            // and the batch rolls back; extra values beyond the count of codes are
                            // ignored.
                            foreach (var code in codes)
                            {
                                // Matches on the code column rather than on id, so one code can
                                // hit several rows; the count reported for that condition is added
                                // as a whole.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tpaidformainEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text is built from the raw code and new value, with no
                                // GetUpdateLog call, so it does not show the previous value.
                                BaseLogManager.Instance.Add(
                                    dbHelper,
                                    userInfo,
                                    serviceName,
                                    "按编号设置批量属性",
                                    MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Moves to the value paired with the next code.
                                i++;
                            }
                            // Reached only after every code has been updated and logged.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {

                            // Rolls back every code update in this call; audit rows on the
                            // user-center connection are separate.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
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
                    BaseExceptionManager.LogException(
                        dbHelper,
                        userInfo,
                        ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection on every path.
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(
                MethodBase.GetCurrentMethod(),
                debugStartTime);

            // Returns the summed counts for all codes.
            return result;

        }

        #endregion


        #region GetProperties (方法08: 多值获取列 获取属性3)
        /// <summary>
        /// 根据一列多值两，获取指定列的多个数据值2 BaseUserInfo userInfo, String fieldName,  String[] values,  String targetField
        /// </summary>
        /// <param name="userInfo">参数1，登录用户</param>
        /// <param name="fieldName">参数2，逻辑列字段名</param>
        /// <param name="values">参数3，参考列的限定值 数组</param>
        /// <param name="targetField">参数4，要取属性值的结果列</param>
        /// <returns>输出值数组</returns>
        public String[] GetProperties(
            BaseUserInfo userInfo,
            String fieldName, 
            String[] values,
            String targetField)
        {
            // Stays null only if no assignment happens; on any failure the method throws instead
            // of returning it.
            String[] result = null;
            //开启性能监控
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录访问痕迹
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：GetProperties01，根据条件："
                + fieldName + " in (" + string.Join(",", values)
                 + ")，获取列数组：" + targetField
                );
            //打开访问数据库
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                // Read-only method: no transaction is opened on either connection.
                try
                {
                    // Opened first so the access audit record and any exception record can be
                    // written.
                    dbHelper.Open(UserCenterDbConnection);
                    //记录log日志
                    BaseLogManager.Instance.Add(
                        dbHelper,
                        userInfo,
                        serviceName,
                        "取多属性01",
                        MethodBase.GetCurrentMethod());


                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection only serves the read below.
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);
                            // Returns the targetField values of rows whose fieldName column
                            // matches any entry in values.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            //异常拦截器
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
                            // Rethrown after logging; the outer catch records it again.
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
                    //异常拦截器
                    BaseExceptionManager.LogException(
                        dbHelper,
                        userInfo,
                        ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            // Not reached when the read fails.
            BaseBusinessLogic.EndDebug(
                MethodBase.GetCurrentMethod(),
                debugStartTime);

            // The array produced by the manager, handed back unchanged.
            return result;

        }

        #endregion

        #region GetProperties (方法09: 多值获取列 获取属性4)

        /// <summary>
        /// 根据一列多值两，获取指定列的多个数据值2 BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, String targetField
        /// </summary>
        /// <param name="userInfo">参数1，登录用户</param>
        /// <param name="whereParameters">参数2，查询条件列和多值</param>
        /// <param name="targetField">参数4，要取属性值的结果列</param>
        /// <returns>输出值数组</returns>
        public String[] GetProperties(
            BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> whereParameters,
            String targetField)
        {
            // Overwritten by the manager result; an exception propagates instead of returning
            // null.
            String[] result = null;
            //开启性能监控
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录访问痕迹
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters)
                + "，获取列值数组：" + targetField
                );
            //打开访问数据库
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection must be open before the access audit record below
                    // is added.
                    dbHelper.Open(UserCenterDbConnection);
                    //记录log日志
                    BaseLogManager.Instance.Add(
                        dbHelper,
                        userInfo,
                        serviceName,
                        "取多属性02",
                        MethodBase.GetCurrentMethod());


                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Plain read with no transaction, like the previous overload.
                            dbHelperBusiness.Open(BusinessDbConnection);

                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);
                            // Condition is a list of column/value pairs instead of one column with
                            // many values; only targetField values are returned.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            //异常拦截器
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
                            // Logged once here and once more by the outer catch.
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
                    //异常拦截器
                    BaseExceptionManager.LogException(
                        dbHelper,
                        userInfo,
                        ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(
                MethodBase.GetCurrentMethod(),
                debugStartTime);

            // The manager result, unchanged.
            return result;
        }

        #endregion  GetProperties

        #region Add(新增实体)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体信息</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">提示信息</param>
        /// <returns>输出主键</returns>
        public string Add(
            BaseUserInfo userInfo,
            tpaidformainEntity entity,
            out string statusCode,
            out string statusMessage)
        {
            // Debug marker, passed back to EndDebug before the return.
            int debugStartTime = BaseBusinessLogic.StartDebug(
                userInfo,
                MethodBase.GetCurrentMethod());

            // Only the method name is logged here, not the entity contents.
            LogUtil.WriteLog(" User: " + userInfo.RealName
               + "，服务：" + serviceName
               + "，方法：Add"
               );

            // Replaced by the key returned from AddEntity on success.
            string result = string.Empty;
            // Set at the start so it is assigned even before the business work runs; statusMessage
            // is assigned only after the insert succeeds.
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so exception records can be written if the business side fails.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);

                            // No transaction is started; the returned key is what the audit record
                            // and the caller receive.
                            result = manager.AddEntity(entity);

                            // The status is set only after AddEntity returns, so a failed insert
                            // throws rather than returning a failure code.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            // The manager turns the status code into the text returned through
                            // statusMessage.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit record embeds the new key returned by AddEntity.
                            BaseLogManager.Instance.Add(
                                dbHelper,
                                userInfo,
                                serviceName,
                                "新增实体",
                                MethodBase.GetCurrentMethod(),
                                "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // Logged here, then again by the outer catch after the rethrow.
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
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
                    BaseExceptionManager.LogException(
                        dbHelper,
                        userInfo,
                        ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection on every path.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(
               MethodBase.GetCurrentMethod(),
               debugStartTime);
            // Returns the key from AddEntity.
            return result;
        }
        #endregion

        #region Update(更新实体)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体信息</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">提示信息</param>
        /// <returns>输出Int</returns>
        public int Update(
            BaseUserInfo userInfo,
            tpaidformainEntity entity,
            out string statusCode,
            out string statusMessage)
        {
            // Debug marker, consumed by EndDebug after the connections close.
            int debugStartTime = BaseBusinessLogic.StartDebug(
                userInfo,
                MethodBase.GetCurrentMethod())
                ;

            LogUtil.WriteLog(" User: " + userInfo.RealName
              + "，服务：" + serviceName
              + "，方法：Update"
              );

            // Holds whatever count UpdateEntity reports.
            int result = 0;
            // Assigned at the start; it is set to the success code only after the update returns.
            statusCode = string.Empty;
            // Built before the update, so an audit record is only written after the update has
            // succeeded.
            string logText = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // Manager bound to the business connection and the calling user.
                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);
                            // Computed before UpdateEntity while the stored row still has its
                            // previous values, so the description can reflect what changes.
                            logText = manager.GetUpdateLog(entity);

                            // No transaction is started; the update runs directly on the business
                            // connection.
                            result = manager.UpdateEntity(entity);
                            // Reached only if UpdateEntity did not throw.
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);


                            // The audit record pairs the entity id with the change text captured
                            // before the update.
                            BaseLogManager.Instance.Add(
                                dbHelper,
                                userInfo,
                                serviceName,
                                "更新",
                                MethodBase.GetCurrentMethod(),
                                "更新：Id（" + entity.Id.ToString() + "），" + logText);

                        }
                        catch (Exception ex)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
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
                    BaseExceptionManager.LogException(
                        dbHelper,
                       userInfo,
                       ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection whether the update succeeded or not.
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(
               MethodBase.GetCurrentMethod(),
               debugStartTime);

            // The count reported by UpdateEntity.
            return result;
        }
        #endregion

        #region SetDeleted(置删除状态)
        #region SetDeleted01(键删除)
        /// <summary>
        /// 置删除状态（键删除）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">记录ID</param>
        /// <returns>输出Int</returns>
        public int SetDeleted(
            BaseUserInfo userInfo,
            string id)
        {
            // Debug marker, passed to EndDebug before returning.
            int debugStartTime = BaseBusinessLogic.StartDebug(
                userInfo,
                MethodBase.GetCurrentMethod());


            // The id is concatenated as given; a null id simply adds nothing to the text.
            LogUtil.WriteLog(" User: " + userInfo.RealName
              + "，服务：" + serviceName
              + "，方法：SetDeleted01，Id（" + id + "）");

            // Count reported by the manager for the marked rows.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    // The audit record is written before the business call, so it exists even when
                    // the delete marking then fails.
                    BaseLogManager.Instance.Add(
                        dbHelper,
                        userInfo,
                        serviceName,
                        "置删除状态01",
                        MethodBase.GetCurrentMethod(),
                        "Id（" + id + "）");

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is started for this single call.
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);

                            // Marks the row with this id as deleted through the manager; the
                            // second argument is passed as false.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
                            // Rethrown to the outer catch, which records it a second time.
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
                    BaseExceptionManager.LogException(
                        dbHelper,
                        userInfo,
                        ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(
              MethodBase.GetCurrentMethod(),
              debugStartTime);
            // The count reported by the manager.
            return result;
        }
        #endregion

        #region SetDeleted02
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>输出Int</returns>
        public int SetDeleted(
            BaseUserInfo userInfo,
            KeyValuePair<string, object> parameter)
        {
            // Debug marker, consumed by EndDebug before returning.
            int debugStartTime = BaseBusinessLogic.StartDebug(
                userInfo,
                MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() throws when the value is null, and this happens before
            // any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString()
                );

            // Count reported by the manager for the matched rows.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    // The condition is written to the audit log before the rows are marked, so a
                    // failed call still leaves this record.
                    BaseLogManager.Instance.Add(
                        dbHelper,
                        userInfo,
                        serviceName,
                        "置删除状态02",
                        MethodBase.GetCurrentMethod(),
                        "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);
                            // Marks every row matching the single key/value condition; no
                            // transaction is started here.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
                            // Logged here and once more by the outer catch.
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
                    BaseExceptionManager.LogException(
                        dbHelper,
                        userInfo,
                        ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(
             MethodBase.GetCurrentMethod(),
             debugStartTime);
            // The count reported by the manager.
            return result;
        }
        #endregion


        #region SetDeleted03
        /// <summary>
        /// 置删除状态03(键值数组）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>输出Int</returns>
        public int SetDeleted(
            BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> parameters)
        {
            // Debug marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(
                userInfo,
                MethodBase.GetCurrentMethod());

            // ParametersToString flattens the condition list for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetDeleted03，参数："
                + ConvertUtil.ParametersToString(parameters)
                );

            // Count of rows the manager reports as marked.
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    // The audit record is added before the marking runs, so it is kept even when
                    // the marking fails.
                    BaseLogManager.Instance.Add(
                        dbHelper,
                        userInfo,
                        serviceName,
                        "置删除状态03",
                        MethodBase.GetCurrentMethod(),
                        "参数：" + ConvertUtil.ParametersToString(parameters));


                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tpaidformainManager manager = new tpaidformainManager(dbHelperBusiness, userInfo);
                            // Marks all rows matching the whole list of conditions; the second
                            // argument is passed as false, and no transaction is started.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(
                                dbHelper,
                                userInfo,
                                ex);
                            // Rethrown after logging; the outer catch records it again.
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
                    BaseExceptionManager.LogException(
                        dbHelper,
                        userInfo,
                        ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection on every path.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(
             MethodBase.GetCurrentMethod(),
             debugStartTime);
            // The count reported by the manager.
            return result;
        }
        #endregion
        #endregion
    }
}
