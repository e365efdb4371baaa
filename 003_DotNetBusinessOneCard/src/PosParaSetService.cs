/*
 * Exposes create, read, update and soft-delete operations on the PosParaSet records as a WCF
 * service, and each public method follows the same pattern. A helper on the user-center database
 * is opened first and is used only for access logs and exception logs. A second helper on the
 * business database is opened inside it, and a PosParaSetManager built on that helper does the
 * data work, except in paging, which calls DbLogic directly. Both connections are opened and
 * closed within a single call, so no state is carried between calls apart from the three fields,
 * which are fixed when the instance is built. Only the multi-row writes run inside a
 * business-database transaction.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.ServiceModel;

    /// <summary>
    /// PosParaSetService 。
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class PosParaSetService : MarshalByRefObject, IPosParaSetService, IPosParaSetServiceAuto
    {
        /// <summary>
        /// Module name written with every BaseLogManager entry this class makes, so all log rows
        /// from these methods can be grouped under one service label.
        /// </summary>
        private string serviceName = "PosParaSet";
        /// <summary>
        /// Connection string for the user-center database, copied from BaseSystemInfo when the
        /// instance is built. It is used only by the outer helper, which records access logs and
        /// exceptions, never PosParaSet data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database, also copied once from BaseSystemInfo. Each
        /// method opens it on a second helper that holds the actual PosParaSet table, so a change
        /// to BaseSystemInfo after construction does not reach an existing instance.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取活动数据表。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="fieldName">条件字段。</param>
        /// <param name="values">条件字段限定值</param>
        /// <returns>获取的数据表。</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that must be handed back to EndDebug at the end of
            // the method. An exception skips EndDebug, because every catch below rethrows, so
            // timing is recorded only for calls that succeed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Runs before any connection is opened. A null userInfo or a null values array throws
            // here, because String.Join rejects a null array, so nothing is logged to the database
            // for such calls.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            // Placeholder that already carries the table name. It is replaced by the manager's
            // result, so its only role is to give dt a value when the code is first compiled and
            // read.
            DataTable dt = new DataTable(PosParaSetEntity.TableName);
            // Outer helper for the user-center database, made by the factory for the configured
            // database type. The using block disposes it even after the rethrows below, and its
            // finally also calls Close explicitly.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Read methods write the access log before the query runs. The entry therefore
                    // exists even when the business query later fails, and the failure gets its
                    // own exception record through the same helper.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // Inner helper for the business database, nested so that it is always closed
                    // before the outer one. That order lets the outer catch still log through an
                    // open user-center connection when business work fails.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Matches rows whose fieldName value is one of values, always ordered
                            // by the sort-code column. This overload has no sort parameter, unlike
                            // the two that follow.
                            dt = posParaSetManager.GetDataTable(fieldName, values, PosParaSetEntity.FieldSortCode);
                            // The name is set again on the table the manager returned, so callers
                            // always receive a table named after the entity whatever the manager
                            // produced. A DataTable without a name cannot be serialized in a WCF
                            // reply.
                            dt.TableName = PosParaSetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side failures are logged through the user-center helper,
                            // which is still open at this point because the outer finally has not
                            // yet run.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure alike, so the business connection is
                            // released before control returns to the outer block.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center connection or writing the
                    // access log. It also receives anything rethrown by the inner catch, which
                    // therefore passes through LogException a second time before leaving the
                    // method.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last, after every log write this method
                    // makes, including those in the catch blocks.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取数据表。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="selectField">选取字段。</param>
        /// <param name="whereSql">条件语句。</param>
        /// <param name="sort">排序。</param>
        /// <returns>取数据表。</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // 为空，则使用默认值
            if (String.IsNullOrEmpty(sort))
            {
                // Both null and "" fall back to the sort-code column. For example, sort = ""
                // becomes PosParaSetEntity.FieldSortCode, while sort = "Name DESC" is passed
                // through unchanged.
                sort = PosParaSetEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(PosParaSetEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // selectField and whereSql are passed as raw text to the manager. A
                            // null selectField or whereSql is forwarded as is, and how null is
                            // handled is left to PosParaSetManager.GetDataTable.
                            dt = posParaSetManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = PosParaSetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取数据表。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="parameters">条件参数。</param>
        /// <param name="selectField">选取字段。</param>
        /// <param name="sort">排序。</param>
        /// <returns>取数据表。</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text log only. The
            // list itself goes unchanged to the manager below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // 为空，则使用默认值
            if (String.IsNullOrEmpty(sort))
            {
                sort = PosParaSetEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(PosParaSetEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // The manager overload takes selectField first and the parameter list
                            // second, which is the reverse of this method's parameter order.
                            // Swapping them here would select on the wrong argument.
                            dt = posParaSetManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = PosParaSetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取分页数据表。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="recordCount">记录条数。</param>
        /// <param name="sort">排序。</param>
        /// <param name="pageIndex">页码。</param>
        /// <param name="pageSize">每页的记录数。</param>
        /// <param name="selectField">选取字段。</param>
        /// <param name="whereSql">条件语句。</param>
        /// <param name="group">分组统计。</param>
        /// <returns>取分页数据表。</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // sort is logged as given. Unlike the GetDataTable overloads, this method does not
            // replace a null or empty sort with the sort-code column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort+ "，页："+pageIndex);            
            DataTable dt = new DataTable(PosParaSetEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // Paging is delegated to DbLogic with the table name and the Id column
                            // as the key. recordCount is filled by DbLogic with the total count
                            // used for paging, not the size of this page. If the call throws, the
                            // out value is never seen, because the exception propagates.
                            dt = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount,
                                PosParaSetEntity.TableName, //表名
                                PosParaSetEntity.FieldId,   //表主键字段名
                                sort,                       //排序字段名
                                pageIndex,                  //分页序号
                                pageSize,                   //分页条数
                                selectField,                //显示列的选择字段
                                whereSql,                   //条件语句
                                group);                     //分组统计
                            dt.TableName = PosParaSetEntity.TableName; //指定数据表名字                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取实体。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="id">主键。</param>
        /// <returns>实体。</returns>
        public PosParaSetEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced by whatever GetEntity returns. The caller must handle
            // a null result for an id the manager does not find.
            PosParaSetEntity posParaSetEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // The lookup goes through the business helper only; the id is not
                            // otherwise checked here. For example, a null id is passed straight to
                            // the manager.
                            posParaSetEntity = posParaSetManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return posParaSetEntity;
        }

        /// <summary>
        /// 取实体。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="code">编号。</param>
        /// <returns>实体。</returns>
        public PosParaSetEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            PosParaSetEntity posParaSetEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Looks up by the code column rather than the key. Which row comes
                            // back when several share a code is decided by the manager.
                            posParaSetEntity = posParaSetManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return posParaSetEntity;
        }

        /// <summary>
        /// 按Code取Id。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="code">主键。</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string value = "";
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Reads the Id column of the row whose Code equals code. The ""
                            // initial value only satisfies definite assignment, because this line
                            // overwrites it on every path that returns normally.
                            value = posParaSetManager.GetProperty(new KeyValuePair<string, object>(PosParaSetEntity.FieldCode, code), PosParaSetEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 按编号取名称。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="code">编号。</param>
        /// <returns>名称。</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string value = "";
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Same lookup as GetIdByCode but returns the Name column, matching on
                            // Code.
                            value = posParaSetManager.GetProperty(new KeyValuePair<string, object>(PosParaSetEntity.FieldCode, code), PosParaSetEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 按Id取Name。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="Id">Id。</param>
        /// <returns>Name。</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string value = "";
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Matches on the Id column and returns Name. For Id = "7" this asks
                            // the manager for the Name of the row whose Id is "7".
                            value = posParaSetManager.GetProperty(new KeyValuePair<string, object>(PosParaSetEntity.FieldId, Id), PosParaSetEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 取一个属性值。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="id">记录主键。</param>
        /// <param name="targetField">属性字段名。</param>
        /// <returns>属性值。</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string value = "";
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // targetField is any column name supplied by the caller and is
                            // forwarded without checking, so an unknown column surfaces as an
                            // exception from the manager.
                            value = posParaSetManager.GetProperty(new KeyValuePair<string, object>(PosParaSetEntity.FieldId, id), targetField);  // 可以重表设计中获得列类型，处理分隔符
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 取一个属性值。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="parameter">条件参数。</param>
        /// <param name="targetField">属性字段名。</param>
        /// <returns>属性值。</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection is opened, so a null Value
            // throws NullReferenceException here, and such a call is never recorded in the access
            // log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value = "";
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // A single key/value condition returns one property value. How several
                            // matching rows are reduced to one value is decided by the manager.
                            value = posParaSetManager.GetProperty(parameter, targetField);// 可以重表设计中获得列类型，处理分隔符
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 取一个属性值。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="parameters">条件参数。</param>
        /// <param name="targetField">属性字段名。</param>
        /// <returns>属性值。</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value = "";
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // The whole list of conditions is passed to the manager in one call,
                            // so how they combine, for example with AND, is decided there.
                            value = posParaSetManager.GetProperty(parameters, targetField);// 可以重表设计中获得列类型，处理分隔符
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 设置属性值。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="id">记录主键。</param>
        /// <param name="parameters">列与参数值。</param>
        /// <returns>影响的记录数。</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Write methods skip the upfront access log. Their log entry is written only
                    // after the change succeeds and includes a description of what changed.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // The change description is built before SetProperty runs. If
                            // GetUpdateLog reads the stored row, it then sees the values as they
                            // were before the update, so it must stay ahead of the write.
                            string log = posParaSetManager.GetUpdateLog(id, parameters);
                            returnValue = posParaSetManager.SetProperty(id, parameters);
                            // The log row goes to the user-center database after the write, so a
                            // failed write leaves no "update" entry, only the exception record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性值。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="parameters">列与参数值。</param>
        /// <param name="whereParameter">条件参数。</param>
        /// <returns>影响的记录数。</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Turns the condition into a single key with GetProperty, then updates
                            // by that key. At most the one row GetProperty returns is changed,
                            // even if the condition matches more.
                            string id = posParaSetManager.GetProperty(whereParameter, PosParaSetEntity.FieldId);
                            string log = posParaSetManager.GetUpdateLog(id, parameters);
                            returnValue = posParaSetManager.SetProperty(id, parameters);  // 由于业务特殊性，关于重复的代号编号时不让用户修改，因此无需在此支持不唯一的情况
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性值。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="parameters">条件参数。</param>
        /// <param name="whereParameters">条件。</param>
        /// <returns>影响的记录数。</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Resolves every row matching all the conditions to its Id, then
                            // updates them one by one. For example, three matching rows each
                            // changing one record give a result of 3; no matches give 0. No
                            // transaction is begun around this loop.
                            string[] ids = posParaSetManager.GetProperties(whereParameters, PosParaSetEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = posParaSetManager.GetUpdateLog(id, parameters);
                                returnValue += posParaSetManager.SetProperty(id, parameters);  // 由于业务特殊性，关于重复的代号编号时不让用户修改，因此无需在此支持不唯一的情况
                                // One log entry per updated Id, each written immediately through
                                // the user-center helper, independent of any business-database
                                // transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性值（支持非唯一值)。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="name">条件字段名。</param>
        /// <param name="values">条件字段值。</param>
        /// <param name="parameter">列与参数值。</param>
        /// <returns>影响的记录数。</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction is begun before the Id lookup, so the lookup and
                            // every update run on the same business connection and are committed
                            // or rolled back together.
                            dbHelperBusiness.BeginTransaction();
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Matches rows whose name column is one of values and returns their
                            // Ids; the updates below then apply the single parameter to each.
                            string[] ids = posParaSetManager.GetProperties(name, values, PosParaSetEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = posParaSetManager.GetUpdateLog(id, parameter);
                                returnValue += posParaSetManager.SetProperty(id, parameter);  // 由于业务特殊性，关于重复的代号编号时不让用户修改，因此无需在此支持不唯一的情况
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit comes only after every Id has been updated. A failure partway
                            // through skips this line and goes to the rollback in the catch.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes the business changes made so far. Log rows already
                            // written through the user-center helper are on a different connection
                            // and remain.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性值（支持非唯一值)。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="name">条件字段名。</param>
        /// <param name="values">条件字段值。</param>
        /// <param name="parameters">列与参数值。</param>
        /// <returns>影响的记录数。</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            string[] ids = null;
                            // When the condition column is the key, the values already are the
                            // Ids, so the lookup query is skipped. The comparison lower-cases
                            // name, so "Id" and "ID" take the shortcut too. A null name throws
                            // here.
                            if (name.ToLower() != "id")  // 主键查询优化
                            {
                                ids = posParaSetManager.GetProperties(name, values, PosParaSetEntity.FieldId);
                            }
                            else
                            {
                                // Converts each value to its string form and keeps nulls as null.
                                // For example, values {5, "a7", null} become ids {"5", "a7",
                                // null}, and each is passed to SetProperty unchanged.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                string log = posParaSetManager.GetUpdateLog(id, parameters);
                                returnValue += posParaSetManager.SetProperty(id, parameters);  // 由于业务特殊性，关于重复的代号编号时不让用户修改，因此无需在此支持不唯一的情况
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置数据。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="updateField">更新的字段名。</param>
        /// <param name="ids">主键数组。</param>
        /// <param name="updateValues">被更新的值数组。</param>
        /// <returns>影响的记录数。</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Ids and values are paired by position, so their counts must match.
                            // For example, 2 ids with 3 values throws before the transaction
                            // begins and before anything is written.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                                throw exception;
                            }
                            // Begun after the length check, so a mismatch never opens a
                            // transaction.
                            dbHelperBusiness.BeginTransaction();
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The i-th id gets the i-th value. With ids {"a","b"} and
                                // updateValues {"1","2"}, row a's updateField is set to "1" and
                                // row b's to "2".
                                string log = posParaSetManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                returnValue += posParaSetManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                i++;
                            }
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置数据,按代码操作。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="updateField">更新的字段名。</param>
        /// <param name="codes">代码数组。</param>
        /// <param name="updateValues">被更新的值数组。</param>
        /// <returns>影响的记录数。</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            dbHelperBusiness.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by code directly through the manager's KeyValuePair
                                // overload, with no Id lookup. updateValues[i] must exist for each
                                // code, or an IndexOutOfRangeException is thrown and everything is
                                // rolled back.
                                returnValue += posParaSetManager.SetProperty(new KeyValuePair<string, object>(PosParaSetEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // No GetUpdateLog is built here, so the log records only the code,
                                // the field and the new value, not the old one.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 取属性数组。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="fieldName">主匹配的字段名。</param>
        /// <param name="values">属性值数组。</param>
        /// <param name="targetField">返回的属性字段名。</param>
        /// <returns>属性数组。</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            string[] strArray = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Returns one value of targetField per matching row for rows whose
                            // fieldName is in values. Order and duplicates are whatever the
                            // manager returns.
                            strArray = posParaSetManager.GetProperties(fieldName, values, targetField);// 可以重表设计中获得列类型，处理分隔符
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strArray;
        }

        /// <summary>
        /// 取属性数组。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="whereParameters">条件集合。</param>
        /// <param name="targetField">获取的数组字段名。</param>
        /// <returns>属性数组。</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] strArray = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // The condition list is forwarded unchanged and the array returned as
                            // is. strArray stays null only if the call throws, and in that case
                            // the method rethrows anyway.
                            strArray = posParaSetManager.GetProperties(whereParameters, targetField);// 可以重表设计中获得列类型，处理分隔符
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strArray;
        }

        /// <summary>
        /// 新增实体。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="entity">实体。</param>
        /// <param name="statusCode">操作状态码。</param>
        /// <param name="statusMessage">操作状态说明。</param>
        /// <returns>新增的主键。</returns>
        public string Add(BaseUserInfo userInfo, PosParaSetEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Both out strings start empty, so statusCode has a value even before the manager
            // call. statusMessage is assigned only on success, which is the only path that returns
            // normally.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // The returned id is whatever key AddEntity produced or kept for the
                            // new row. No transaction is opened for this single insert.
                            id = posParaSetManager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            // The status message is looked up from the OKAdd code, so callers can
                            // show text without knowing the codes themselves.
                            statusMessage = posParaSetManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 更新实体。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="entity">实体。</param>
        /// <param name="statusCode">操作状态码。</param>
        /// <param name="statusMessage">操作状态说明。</param>
        /// <returns>影响的记录数。</returns>
        public int Update(BaseUserInfo userInfo, PosParaSetEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // The update description is taken before UpdateEntity runs, for the
                            // same reason as in SetProperty: it must describe the row before the
                            // change.
                            updateLog = posParaSetManager.GetUpdateLog(entity);
                            returnValue = posParaSetManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = posParaSetManager.GetStateMessage(statusCode);
                            // Logged only after the update returns, with the entity's Id and the
                            // description built above.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 置删除状态。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="id">记录主键。</param>
        /// <returns>影响的记录数。</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The delete is logged before it runs, so an entry exists even if SetDeleted
                    // then fails. The row is marked as deleted by the manager rather than removed
                    // here.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            returnValue = posParaSetManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 置删除状态。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="parameter">条件参数。</param>
        /// <returns>影响的记录数。</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in GetProperty02, a null parameter.Value throws NullReferenceException here,
            // before any connection or log entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Marks every row matching the single condition. The count returned is
                            // whatever the manager reports.
                            returnValue = posParaSetManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 置删除状态。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="parameters">条件参数。</param>
        /// <returns>影响的记录数。</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // The whole condition list goes to the manager in one call, and the
                            // same list text was logged just before.
                            returnValue = posParaSetManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 置删除状态。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="code">编号。</param>
        /// <returns>影响的记录数。</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Uses the code column as the condition, so all rows sharing that code
                            // are marked. Unlike the other SetDeleted overloads, the log is
                            // written after the change.
                            returnValue = posParaSetManager.SetDeleted(new KeyValuePair<string, object>(PosParaSetEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 新增一批实体。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="entities">实体数组。</param>
        /// <param name="statusCode">操作状态码。</param>
        /// <param name="statusMessage">操作状态说明。</param>
        /// <returns>新增的主键。</returns>
        public string BatchAdd(BaseUserInfo userInfo, PosParaSetEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            foreach (PosParaSetEntity entity in entities)
                            {
                                // id is overwritten on each pass, so only the key of the last
                                // inserted entity is returned. For example, three entities return
                                // the third one's key; an empty array returns "" with status
                                // OKAdd.
                                id = posParaSetManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            // Set inside the transaction but before commit. If the commit throws,
                            // the out values are not seen because the exception propagates.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = posParaSetManager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 更新一批实体。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="entities">实体数组。</param>
        /// <param name="statusCode">操作状态码。</param>
        /// <param name="statusMessage">操作状态说明。</param>
        /// <returns>影响的记录数。</returns>
        public int BatchUpdate(BaseUserInfo userInfo, PosParaSetEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            foreach (PosParaSetEntity entity in entities)
                            {
                                string updateLog = posParaSetManager.GetUpdateLog(entity);
                                // Counts are summed across entities. For example, three entities
                                // each updating one row return 3. An empty array returns 0 with
                                // status OKUpdate.
                                returnValue += posParaSetManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = posParaSetManager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量置删除状态。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="ids">主键数组。</param>
        /// <returns>影响的记录数。</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // All ids are logged in one entry before the transaction begins. A null ids
                    // array has already thrown at String.Join above.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            dbHelperBusiness.BeginTransaction();
                            // A single manager call marks every id inside one transaction, so
                            // either all are committed or the rollback below undoes them together.
                            returnValue = posParaSetManager.SetDeleted(ids);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量置删除状态,按代码操作。
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="codes">代码数组。</param>
        /// <returns>影响的记录数。</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            int returnValue = 0;
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            PosParaSetManager posParaSetManager = new PosParaSetManager(dbHelperBusiness, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so this
                            // lookup is not part of the transaction that the rollback undoes.
                            ids = posParaSetManager.GetProperties(PosParaSetEntity.FieldCode, codes, PosParaSetEntity.FieldId);

                            dbHelperBusiness.BeginTransaction();
                            returnValue = posParaSetManager.SetDeleted(ids);
                            dbHelperBusiness.CommitTransaction();
                            // Logged after the commit, listing the resolved Ids rather than the
                            // codes, so codes that matched nothing do not appear.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
    }
}
