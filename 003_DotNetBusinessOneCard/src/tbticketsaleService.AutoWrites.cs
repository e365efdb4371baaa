/*
 * Provides update, read, add and delete-marking operations on ticket-sale rows, with every public
 * method following one pattern. It starts a debug timer and writes a text log line. It then opens
 * a helper on the user-center database for business and exception logs, and a second helper on the
 * business database. A tbticketsaleManager is built over the business helper and the caller to do
 * the work, both helpers are closed in finally blocks, and the debug timer is ended. Four of the
 * five update methods wrap their loops in a business transaction that is committed after the last
 * row and rolled back on any exception; the other methods run without one. Exceptions are recorded
 * through BaseExceptionManager and rethrown, so EndDebug is reached only when a call succeeds.
 */
using System;
using System.Reflection;
using System.ServiceModel;
 
using System.Collections.Generic;

using DotNet.Business;
using DotNet.Utilities;
 using System.Linq;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
    /// <summary>
    ///《tbticketsale》
    /// </summary>
    public partial class tbticketsaleService : MarshalByRefObject, ItbticketsaleService, ItbticketsaleServiceAuto
    {
        #region 自动生成方法

        #region 01.更新数据（多条件、事务性）int SetProperty(userInfo, whereParameters, parameters)
        /// <summary>
        /// 更新数据（多条件、事务性）
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">要更新的列集合</param>
        /// <returns>结果：大于0则成功</returns>
        public Int32 SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            int result = 0;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try covers all work done while the user-center helper is open. Its
                // catch records the exception on that helper and rethrows it, and its finally
                // closes the helper on every path. An exception from the inner business block has
                // already been logged by the inner catch, so it is recorded once by each of the
                // two catch blocks.
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入
                    businessDB.Open(UserCenterDbConnection);
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Everything that touches ticket-sale rows runs in this inner try, so the
                        // business helper is closed in its finally before control leaves the outer
                        // block. This overload never calls BeginTransaction. Each SetProperty call
                        // below therefore stands on its own, and nothing in this method undoes
                        // updates already made for earlier keys when a later key fails.
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            // The manager is built on the business helper, so its queries and
                            // updates go through the business connection. The log and exception
                            // writes in this method use businessDB, the user-center helper, which
                            // takes no part in any business work.
                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // Matching happens in two steps: the FieldId values of rows meeting
                            // whereParameters are read first, then each key is updated separately.
                            // result adds up the per-key return values. With three matching rows
                            // each reporting 1, the method returns 3; with no match the loop never
                            // runs and 0 is returned.
                            var keys = iManager.GetProperties(whereParameters, tbticketsaleEntity.FieldId);
                            foreach (string key in keys)
                            {
                                // The update log for a key is built before SetProperty writes that
                                // row. Keep this line ahead of the update so the log is taken from
                                // the row as it stood before the change. Each key gets its own
                                // business log entry after its update.
                                var updateLog = iManager.GetUpdateLog(key, parameters);
                                // 3.3.2、增加业务逻辑处理代码：循环更新
                                result += iManager.SetProperty(key, parameters);
                                // 3.3.3、写入业务日志
                                BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + key + ")：" + updateLog);
                            }
                            // 3.3.4、增加或修改业务逻辑处理代码结束
                        }
                        catch (Exception exception)
                        {
                            // 3.4.1、增加异常日志
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // 3.5、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.4.2、增加异常日志
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // 3.6、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // A return of 0 means that no row matched or that no update reported a change; the
            // documented contract treats any value greater than 0 as success.
            return result;
        }
        #endregion

        #region 01.更新数据（单条件、事务性）int SetProperty(userInfo, name, values, parameter)
        /// <summary>
        /// 更新数据（单条件、事务性）
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">更新的列名与值</param>
        /// <returns>结果：大于0则成功</returns>
        public Int32 SetProperty(BaseUserInfo userInfo, String name, Object[] values, KeyValuePair<string, object> parameter)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            int result = 0;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // Uses the same two-connection shape as the overload above, but here the business
                // work runs inside a transaction. That transaction is committed at the end of the
                // loop and rolled back in the inner catch.
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入
                    businessDB.Open(UserCenterDbConnection);
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // BeginTransaction is called right after the business helper opens. The
                        // key lookup and every per-key update therefore share one transaction,
                        // which is committed only after the last key has been processed.
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            // 3.4、发起事务性连接
                            bll.BeginTransaction();
                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // Keys are the FieldId values of rows found by matching the column
                            // called name against values. Each key then receives the same single
                            // column and value pair. If nothing matches, the loop is skipped and
                            // an empty transaction is committed with result 0.
                            var keys = iManager.GetProperties(name, values, tbticketsaleEntity.FieldId);
                            foreach (string key in keys)
                            {
                                var updateLog = iManager.GetUpdateLog(key, parameter);
                                // 3.3.2、增加业务逻辑处理代码：循环更新
                                result += iManager.SetProperty(key, parameter);
                                // 3.3.3、写入业务日志
                                BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + key + ")：" + updateLog);
                            }
                            // 3.3.4、增加或修改业务逻辑处理代码结束
                            // 3.5、提交事务性连接
                            bll.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // 3.5、回滚事务性连接
                            bll.RollbackTransaction();
                            // 3.6.1、增加异常日志
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // 3.6、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.6.2、增加异常日志
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    // String.Join on values runs in the log line before any helper is created, so
                    // a null values array throws there before any database work starts.
                    throw exception;
                }
                finally
                {
                    // 3.7、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // result is the sum of the per-key SetProperty results, all committed together or, on
            // failure, rolled back together.
            return result;
        }
        #endregion

        #region 01.更新数据（单条件、事务性）int SetProperty(userInfo, name, values, parameters)
        /// <summary>
        /// 更新数据（单条件、事务性）
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">要更新的列名与值列表</param>
        /// <returns>结果：大于0则成功</returns>
        public Int32 SetProperty(BaseUserInfo userInfo, String name, Object[] values, List<KeyValuePair<string, object>> parameters)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            int result = 0;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入 
                    businessDB.Open(UserCenterDbConnection);
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The transaction is opened before the key choice below, so both the
                        // lookup branch and the direct-id branch run their updates under it.
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            // 3.4、发起事务性连接
                            bll.BeginTransaction();

                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // keys comes from one of two branches. If name is anything other than
                            // "id" (compared in lower case, so "ID" and "Id" also count), the keys
                            // are looked up. Otherwise values are taken as keys directly. The
                            // comparison uses the literal "id", not tbticketsaleEntity.FieldId.
                            string[] keys = null;
                            // 3.5、如果更新的条件列是主键，则不需要进行条件取主键值的操作
                            if(name.ToLower() != "id")
                            {
                                // The lookup path reads the FieldId of rows that match name
                                // against values, just as the single-pair overload above does.
                                keys = iManager.GetProperties(name, values, tbticketsaleEntity.FieldId);
                            }
                            else
                            {
                                // In the direct path each value becomes a key string and null
                                // elements stay null; for example, values {5, "12"} gives keys
                                // {"5", "12"}. No query confirms that these ids exist before they
                                // are updated.
                                keys = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Every key, whether looked up or supplied, goes through the same
                            // sequence: log, update, business log. Because all of this runs inside
                            // the transaction, a failure on any key rolls back the updates made
                            // for the keys before it.
                            foreach (string key in keys)
                            {
                                var updateLog = iManager.GetUpdateLog(key, parameters);
                                // 3.6.2、增加业务逻辑处理代码：循环更新
                                result += iManager.SetProperty(key, parameters);
                                // 3.7.3、写入业务日志
                                BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + key + ")：" + updateLog);
                            }
                            // 3.6.4、增加或修改业务逻辑处理代码结束
                            // 3.7、提交事务性连接
                            bll.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // 3.5、回滚事务性连接
                            bll.RollbackTransaction();
                            // 3.6.1、增加异常日志
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // 3.8、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.6.2、增加异常日志
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // 3.9、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // The return value counts only what the manager's SetProperty reported for each key.
            // For supplied ids that match no row, that count depends on the manager.
            return result;
        }
        #endregion

        #region 01.更新数据（多条件、事务性）int SetBatchProperties(userInfo, ids, updateField,  updateValues)
        /// <summary>
        /// 更新数据（多条件、事务性）
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="ids">数据标识</param>
        /// <param name="updateField">更新属性列名</param>
        /// <param name="updateValues">更新属性值（与标识数量相符）</param>
        /// <returns>结果：大于0则成功</returns>
        public Int32 SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            
            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            int result = 0;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The log lines above call String.Join on both ids and updateValues, so a null
                // array throws before this block is reached.
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入
                    businessDB.Open(UserCenterDbConnection);
                    // This start entry goes through businessDB, which is outside the business
                    // transaction. It is written before any row is touched and remains even if the
                    // batch is later rolled back.
                    BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            // The manager is created before the length check, but it reads nothing
                            // until the loop begins.
                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // be equal. For example, ids {"a","b"} with updateValues {"x"} gives 2
                            // against 1, and the method throws before any update is made.
                            if(ids.Length != updateValues.Length)
                            {
                                // 3.3.2、本方法实现只支持列的统一更新，因此该判断可以保证数据的完整性
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch is logged here and then thrown. The throw passes
                                // through both catch blocks below, which log it as well.
                                // BeginTransaction has not yet run at this point, so no row has
                                // been changed.
                                BaseExceptionManager.LogException(businessDB, userInfo, exception);
                                throw exception;
                            }
                            // 3.4、发起事务性连接
                            bll.BeginTransaction();
                            // i tracks the position of the current id so that each id is paired
                            // with updateValues[i]. With ids {"7","9"} and updateValues {"A","B"},
                            // row 7 gets A in updateField and row 9 gets B.
                            int i = 0;
                            foreach (var id in ids)
                            {
                                // A single-column pair is built from updateField and the value at
                                // the same position. The same pair is built twice, once for the
                                // pre-update log and once for the update, so both describe the
                                // same change.
                                var updateLog = iManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // 3.5、增加业务逻辑处理代码：循环
                                result += iManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // 3.6、写入业务日志
                                BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // i must advance once per foreach pass; skipping or repeating this
                                // step would shift every later value onto the wrong id.
                                i++;
                            }
                            // 3.7、增加或修改业务逻辑处理代码结束
                            // 3.8、提交事务性连接
                            bll.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // 3.9.1、回滚事务性连接
                            bll.RollbackTransaction();
                            // 3.9.2、增加异常日志（此处应增加循环事务性连接与业务处理出现的序号）
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            // Reaching this point means the loop stopped partway, and the rollback
                            // above discards the updates already made for earlier ids in this
                            // batch.
                            throw exception;
                        }
                        finally
                        {
                            // 3.10、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.11.1、增加异常日志
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // 3.12、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // result is the total of the per-id SetProperty results, all committed together.
            return result;
        }
        #endregion

        #region 01.更新数据（多条件、事务性）SetBatchPropertiesByCode(userInfo, codes, updateField, updateValues)
        /// <summary>
        /// 更新数据（多条件、事务性）
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="codes">数据标识</param>
        /// <param name="updateField">更新属性列名</param>
        /// <param name="updateValues">更新属性值（与标识数量相符）</param>
        /// <returns>结果：大于0则成功</returns>
        public Int32 SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            int result = 0;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // Uses the same two-connection, transactional shape as SetBatchProperties, but
                // rows are identified by code, and there is no start entry or length check before
                // the loop.
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入
                    businessDB.Open(UserCenterDbConnection);
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            // The manager is created before BeginTransaction, but all of its
                            // writes happen after the transaction has started.
                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // 3.4、发起事务性连接
                            bll.BeginTransaction();
                            // i pairs each code with updateValues[i], so updateValues needs at
                            // least as many entries as codes. A shorter array makes the indexing
                            // throw IndexOutOfRangeException inside the try, which rolls back
                            // every update made so far. Values beyond codes.Length are never read.
                            int i = 0;
                            // Rows are matched on FieldCode rather than the primary key, and the
                            // code condition is passed straight to SetProperty. No key lookup or
                            // pre-update log is made, so the business log records only the code,
                            // the column and the new value.
                            foreach (var code in codes)
                            {
                                // 3.5、增加业务逻辑处理代码：循环
                                result += iManager.SetProperty(new KeyValuePair<string, object>(tbticketsaleEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // 3.6、写入业务日志
                                BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // 3.7、增加或修改业务逻辑处理代码结束
                            // 3.8、提交事务性连接
                            bll.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // 3.9.1、回滚事务性连接
                            bll.RollbackTransaction();
                            // 3.9.2、增加异常日志（此处应增加循环事务性连接与业务处理出现的序号）
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // 3.10、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.11.1、增加异常日志
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // 3.12、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // result adds up what each code-based SetProperty call reported, committed as one
            // transaction.
            return result;
        }
        #endregion

        #region 08.读取数据（单条件）String[] GetProperties(userInfo, fieldName, values, targetField)
        /// <summary>
        /// 读取数据（单条件）
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">要获取的字段</param>
        /// <returns>对象主键数组</returns>
        public String[] GetProperties(BaseUserInfo userInfo, String fieldName, String[] values, string targetField)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);

            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            String[] result = null;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // Read-only path: it runs no transaction, and the business helper is used for a
                // single manager call.
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入
                    businessDB.Open(UserCenterDbConnection);
                    // The read request is logged through businessDB before the business database
                    // is opened, so the entry exists even if the read then fails.
                    BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            // The manager reads targetField from rows whose fieldName value is
                            // among values, as the log line above shows with its "in" form. result
                            // is whatever array the manager returns; nothing here filters or
                            // checks it.
                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // 3.4、增加业务逻辑处理代码
                            result = iManager.GetProperties(fieldName, values, targetField);
                            // 3.5、增加或修改业务逻辑处理代码结束
                        }
                        catch (Exception exception)
                        {
                            // 3.6.1、增加异常日志
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            // A null values array would already have thrown in the String.Join log
                            // line, before any helper was created, so failures here come from
                            // opening the connection or from the manager read.
                            throw exception;
                        }
                        finally
                        {
                            // 3.6、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.6.2、增加异常日志
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // 3.7、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's array unchanged; it is null only if the manager itself
            // returned null, since every exception leaves the method by rethrow.
            return result;
        }
        #endregion

        #region 08.读取数据（多条件）String[] GetProperties(userInfo, whereParameters, targetField)
        /// <summary>
        /// 读取数据（多条件）
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">要获取的列字段</param>
        /// <returns>对象主键数组</returns>
        public String[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            String[] result = null;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // This follows the same read-only shape as the single-condition overload, with all
                // conditions passed through in whereParameters.
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入
                    businessDB.Open(UserCenterDbConnection);
                    // As in the other read, the request entry is written before the business
                    // database opens and is kept whatever the outcome.
                    BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            // The whole whereParameters list goes to the manager in one call,
                            // which returns the targetField values of the matching rows.
                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // 3.4、增加业务逻辑处理代码
                            result = iManager.GetProperties(whereParameters, targetField);
                            // 3.5、增加或修改业务逻辑处理代码结束
                        }
                        catch (Exception exception)
                        {
                            // 3.6.1、增加异常日志
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // 3.6、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.6.2、增加异常日志
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // 3.7、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's array as is, with no per-row business log written for a read.
            return result;
        }
        #endregion
        #endregion

        #region 扩展方法

        #region tbticketsaleService ：增加实体方法

        #region 09.tbticketsaleService ：增加实体 01、Add(userInfo, entity)
        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作码</param>
        /// <param name="statusMessage">操作信息</param>
        /// <returns>对象主键</returns>
        public String Add(BaseUserInfo userInfo, tbticketsaleEntity entity, out string statusCode, out string statusMessage)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            string result = string.Empty;
            // statusCode starts as string.Empty, while statusMessage is assigned only on the
            // success path. The compiler accepts this because every other path ends in a throw,
            // and out values are not seen by the caller when an exception propagates.
            statusCode = string.Empty;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入
                    businessDB.Open(UserCenterDbConnection);
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            // AddEntity is the only business call here. No transaction is opened,
                            // so the insert stands as soon as the manager performs it.
                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // 3.4、增加或修改业务逻辑处理代码
                            result = iManager.AddEntity(entity);
                            // The status code does not depend on the key that AddEntity returns;
                            // it shows only that AddEntity completed without throwing.
                            statusCode = StatusCode.OKAdd.ToString();
                            // statusMessage is looked up by the manager from the status code
                            // string just set, so the two always describe the same outcome.
                            statusMessage = iManager.GetStateMessage(statusCode);
                            // 3.5、写入业务日志
                            BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                            // 3.6、增加或修改业务逻辑处理代码结束
                        }
                        catch (Exception exception)
                        {
                            // 3.7.1、增加异常处理代码
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // 3.7、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.7.2、增加异常处理代码
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    // Exceptions from opening either connection, or from AddEntity, end up
                    // rethrown from here, leaving statusMessage unassigned for the caller.
                    throw exception;
                }
                finally
                {
                    // 3.8、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // result holds the key returned by AddEntity, which is also written to the business
            // log. A failed call throws instead of returning string.Empty.
            return result;
        }
        #endregion

        #region 11.tbticketsaleService ：更新实体 01、Update(userInfo, entity)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作码</param>
        /// <param name="statusMessage">操作信息</param>
        /// <returns>是否成功</returns>
        public int Update(BaseUserInfo userInfo, tbticketsaleEntity entity, out string statusCode, out string statusMessage)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            int result = 0;
            // Both out values follow the same rule as in Add: statusCode is reset at the start,
            // and statusMessage is filled only when the update completes.
            statusCode = string.Empty;
            // updateLog is declared outside the try blocks but is filled and used only inside the
            // business block.
            string updateLog = string.Empty;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入
                    businessDB.Open(UserCenterDbConnection);
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            // The manager works on the business helper; the update is not wrapped
                            // in a transaction.
                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // 3.4、增加或修改业务逻辑处理代码
                            updateLog = iManager.GetUpdateLog(entity);
                            // The update log is taken from the entity before UpdateEntity writes
                            // it. Keeping that order lets the log be built before the stored row
                            // changes. result is the value UpdateEntity returns.
                            result = iManager.UpdateEntity(entity);
                            // OKUpdate is reported whenever UpdateEntity returns without throwing,
                            // including when result is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The message is derived from the status code by the manager, as in
                            // Add.
                            statusMessage = iManager.GetStateMessage(statusCode);
                            // 3.5、写入业务日志
                            BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                            // 3.6、增加或修改业务逻辑处理代码结束
                        }
                        catch (Exception exception)
                        {
                            // 3.7.1、增加异常处理代码
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // 3.7、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.7.2、增加异常处理代码
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // 3.8、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // The caller gets UpdateEntity's result; the documented contract reads a value greater
            // than 0 as success.
            return result;
        }
        #endregion

        #region 19.tbticketsaleService ：删除实体 01、SetDeleted(userInfo, id)
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="id">主键编号</param>
        /// <returns>是否成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            int result = 0;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入
                    businessDB.Open(UserCenterDbConnection);
                    // The delete request and its id are logged through businessDB before the
                    // business database opens, so the entry is kept even if SetDeleted fails.
                    BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // 3.4、增加或修改业务逻辑处理代码
                            result = iManager.SetDeleted((object)id, false);
                            // 3.5、增加或修改业务逻辑处理代码结束
                        }
                        catch (Exception exception)
                        {
                            // 3.6.1、增加异常处理代码
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            // The delete runs without a transaction, so there is nothing to roll
                            // back here. The exception is only recorded and rethrown.
                            throw exception;
                        }
                        finally
                        {
                            // 3.6、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.7.2、增加异常处理代码
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // 3.7、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // result is the manager's SetDeleted count for this id; 0 means nothing was marked.
            return result;
        }
        #endregion

        #region 19.tbticketsaleService ：删除实体 02、SetDeleted(userInfo, parameter)
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="parameter">过滤条件</param>
        /// <returns>是否成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            int result = 0;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // parameter.Value.ToString() already ran in the LogUtil line above. A null Value
                // therefore throws there, before any helper is created, and never reaches this
                // block.
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入
                    businessDB.Open(UserCenterDbConnection);
                    // The condition is written into the log entry in the same Key=Value form used
                    // by the text log line.
                    BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // 3.4、增加或修改业务逻辑处理代码
                            result = iManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                            // 3.5、增加或修改业务逻辑处理代码结束
                        }
                        catch (Exception exception)
                        {
                            // 3.6.1、增加异常处理代码
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // 3.6、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.7.2、增加异常处理代码
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // 3.7、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the count from SetDeleted for rows matching the single condition, with no
            // transaction around it.
            return result;
        }
        #endregion

        #region 19.tbticketsaleService ：删除实体 03、SetDeleted(userInfo, parameters)
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">系统用户</param>
        /// <param name="parameters">过滤条件</param>
        /// <returns>是否成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            //1.开始调试
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            //2.调试参数。需根据实际情况来调整。如遇到参数非字符串时，需在这里增加判断与强制类型转换。
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            //3.初始化、方法、引擎与返回变量。需根据实际情况来调整。
            int result = 0;
            // 3.1、系统数据库
            using (var businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // 3.2、属性：启动跟踪、启动事件的写入
                    businessDB.Open(UserCenterDbConnection);
                    // The whole condition list is flattened by ConvertUtil.ParametersToString,
                    // once for the text log and once here for the user-center log entry.
                    BaseLogManager.Instance.Add(businessDB, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    // 3.3、启用业务数据库
                    using (var bll = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 3.3.1、打开业务数据库
                            bll.Open(BusinessDbConnection);
                            var iManager = new tbticketsaleManager(bll, userInfo);
                            // 3.4、增加或修改业务逻辑处理代码
                            result = iManager.SetDeleted(parameters, false);
                            // 3.5、增加或修改业务逻辑处理代码结束
                        }
                        catch (Exception exception)
                        {
                            // 3.6.1、增加异常处理代码
                            BaseExceptionManager.LogException(businessDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // 3.6、关闭业务数据库
                            bll.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 3.7.2、增加异常处理代码
                    BaseExceptionManager.LogException(businessDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // 3.7、关闭跟踪、事件对系统权限数据库的写入连接
                    businessDB.Close();
                }
            }

            //4.强制结束调试
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // result is the manager's count for rows matching the condition list; as in the other
            // overloads, a greater-than-zero value means rows were marked.
            return result;
        }
        #endregion

        #endregion

        #endregion
    }
}
