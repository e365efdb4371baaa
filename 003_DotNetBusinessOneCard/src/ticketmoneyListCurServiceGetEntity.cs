/*
 * Single-row lookups on ticketmoneyListCur: fetch a whole entity by id or by code, or read one
 * column (the id or the name) of a row matched by code or id. Each method records an access entry
 * through the user-center connection, then opens the business connection and asks
 * ticketmoneyListCurManager. The business connection is closed before the user-center one. The id
 * and name lookups all go through the manager's GetProperty with a single column/value pair, so
 * they return one string rather than a row. Errors are logged against the user-center connection
 * at both nesting levels and rethrown.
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
        #region 取实体 GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="id">键值</param>
        /// <returns>实体</returns>
        public ticketmoneyListCurEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Same debug-timer, text-log, access-entry and nested-connection sequence as the table
            // readers in this class.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager answers. For an id with no row, the caller gets
            // whatever the manager returns.
            ticketmoneyListCurEntity entity = null;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // Recorded before the business connection opens, so a failed lookup still
                    // leaves an access entry.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            // The business connection is opened only after the access entry has
                            // been written.
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The manager resolves the id. This method adds only logging and
                            // connection handling around that call.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally, so the business connection is released whether or
                            // not the lookup threw.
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
            return entity;
        }
        #endregion

        #region 按编号取实体 GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public ticketmoneyListCurEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same sequence as GetEntity, but the key is the code value instead of the id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Stays null until the manager returns. An exception rethrows instead of returning
            // null.
            ticketmoneyListCurEntity entity = null;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // The access entry is written before the lookup, so it is recorded even when
                    // the lookup fails.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // Looks up by the code column. If several rows share a code, the
                            // manager decides which one comes back.
                            entity = manager.GetEntityByCode(code);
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
            return entity;
        }
        #endregion

        #region 按编号取ID GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取ID
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="code">编号</param>
        /// <returns>ID</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Reads a single column instead of a whole entity: the id of the row with the given
            // code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned until the inner try succeeds. The compiler accepts this because
            // every other path ends in a throw.
            string id;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The pair (code column, code) selects the row and the id column is
                            // read back. For example, code "A01" yields the id stored on the row
                            // whose code is A01.
                            id = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneyListCurEntity.FieldCode, code), ticketmoneyListCurEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed before control returns to the
                            // user-center block.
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
            return id;
        }
        #endregion

        #region 按编号取名称 GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same shape as GetIdByCode, with the name column as the value read back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only on the success path. Failures rethrow, so an unset name is never
            // returned.
            string name;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // Uses the same (code column, code) pair as GetIdByCode but reads the
                            // name column.
                            name = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneyListCurEntity.FieldCode, code), ticketmoneyListCurEntity.FieldName);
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
            return name;
        }
        #endregion

        #region 按ID取名称 GetNameById(DotNet.Utilities.BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="Id">ID</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Mirrors GetNameByCode with the id column as the condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only inside the inner try. Every path that skips the assignment ends in a
            // throw.
            string name;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // Because the condition pair uses the id column, this is a GetProperty
                            // by id that reads the name column.
                            name = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneyListCurEntity.FieldId, Id), ticketmoneyListCurEntity.FieldName);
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
            return name;
        }
        #endregion
    }//类定义结束
}//namespace结束
