/*
 * Exposes the card-type item records as service operations. Each public method opens a connection
 * to the user-center database, which is used for access and exception logging, and then a nested
 * connection to the business database. It then builds an ItemsAdminManager on the business helper
 * and hands the call to it, except the paging read, which calls DbLogic directly. Reads write
 * their access entry before querying, while property writes build a change log first and record it
 * after the update returns. The multi-row write methods wrap their business work in a transaction
 * and roll it back on failure. Every exception is logged through BaseExceptionManager and
 * rethrown, both connections are closed in finally blocks, and EndDebug is reached only by calls
 * that complete.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;
using System.Reflection;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// <para>Description:卡种物品</para>
    /// <para>类 名 称：ItemsAdminService(服务操作类获取数据与返回操作结果处理)</para>
    /// </summary>
    public partial class ItemsAdminService
    {
        #region 获取服务名和数据库连接==string UserCenterDbConnection[<GetDataBase>]
        /// <summary>数据库连接管理中心</summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo when an instance is constructed,
        /// because field initializers run at that point. UserCenterDbConnection feeds every
        /// userCenterDb.Open call on the logging side, and BusinessDbConnection feeds every
        /// helper.Open call on the item data side. Changing BaseSystemInfo afterwards does not
        /// affect an existing service instance.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region 获取数据表==DataTable GetDataTable(userInfo, vFieldName, keys)
        /// <summary>
        /// 功能：根据功能代码和关键字取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">关键字字段</param>
        /// <param name="values">关键字</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            #region default
                // StartDebug receives the caller and the reflected current method, and the int it
                // returns is kept so that EndDebug at the end of the method can be paired with
                // this start; every operation in this class is bracketed the same way.
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                // The text log is written before any database work, so it appears even when the
                // query later fails. string.Join throws ArgumentNullException here if values is
                // null, and that happens before either connection is opened.
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，方法：获取数据表01"+ "， 返回数据：*，条件："+fieldName+" in ("+string.Join(",", values)+")");
            #endregion
            // Carries the entity table name from the start, but the assignment from the manager
            // replaces it whenever the method returns normally.
            var result = new DataTable(ItemsAdminEntity.TableName);
            // The user-center helper is created first and disposed last, so it spans the whole
            // call and is still available to the catch blocks that log exceptions against it.
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // If opening the user-center connection throws, control jumps straight to the
                    // outer catch and the business database is never contacted.
                    userCenterDb.Open(UserCenterDbConnection);
                    // The access entry is recorded with serviceName, which is set to ItemsAdmin in
                    // the class declaration, together with the label shown. It is written before
                    // the business query runs, so a failed read still leaves an entry.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the user-center block so that its
                    // exceptions can still be logged through userCenterDb while that connection is
                    // open.
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            // A fresh manager is created for each call and bound to this helper
                            // and the caller, so all its queries run on the connection opened just
                            // above; nothing is kept between calls.
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The order is fixed to the sort code column here; the caller chooses
                            // only the key column and the accepted key values.
                            result = business.GetDataTable(fieldName, values, ItemsAdminEntity.FieldSortCode);
                            // The name is set again because the manager's table has replaced the
                            // placeholder, and a DataTable needs a non-empty TableName to be
                            // serialized into a service reply.
                            result.TableName = ItemsAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Inner failures are logged against the user-center database and
                            // rethrown. The outer catch then receives the same exception and
                            // passes it to LogException a second time before rethrowing it to the
                            // caller.
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query succeeds or throws, and it does so before the user-center
                            // connection is closed.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening or logging to the user-center database as
                    // well as exceptions rethrown by the inner block. It logs them and rethrows,
                    // so the caller sees every exception raised in this try.
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs last on every path, after the inner finally, so both connections are
                    // closed before the method returns or throws.
                    userCenterDb.Close();
                }
            }
            #region debug
            // Reached only when no exception escaped, so failed calls leave no EndDebug record.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 获取数据表==DataTable GetDataTable(userInfo, selectField, whereSql, sort)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            #region default
                // selectField, whereSql and sort may all be null; string concatenation in the log
                // line renders a null as empty text.
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：获取数据表02"+"，返回DT："+selectField+"，条件："+whereSql+"，排序："+sort);
            #endregion
            // A null or empty sort falls back to the sort code column. For example,
            // GetDataTable(user) with no other arguments still passes FieldSortCode to the manager
            // as the order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ItemsAdminEntity.FieldSortCode;
            }
            var result = new DataTable(ItemsAdminEntity.TableName);
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The label 获取数据表02 separates this overload's access entries from those of the
                    // key-array overload (01) and the parameter-list overload (03).
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // selectField and whereSql are passed through as given; how they shape
                            // the query is left entirely to ItemsAdminManager.
                            result = business.GetDataTable(selectField, whereSql, sort);
                            result.TableName = ItemsAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                // ConvertUtil.ParametersToString renders the condition list for the text log; the
                // list is not otherwise inspected before it reaches the manager.
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：获取数据表03"+"，返回DT："+selectField+"，条件："+ConvertUtil.ParametersToString(parameters)+"，排序："+sort);
            #endregion
            // Uses the same fallback as the whereSql overload: a null or empty sort becomes
            // FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ItemsAdminEntity.FieldSortCode;
            }
            var result = new DataTable(ItemsAdminEntity.TableName);
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The manager takes selectField first, then the parameter list, then
                            // sort, which is a different order from this method's own signature.
                            result = business.GetDataTable(selectField, parameters, sort);
                            result.TableName = ItemsAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 取单页数据==DataTable GetDataTableByPage(userInfo, out recordCount, sort, pageIndex, pageSize, selectField, whereSql, group)
        /// <summary>
        /// 功能：获取单表分页数据
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字符串</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex,
            int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                // pageSize and group are not written to the text log; only selectField, whereSql,
                // sort and pageIndex are.
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql+"，排序："+sort+"，页："+pageIndex);
            #endregion
            var result = new DataTable(ItemsAdminEntity.TableName);
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic instead of ItemsAdminManager, with the
                            // entity table name and the Id column passed as the key. DbLogic fills
                            // recordCount through the out parameter. Sort is not defaulted here,
                            // so the caller's value is passed on as given, including null. If
                            // DbLogic throws, the caller receives the exception instead of a
                            // count.
                            result = DbLogic.GetDataTableByPage(helper, out recordCount, ItemsAdminEntity.TableName,
                                ItemsAdminEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed as in the other table reads, so the returned page carries
                            // the entity table name.
                            result.TableName = ItemsAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 获取实体==ItemsAdminEntity GetEntity(userInfo, id)
        /// <summary>
        /// 功能：根据 Id 获取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">instituteId</param>
        /// <returns>ItemsAdminEntity</returns>
        public ItemsAdminEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            #endregion
            // Set only by the manager's GetEntity call below. The service adds no not-found check,
            // so whatever that call returns for an unknown id is handed to the caller.
            ItemsAdminEntity result = null;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The id travels as a string, and this layer does no parsing or
                            // validation of it.
                            result = business.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：根据 编号Code 获取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>ItemsAdminEntity</returns>
        public ItemsAdminEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            #endregion
            ItemsAdminEntity result = null;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The access entry uses the Chinese label, while the text log above names the
                    // method GetEntityByCode.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // Looks the row up by the code column instead of the primary key; as
                            // with GetEntity, no not-found handling is added here.
                            result = business.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 按编号取Id==GetIdByCode(userInfo, code)
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            #endregion
            // Declared without an initial value. The compiler accepts this because the only normal
            // path to the return assigns it inside the inner try, and every other path ends in a
            // throw.
            string result;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // Reads one column for a single key pair, with the condition Code =
                            // code and the target column Id. For code "A01", the caller gets that
                            // row's Id as a string.
                            result = business.GetProperty(new KeyValuePair<string, object>(ItemsAdminEntity.FieldCode, code), ItemsAdminEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 按编号取名称==GetNameByCode(userInfo, code)
        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            #endregion
            string result;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // Uses the same single-value lookup as GetIdByCode, but with the Name
                            // column as the target. Which row answers when several share a code is
                            // decided by the manager's GetProperty.
                            result = business.GetProperty(new KeyValuePair<string, object>(ItemsAdminEntity.FieldCode, code), ItemsAdminEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion
        
        #region 按Id取名称==GetNameById(userInfo, Id)
        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：GetNameById，根据 Id："+Id+"，获取 Name");
            #endregion
            string result;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The condition is Id = Id and the target is Name. The parameter named
                            // Id holds the value, while ItemsAdminEntity.FieldId supplies the
                            // column name.
                            result = business.GetProperty(new KeyValuePair<string, object>(ItemsAdminEntity.FieldId, Id), ItemsAdminEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion
        
        #region 按Id取属性==string GetProperty(userInfo, id, targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">要取列(sourceField)的值</param>
        /// <returns>目标列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ："+id+" ，获取数据列："+targetField);
            #endregion
             string result;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The id is wrapped into a single Id = id condition and the caller
                            // chooses the target column. GetNameById is this same call with
                            // targetField fixed to FieldName.
                            result = business.GetProperty(new KeyValuePair<string, object>(ItemsAdminEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标值1个</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                // parameter.Value.ToString() runs before any connection opens. A null Value
                // therefore throws NullReferenceException here, outside every try, and neither the
                // access entry nor the exception log is written.
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：GetProperty02，根据条件："+parameter.Key+"="+parameter.Value.ToString()+"，获取数据列："+targetField);
            #endregion
             string result;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The condition pair is forwarded unchanged. GetIdByCode,
                            // GetNameByCode, GetNameById and GetProperty by id all call the
                            // manager in this same form with a fixed key.
                            result = business.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标值1个</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：GetProperty03，根据条件："+ConvertUtil.ParametersToString(parameters)+"，获取数据列："+targetField);
            #endregion
             string result;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // A list of key pairs forms the condition, and still only one value
                            // comes back; GetProperties with the same list returns the values as
                            // an array instead.
                            result = business.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 设置属性==int SetProperty(userInfo, id, parameters)
        /// <summary>
        /// 功能：设置列属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">input parameters:instituteId</param>
        /// <param name="parameters">columnAndValues</param>
        /// <returns>成功条数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")："+ConvertUtil.ParametersToString(parameters));
            #endregion
            // Holds the row count the manager reports for the update and stays 0 until that call
            // returns.
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access entry is written on opening here. The entry for a property write
                    // is recorded only after the update returns, so a failed write leaves only the
                    // exception log.
                    userCenterDb.Open(UserCenterDbConnection);
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The change log is computed before the write, while the row still
                            // holds its old values, and its text is appended to the access entry
                            // after the update.
                            var updateLog = business.GetUpdateLog(id, parameters);
                            // Updates the row with this id using every column/value pair in
                            // parameters. No transaction is opened, so this single update stands
                            // on its own.
                            result = business.SetProperty(id, parameters);
                            // Written only after SetProperty returns, and through the user-center
                            // connection rather than the business one.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：设置列属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">columnAndValues</param>
        /// <returns>成功条数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                // ConvertUtil.ParametersToString is called with a single pair here and with a list
                // in other methods, so both shapes are accepted.
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：SetProperty02，条件：（"+ConvertUtil.ParametersToString(whereParameter)+"），更新：（"+ConvertUtil.ParametersToString(parameters)+"）");
            #endregion
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The where pair is first resolved to one Id through GetProperty, and
                            // the update is then keyed by that Id alone. Only the row whose Id
                            // comes back here is changed.
                            var id = business.GetProperty(whereParameter, ItemsAdminEntity.FieldId);
                            #region 获取操作后日志信息
                            var updateLog = business.GetUpdateLog(id, parameters);
                            #endregion
                            // The returned count is that of the single update keyed by the
                            // resolved Id.
                            result = business.SetProperty(id, parameters);
                            #region 保存日志
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：设置列属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">columnAndValues</param>
        /// <returns>成功条数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：SetProperty03，条件（："+ConvertUtil.ParametersToString(whereParameters)+"），更新：（"+ConvertUtil.ParametersToString(parameters)+"）");
            #endregion
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // Every Id matching the condition list is fetched first and then
                            // updated one at a time, with each update's count added to result. For
                            // example, three matching rows each updated once give 3. No
                            // transaction wraps the loop, so rows updated before a failure stay
                            // updated.
                            foreach (var id in business.GetProperties(whereParameters, ItemsAdminEntity.FieldId))
                            {
                                #region 获取操作后日志信息
                                // Each row gets its own change log, taken before that row's own
                                // update.
                                var updateLog = business.GetUpdateLog(id, parameters);
                                #endregion
                                result += business.SetProperty(id, parameters);
                                // One access entry is written per updated Id, each carrying that
                                // row's change log.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：设置属性(缓存无效)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">参数name</param>
        /// <param name="values">参数 value</param>
        /// <param name="parameter">列指定值</param>
        /// <returns>成功记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                // values is written to the log as a comma-joined list, and the update pair as
                // rendered by ConvertUtil.
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：SetProperty04，条件：（"+name+":"+string.Join(",", values)+"），更新：（"+ConvertUtil.ParametersToString(parameter)+"）");
            #endregion
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and all
                            // the updates run inside it on the business connection.
                            helper.BeginTransaction();
                            var business = new ItemsAdminManager(helper, userInfo);
                            // name selects the column to match and values lists the accepted
                            // values for it. The Id of each matching row is then updated with the
                            // single pair in parameter.
                            foreach (var id in business.GetProperties(name, values, ItemsAdminEntity.FieldId))
                            {
                                #region 获取操作后日志信息
                                var updateLog = business.GetUpdateLog(id, parameter);
                                #endregion
                                // result sums the per-row counts; two matching Ids each updated
                                // once give 2.
                                result += business.SetProperty(id, parameter);
                                // Access entries go through userCenterDb, not through the helper
                                // that holds the transaction. They are therefore kept even if the
                                // business work is rolled back later.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit happens only after every Id in the loop has been updated
                            // and logged.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the lookup or the loop undoes all updates made so far
                            // in this call, before the exception is logged and rethrown.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：设置属性(缓存无效)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">参数name</param>
        /// <param name="values">参数 value</param>
        /// <param name="parameters">列指定值</param>
        /// <returns>成功记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            #endregion
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();
                            var business = new ItemsAdminManager(helper, userInfo);

                            #region 优化 获取ID 减少查询
                            // Holds the Ids that all the updates in this method are keyed by.
                            string[] resId = null;
                            // When name is the Id column, compared after ToLower so that "Id",
                            // "ID" and "id" all match, the values are already Ids and no lookup
                            // query runs. For example, values {5, "A7", null} become {"5", "A7",
                            // null}. Any other column name is resolved to Ids through
                            // GetProperties.
                            if (name.ToLower() != "id")
                                resId = business.GetProperties(name, values, ItemsAdminEntity.FieldId);
                            else
                                resId = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // A single update across all resolved Ids runs first, inside the
                            // transaction. Its count goes into row, while result is built only
                            // from the per-Id updates in the loop.
                            var row = business.SetProperty(resId, parameters);
                            #endregion
                            // Each Id then gets its own change log, update and access entry, and
                            // the per-Id counts are summed into result.
                            foreach (var id in resId)
                            {
                                #region 获取操作后日志信息
                                // Runs after the bulk SetProperty call above, on the same
                                // connection and inside the same transaction.
                                var updateLog = business.GetUpdateLog(id, parameters);
                                #endregion
                                result += business.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Commits the bulk update and every per-Id update together.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure, from the lookup through the last access entry, rolls
                            // back every business change made in this call.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：批量设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <param name="updateField">更新的字段</param>
        /// <param name="updateValues">值数组</param>
        /// <returns>int</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                // Both arrays are joined for the log before the length check. A null ids or
                // updateValues therefore throws ArgumentNullException here, outside every try.
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            #endregion
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // A start marker is written before the business connection opens, so it
                    // appears even for batches that are rejected or fail.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. Three ids with two values, for example, are rejected here
                            // before any update.
                            if (ids.Length != updateValues.Length)
                            {
                                var ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                // The exception built above goes through the inner catch like any
                                // other failure and then reaches the outer catch.
                                throw ex;
                            }
                            // The transaction begins only after validation, so a length mismatch
                            // makes no business changes.
                            helper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. For example,
                            // ids {"a","b"} with values {"x","y"} set the column to "x" on row a
                            // and to "y" on row b.
                            var i = 0;
                            foreach (var id in ids)
                            {
                                // The change log is built for this row's single column pair before
                                // the row is written.
                                var updateLog = business.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each row is updated through one key pair, and its count is added
                                // to result.
                                result += business.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            // All paired updates become visible together on commit.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：按编号批量设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">主键数组</param>
        /// <param name="updateField">更新的字段</param>
        /// <param name="updateValues">值数组</param>
        /// <returns>int</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            #endregion
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // codes and updateValues are paired by position through i. If
                            // updateValues is shorter than codes, updateValues[i] throws
                            // IndexOutOfRangeException and the catch rolls back every update made
                            // so far in this call.
                            helper.BeginTransaction();
                            var i = 0;
                            foreach (var code in codes)
                            {
                                // Each update is keyed directly by the Code column, with no Id
                                // lookup and no change log.
                                result += business.SetProperty(new KeyValuePair<string, object>(ItemsAdminEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Instead of a change log, the access entry records the code, the
                                // column and the new value.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 获取列 ==string[] GetProperties(userInfo, FieldName, values, targetField)
        /// <summary>
        /// 功能：根据指定列值，获取另一列集合
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">指定KEY的列字段</param>
        /// <param name="values">指定列的 值</param>
        /// <param name="targetField">目标字段名称</param>
        /// <returns>字符串数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                // The values appear in the text log as fieldName in (...), matching the in-list
                // style of the lookup.
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组："+targetField);
            #endregion
             string[] result;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // Looks up targetField for the rows whose fieldName matches any of the
                            // given values. BatchSetDeleteByCodes calls the manager the same way
                            // to turn codes into Ids.
                            result = business.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：根据指定列值，获取另一列集合
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">key名-key值集合</param>
        /// <param name="targetField">目标字段名称</param>
        /// <returns>字符串数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：GetProperties02，条件：" +ConvertUtil.ParametersToString(whereParameters)+"，获取列值数组："+targetField);
            #endregion
             string[] result;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // Rows are chosen here by a list of column/value pairs. SetProperty
                            // with two parameter lists calls the manager the same way to find the
                            // Ids it updates.
                            result = business.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 增加==string Add(userInfo,entity)
        /// <summary>
        /// 功能：增加物品（返回ID）
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <returns>string</returns>
        public string Add(BaseUserInfo userInfo, ItemsAdminEntity entity, out string statusCode, out string statusMessage)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：Add");
            #endregion
            // Starts empty and becomes the Id that AddEntity returns for the new record.
            var result = string.Empty;
            // statusCode is emptied first, while statusMessage is assigned only on success. The
            // compiler allows this because every failing path ends in a throw, so the caller never
            // reads the out values of a failed call.
            statusCode = string.Empty;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // A single insert with no transaction; the access entry below includes
                            // the Id it returned.
                            result = business.AddEntity(entity);
                            // Success is reported as the name of StatusCode.OKAdd, and
                            // GetStateMessage turns that code into the text returned in
                            // statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = business.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 更新==int Update(userInfo,entity)
        /// <summary>
        /// 功能：更新物品
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <returns>int</returns>
        public int Update(BaseUserInfo userInfo, ItemsAdminEntity entity, out string statusCode, out string statusMessage)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：Update");
            #endregion
            var result = 0;
            statusCode = string.Empty;
            // Declared before the try, so the change log computed before the update is still in
            // scope for the access entry.
            var updateLog = string.Empty;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The change log is built from the entity before UpdateEntity writes
                            // it.
                            updateLog = business.GetUpdateLog(entity);
                            // result is the count UpdateEntity reports. The status is set to
                            // OKUpdate whatever that count is, so a count of 0 still comes back
                            // with OKUpdate.
                            result = business.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = business.GetStateMessage(statusCode);
                            // entity.Id identifies the updated row in the access entry.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 置删除状态==int SetDeleted(userInfo, id)
        /// <summary>
        /// 功能：更新物品删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">ID</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：SetDeleted01，Id（"+id+"）");
            #endregion
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The access entry is written before the business call, so it is recorded even
                    // if updating the delete flag then fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // Delegates to the manager's SetDeleted for a single Id and returns
                            // its count; no transaction is opened.
                            result = business.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：更新物品删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                // As in GetProperty with a single pair, a null parameter.Value makes ToString
                // throw here, before any connection opens.
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：SetDeleted02，条件："+parameter.Key+"="+parameter.Value.ToString());
            #endregion
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // Logged before the update, using the same key=value text as the file log.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件："+parameter.Key+"="+parameter.Value.ToString());
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The condition pair is forwarded to the manager unchanged, and its
                            // count becomes the result.
                            result = business.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：更新删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件集合</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：SetDeleted03，参数："+ConvertUtil.ParametersToString(parameters));
            #endregion
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The rendered condition list is logged before the business call, so it is
                    // kept even if the update fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数："+ConvertUtil.ParametersToString(parameters));
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The whole condition list goes to the manager in one call without a
                            // transaction, and its count is returned directly.
                            result = business.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：按编号置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>int</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            #endregion
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // Builds a Code = code condition and reuses the manager's single-pair
                            // SetDeleted.
                            result = business.SetDeleted(new KeyValuePair<string, object>(ItemsAdminEntity.FieldCode, code));
                            // Here the access entry is written after the update, so only
                            // successful calls are recorded. The other SetDeleted overloads log
                            // before the update.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        #endregion

        #region 增加==string BatchAdd(userInfo, entities)
        /// <summary>
        /// 功能：批量增加物品(返回主键)
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">状态码：ok;failed</param>
        /// <param name="statusMessage">相应信息</param>
        /// <returns>string</returns>
        public string BatchAdd(BaseUserInfo userInfo, ItemsAdminEntity[] entities, out string statusCode, out string statusMessage)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：BatchAdd");
            #endregion
            var result = string.Empty;
            statusCode = string.Empty;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            // All inserts run in one transaction, so a failure on any entity lets
                            // the rollback below undo those already inserted in this call.
                            helper.BeginTransaction();
                            var business = new ItemsAdminManager(helper, userInfo);
                            foreach (var entity in entities)
                            {
                                // result is overwritten on each pass, so the returned string is
                                // the Id of the last entity added. With an empty array it stays
                                // empty, while the status is still OKAdd.
                                result = business.AddEntity(entity);
                                // One access entry is written per inserted entity, carrying its
                                // Id.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = business.GetStateMessage(statusCode);
                            // The status values are set before the commit. If the commit throws,
                            // the catch rolls back and rethrows, so the caller never receives
                            // them.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 更新==int BatchUpdate(userInfo, entities)
        /// <summary>
        /// 功能：批量更新物品
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">状态码：ok;failed</param>
        /// <param name="statusMessage">相应信息</param>
        /// <returns>int</returns>
        public int BatchUpdate(BaseUserInfo userInfo, ItemsAdminEntity[] entities, out string statusCode, out string statusMessage)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：BatchUpdate");
            #endregion
            var result = 0;
            statusCode = string.Empty;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();
                            var business = new ItemsAdminManager(helper, userInfo);

                            // Each entity gets a change log, an update and an access entry in
                            // turn, and result sums the counts. For example, three entities each
                            // updating one row return 3.
                            foreach (var entity in entities)
                            {
                                var updateLog = business.GetUpdateLog(entity);
                                result += business.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = business.GetStateMessage(statusCode);
                            // Commits all entity updates together; any earlier failure skips this
                            // and rolls them all back.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion


        #region 批量==int BatchSetDelete(userInfo, ids)
        /// <summary>
        /// 功能：批量删除
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <returns>int</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            #endregion
            var result = 0;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The access entry listing every Id is written before the business work, and
                    // it is not undone if the transaction rolls back.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // The transaction starts after the manager is created and covers only
                            // the single SetDeleted call over the whole Id array.
                            helper.BeginTransaction();
                            // One manager call handles the whole array rather than a loop, and its
                            // count is returned as is.
                            result = business.SetDeleted(ids);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 功能：根据编号批量删除
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>int</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            #region default
                int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
                LogUtil.WriteLog(" User: " + userInfo.RealName +"，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes) );
            #endregion
            var result = 0;
            // Declared outside the try blocks; it receives the Ids found for the given codes.
            string[] Id = null;
            using (var userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (var helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            helper.Open(BusinessDbConnection);
                            var business = new ItemsAdminManager(helper, userInfo);
                            // Codes are turned into Ids before the transaction starts, so the
                            // lookup itself runs outside the transaction.
                            Id = business.GetProperties(ItemsAdminEntity.FieldCode, codes, ItemsAdminEntity.FieldId);
                            helper.BeginTransaction();
                            // The Ids found above, not the codes, drive the update of the delete
                            // flag.
                            result = business.SetDeleted(Id);
                            helper.CommitTransaction();
                            // The access entry is written only after the commit, and it lists the
                            // resolved Ids rather than the codes passed in.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", Id));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the delete-flag update if that update or the commit
                            // failed.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            #region debug
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        #endregion

    }
}
