/*
 * Exposes the ticketmoneylog table as a WCF service, marked with ServiceBehavior, offering row
 * reads, single-column lookups, property updates, inserts, updates and delete-flag operations.
 * Every public method takes the same path. It calls StartDebug and writes one LogUtil text line.
 * It opens a user-center connection that carries the audit entry and any exception records, then a
 * business connection on which the work is done by a new ticketmoneylogManager, or by DbLogic for
 * paging. Both connections are closed in finally blocks before EndDebug. The only instance state
 * is the service name and the two connection strings read from BaseSystemInfo when the object is
 * created, so no connection or manager outlives a call. Every multi-row writer except
 * SetProperty03 runs its business writes in one transaction, and the audit entries stay outside
 * it.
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
    /// 数据服务契约。
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class ticketmoneylogService : MarshalByRefObject, IticketmoneylogService, IticketmoneylogServiceAuto
    {
        /// <summary>
        /// 服务的名称
        /// </summary>
        private string serviceName = "ticketmoneylog";

        /// <summary>
        /// 用户中心数据库连接字符
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接字符
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取数据表。
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值:范围;数据:值1,值2,...</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a value that EndDebug takes back at the end. EndDebug sits after
            // both using blocks, so it runs only when no exception escapes, and failed calls leave
            // no end record. This overload selects rows whose fieldName equals any entry of values
            // and orders them by the entity's sort-code field.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException when values is null, so a null array fails
            // here, before any connection is opened. With fieldName "Id" and values {"1","2"} the
            // text line reads "Id in (1,2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // This empty table is only a placeholder that the manager's result replaces. Every
            // failure path rethrows, so the placeholder itself is never returned.
            DataTable result = new DataTable(ticketmoneylogEntity.TableName);
            // The user-center connection is opened first and wraps the business one because the
            // audit entry and every exception record are written through it, including records for
            // failures that happen on the business side.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The connection string was copied from BaseSystemInfo into a readonly field
                    // when this service object was built, so a later change to that setting is not
                    // seen by an existing instance.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // In read methods the audit entry is written before the query runs, so an
                    // entry exists even for a read that fails afterwards.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A second helper is created for the business database type, which is
                    // configured separately from the user-center type. The manager is built on
                    // this helper only.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection string was likewise captured once, at
                            // construction.
                            dbHelper.Open(this.BusinessDbConnection);
                            // A new manager is created on the freshly opened helper in every call,
                            // so no manager or open connection is shared between calls on this
                            // instance.
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // The sort field is fixed to the entity's sort code, so callers of
                            // this overload cannot change the order.
                            result = manager.GetDataTable(fieldName, values, ticketmoneylogEntity.FieldSortCode);
                            // The table name is set again on whatever the manager returned,
                            // because a DataTable sent back from a WCF operation needs a non-empty
                            // TableName to serialize, and this keeps it equal to the entity's
                            // table name.
                            result.TableName = ticketmoneylogEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A business-side failure is recorded here and rethrown into the outer
                            // catch, which records it again, so one failure yields two exception
                            // records.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs in finally whether or not the query succeeded, and the
                            // using block then disposes the helper too.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This outer catch receives failures of the user-center Open or the audit
                    // write, as well as exceptions rethrown from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Reached only on success. A thrown exception skips this line and the return.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取数据表（方法 2）。
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="selectField">输出字段;为null时，返回所有字段，多个字段用逗号分隔</param>
        /// <param name="whereSql">限制条件</param>
        /// <param name="sort">排序字段</param>
        /// <returns>符合输入条件的数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same flow as the first overload, but the caller supplies the select list, a raw
            // where clause and the sort text, which go to the manager exactly as given apart from
            // the sort default below.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code field. A call that supplies only
            // userInfo therefore reaches the manager with selectField null, whereSql null and sort
            // set to that field.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ticketmoneylogEntity.FieldSortCode;
            }

            DataTable result = new DataTable(ticketmoneylogEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The label "获取数据表02" is what distinguishes this overload's audit entries from
                    // the other two GetDataTable overloads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same serialization reason as in the first overload.
                            result.TableName = ticketmoneylogEntity.TableName;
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
            // Timing ends only when the read completed without an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取数据表（方法 3）。
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="parameters">参数表</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">Sort</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Like the second overload, except the condition is a list of field/value pairs handed
            // to the manager instead of SQL text. ParametersToString only renders that list for
            // the text line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the second overload: an explicit non-empty sort wins, and anything
            // else becomes the sort-code field.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ticketmoneylogEntity.FieldSortCode;
            }

            DataTable result = new DataTable(ticketmoneylogEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // The manager's argument order differs from this method's signature:
                            // selectField comes first, then the parameter list, then sort.
                            result = manager.GetDataTable(selectField, parameters, sort);
                            result.TableName = ticketmoneylogEntity.TableName;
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
            return result;
        }

        /// <summary>
        /// 分页获取数据表01。
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页次</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">输出字段，为null时，返回所有字段，多个字段用逗号分隔</param>
        /// <param name="whereSql">限制条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize,
            string selectField = null, string whereSql = null, string group = null)
        {
            // Paging goes straight to DbLogic.GetDataTableByPage with the table name and the Id
            // field, so no ticketmoneylogManager is created here. recordCount is whatever DbLogic
            // writes to its out parameter.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unlike the GetDataTable overloads, this method does not default a null or empty
            // sort; it reaches DbLogic exactly as passed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable result = new DataTable(ticketmoneylogEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // pageIndex, pageSize, selectField, whereSql and group are forwarded
                            // without any checks in this method. If DbLogic throws, the method
                            // exits by exception, so recordCount needs no value on that path.
                            result = DbLogic.GetDataTableByPage(dbHelper, out recordCount, ticketmoneylogEntity.TableName, ticketmoneylogEntity.FieldId
                                , sort, pageIndex, pageSize, selectField, whereSql, group);
                            result.TableName = ticketmoneylogEntity.TableName;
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
            return result;
        }

        /// <summary>
        /// 取实体01，获取实体 Id。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="id">需要查找实体的 Id</param>
        /// <returns>ticketmoneylogEntity 对象实体</returns>
        public ticketmoneylogEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Looks up one row by id through the manager and returns whatever the manager's
            // GetEntity gives back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
            + "，方法：取实体01，获取实体 Id：" + id);
            // The null start value is returned only if the manager itself returns null, since any
            // exception replaces the return.
            ticketmoneylogEntity result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Logged as "取实体01" before the lookup, so every attempt is audited, found or
                    // not.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            result = manager.GetEntity(id);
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
            return result;
        }

        /// <summary>
        /// 根据code获取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public ticketmoneylogEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the row is located by its code through the manager's
            // GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            ticketmoneylogEntity result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit label "按编号取实体" is fixed text. The code value itself appears only
                    // in the LogUtil line above.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            result = manager.GetEntityByCode(code);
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
            return result;
        }

        /// <summary>
        /// 根据 Code 取 Id。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="code">Code 属性</param>
        /// <returns>找到返回 Id，否则返回 null</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Uses the manager's single-pair GetProperty with the condition FieldCode equal to
            // code, asking for the FieldId column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // The empty-string start value is always overwritten when the lookup returns, so for
            // an unknown code the caller receives whatever the manager's GetProperty yields for no
            // match.
            string result = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // Example: code "C01" asks for the Id of the row whose code field
                            // equals "C01".
                            result = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneylogEntity.FieldCode, code), ticketmoneylogEntity.FieldId);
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
            return result;
        }

        /// <summary>
        /// 根据code取targetField对应字段值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>获取targetField</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup shape as GetIdByCode, but it returns the FieldName column of the row
            // whose FieldCode equals code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // Only the condition pair and the target field differ from
                            // GetIdByCode. Changing either argument changes which column is
                            // matched or returned.
                            result = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneylogEntity.FieldCode, code), ticketmoneylogEntity.FieldName);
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
            return result;
        }

        /// <summary>
        /// 根据Id取targetField对应字段值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">编号</param>
        /// <returns>获取targetField</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Here the condition is FieldId equal to the Id parameter and the returned column is
            // FieldName, making this the id-keyed counterpart of GetNameByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // The parameter is named Id with a capital letter but is used exactly
                            // like the lowercase id in GetProperty below.
                            result = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneylogEntity.FieldId, Id), ticketmoneylogEntity.FieldName);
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
            return result;
        }

        /// <summary>
        /// 获取属性值 01。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">需要获取的字段名</param>
        /// <returns>找得到返回属性值，否则返回 null</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Returns the targetField column of the row whose FieldId equals id. targetField is
            // passed through unchecked, so it must name a column the manager can read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string result = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // Same pair-based manager call as the name lookups, with the caller
                            // choosing the column.
                            result = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneylogEntity.FieldId, id), targetField);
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
            return result;
        }

        /// <summary>
        /// 获取属性 02。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">需要获取的字段名</param>
        /// <returns>找得到返回值，否则返回 null</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // The caller supplies the whole condition pair. KeyValuePair is a struct and cannot be
            // null; a default pair has a null Key and Value, which concatenate as empty text in
            // the log line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value 
                + "，获取数据列：" + targetField);

            string result = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // The pair and target field go to the manager unchanged.
                            result = manager.GetProperty(parameter, targetField);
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
            return result;
        }

        /// <summary>
        /// 获取属性 03。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">需要获取的字段名</param>
        /// <returns>找到返回属性值，否则返回 null</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Accepts several condition pairs and passes the list straight to the manager, which
            // combines them into one lookup for a single targetField value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) 
                + "，获取数据列：" + targetField);

            string result = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // The list is forwarded as is; this method neither copies nor
                            // validates it.
                            result = manager.GetProperty(parameters, targetField);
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
            return result;
        }

        #region 设置属性值decimal SetProperty(1)
        /// <summary>
        /// 根据id设置对应的值。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="id">要设置属性的实体Id</param>
        /// <param name="parameters">KeyValuePair<string, object>：name字段新值键值对列表</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the row with the given id. Unlike the read methods, no audit entry is
            // written up front; the single entry is added only after SetProperty returns, and it
            // carries the change description.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")："
                + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so anything it reads from the
                            // row is read before the write. Placing it after would let it see the
                            // new values already applied.
                            string log = manager.GetUpdateLog(id, parameters);
                            // No transaction is opened, so this single update stands on its own.
                            result = manager.SetProperty(id, parameters);
                            // If the update throws, this line is skipped. A failed write therefore
                            // leaves only exception records and no audit entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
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
            return result;
        }

        /// <summary>
        /// 根据条件更新字段信息。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="whereParameter">条件参数KeyValuePair<string, object>：字段名，值</param>
        /// <param name="parameters">KeyValuePair<string, object>：字段名、更新值</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves the condition to one id first, then updates through the id-based manager
            // SetProperty. GetProperty returns a single string, so only that one row changes even
            // when several rows match whereParameter; SetProperty03 is the overload that updates
            // every match.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // Example: whereParameter (Code, "C01") gives the FieldId of the row
                            // the manager returns for that code, and that id is both updated and
                            // named in the audit text.
                            string id = manager.GetProperty(whereParameter, ticketmoneylogEntity.FieldId);
                            string log = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);

                            // The audit text pairs the resolved id with the pre-update description
                            // built just above.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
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
            return result;
        }

        /// <summary>
        /// 根据条件更新字段信息。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="whereParameters">KeyValuePair<string, object>：字段名、值条件</param>
        /// <param name="parameters">KeyValuePair<string, object>：字段名、更新值</param>
        /// <returns>返回 0</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Looks up every matching id with GetProperties and updates them one at a time, adding
            // each returned count to result. Example: two matching ids each reporting 1 give 2.
            // With no match the loop never runs and 0 is returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            string[] ids = manager.GetProperties(whereParameters, ticketmoneylogEntity.FieldId);

                            // No transaction is opened here, so ids updated before a failing one
                            // keep their new values while the exception propagates. Each id gets
                            // its own update log and audit entry.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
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
            return result;
        }

        /// <summary>
        /// 根据条件更新字段信息。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="name">字段名</param>
        /// <param name="values">范围数据数组，一般为Id集合</param>
        /// <param name="parameter">参数</param>
        /// <returns>返回 0</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Finds the ids whose name field holds any of values, then applies the single pair to
            // each of them inside one business transaction. The returned value is the sum of the
            // per-id counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // String.Join over a null values array throws ArgumentNullException here, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（"
                + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and all
                            // updates share it. CommitTransaction runs only after the last id, and
                            // any exception leads to RollbackTransaction instead.
                            dbHelper.BeginTransaction();
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            string[] ids = manager.GetProperties(name, values, ticketmoneylogEntity.FieldId);

                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // Audit entries go through the user-center connection, which is
                                // not part of the business transaction. Entries written for
                                // earlier ids therefore remain when the business updates are
                                // rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolling back first undoes every update made in this call before the
                            // failure is recorded and rethrown.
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
            return result;
        }

        /// <summary>
        /// 根据条件更新字段信息。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="name">字段名</param>
        /// <param name="values">范围数据数组，一般为Id</param>
        /// <param name="parameters">key为字段名，值为更新值集合</param>
        /// <returns>返回 0</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as SetProperty04, but each row receives a list of pairs, and the id lookup is
            // skipped when the values already are ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            string[] ids = null;
                            // ToLower makes the test case-insensitive: "Id", "ID" and "id" take
                            // the else branch, while any other name queries the table. A null name
                            // throws NullReferenceException here, inside the transaction, and is
                            // rolled back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, ticketmoneylogEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Example: name "ID" with values {5, "7", null} gives ids
                            // {"5","7",null} with no database read. The null entry stays null and
                            // is still passed to GetUpdateLog and SetProperty.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // All ids are committed together, so either every listed row gets the
                            // new values or, on an exception, none of them do.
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
            return result;
        }

        /// <summary>
        /// 设置批量属性。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="ids">源键值数组</param>
        /// <param name="updateField">目标属性</param>
        /// <param name="updateValues">目标键值数组</param>
        /// <returns>返回 0</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids and updateValues by position, so ids[i] gets updateField set to
            // updateValues[i]. Example: ids {"a","b"} with updateValues {"x","y"} sets a to x and
            // b to y, and returns the sum of the two counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text line, so a null ids or updateValues throws
            // ArgumentNullException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The start entry is written before anything else, so it is recorded even when
                    // the length check below fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // Lengths are compared before the transaction starts and before any
                            // update. {"a","b"} with {"x"} gives 2 against 1 and throws. That
                            // exception is recorded here and again as it leaves through the catch
                            // blocks.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            dbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. It is
                            // incremented only after both uses in the loop body, which keeps each
                            // value aligned with its id.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The update log is built from the same single pair that the next
                                // line writes, and before that write happens.
                                string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                i++;
                            }
                            // Commit comes only after every pair is written, so one failing id
                            // undoes the whole batch on the business side.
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
            return result;
        }

        /// <summary>
        /// 设置批量属性（按Code对应更新）。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">目标属性</param>
        /// <param name="updateValues">目标键值数组</param>
        /// <returns>返回 0</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Like SetBatchProperties, but each element is addressed by code through the manager's
            // SetProperty overload that takes a condition pair and a value pair. There is no id
            // lookup and no GetUpdateLog step.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // There is no length check. If updateValues is shorter than codes,
                            // updateValues[i] throws IndexOutOfRangeException, which rolls back
                            // the updates already made; extra updateValues entries are ignored.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Whatever count the manager returns for each code is added to
                                // result, so a code that matches several rows can contribute more
                                // than 1.
                                result += manager.SetProperty(new KeyValuePair<string, object>(ticketmoneylogEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text carries the code, the field and the new value but
                                // no before-state, since no update log is built here.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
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
            return result;
        }
        #endregion

        #region 获取属性值decimal GetProperties(2)
        /// <summary>
        /// 获取属性数组 01。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值集合</param>
        /// <param name="targetField">需要获取的字段名</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField value of each row whose fieldName is among values. The array
            // comes straight from the manager, and this method adds nothing to it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array makes string.Join throw ArgumentNullException here, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // result has no initial value. The compiler accepts this because every path that
            // reaches the return passes through the assignment, and every other path throws.
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            result = manager.GetProperties(fieldName, values, targetField);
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
            return result;
        }

        /// <summary>
        /// 获取属性数组 02。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="whereParameters">条件参数键值对列表</param>
        /// <param name="targetField">需要获取的字段名</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // The list form of GetProperties: all condition pairs go to the manager, which returns
            // the targetField values of the matching rows as an array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // Only the text line renders the conditions; the audit entry holds
                            // just the label "取多属性02".
                            result = manager.GetProperties(whereParameters, targetField);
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
            return result;
        }
        #endregion

        /// <summary>
        /// 添加实体。
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, ticketmoneylogEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the id produced by AddEntity. statusCode and
            // statusMessage are filled only when the insert succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode is cleared up front, but statusMessage is assigned only after the insert.
            // That is allowed because every path that skips it ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            result = manager.AddEntity(entity);
                            // The status code is the string form of StatusCode.OKAdd, and the
                            // message text is looked up from that string by the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Logged after the insert so the audit text can include the new id; a
                            // failed insert leaves no audit entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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
            return result;
        }

        /// <summary>
        /// 更新实体。
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, ticketmoneylogEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the count from UpdateEntity, setting the OKUpdate
            // status and its message on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            string log = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // The change description is taken before UpdateEntity runs, so it is
                            // read while the row still holds its old values.
                            log = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // The audit entry combines the entity's Id with that pre-update
                            // description.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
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
            return result;
        }

        /// <summary>
        /// 设置删除状态 01。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="id">需要删除实体的 Id</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row by id through the manager's SetDeleted(id, false). The audit entry,
            // which includes the id, is written before the business call, so it exists even if the
            // call fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
            + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // The count is whatever the manager's SetDeleted returns for this id.
                            result = manager.SetDeleted(id, false);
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
            return result;
        }

        /// <summary>
        /// 设置删除状态。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Wraps the single condition pair in a one-element array, so it reaches the same
            // array-taking manager SetDeleted that SetDeletedByCode uses.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
            + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value );
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The condition text is built from Key and Value directly, and is logged
                    // before the business call.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
            return result;
        }

        /// <summary>
        /// 设置删除状态 03。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Passes the whole list, together with false, to a list-taking manager SetDeleted.
            // This is a different manager overload from the one SetDeleted02 uses.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
            + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit text reuses the ParametersToString rendering of the list, matching
                    // the text line.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            result = manager.SetDeleted(parameters, false);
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
            return result;
        }

        /// <summary>
        /// 根据编号设置删除状态。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="code">Code 属性</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Builds the condition FieldCode = code and reuses the one-element array form. Unlike
            // SetDeleted01 to 03, the audit entry is written after the call returns, so a failed
            // call leaves no audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
            + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(ticketmoneylogEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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
            return result;
        }

        /// <summary>
        /// 批量添加实体。
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, ticketmoneylogEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Adds each entity inside one business transaction. result is overwritten on every
            // pass, so only the id of the last inserted entity is returned. Example: three
            // entities give back the third new id. An empty array skips the loop, returns
            // string.Empty, and still reports OKAdd.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction starts before the loop, so a null entities array,
                            // which makes the foreach throw, is caught and rolled back like any
                            // other failure.
                            dbHelper.BeginTransaction();
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            foreach (ticketmoneylogEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // Per-entity audit entries go through the user-center connection
                                // and are not undone by a rollback of the inserts.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set before the commit. If the commit itself throws,
                            // the method ends with the exception rather than returning these
                            // values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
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
            return result;
        }

        /// <summary>
        /// 批量更新实体。
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, ticketmoneylogEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity inside one transaction and returns the summed counts. log holds
            // only the current entity's description and is overwritten on each pass.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            string log = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            foreach (ticketmoneylogEntity entity in entities)
                            {
                                // Each description is built before that entity's UpdateEntity, so
                                // it sees the row before this call changed it.
                                log = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit comes after all entities. One failing entity rolls back every
                            // update in the batch.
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
            return result;
        }

        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="ids">需要删除的 Id 集合</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Hands the whole id array to the manager's SetDeleted in a single call inside a
            // transaction. The audit entry listing all ids is written before that call, so it
            // exists even if the call fails and is rolled back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on a null ids array throws ArgumentNullException here, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
            + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // One manager call covers every id, so the returned count is the
                            // manager's total for the whole array.
                            result = manager.SetDeleted(ids, false);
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
            return result;
        }

        /// <summary>
        /// 根据编号批量设置删除状态。
        /// </summary>
        /// <param name="userInfo">登录用户 Id</param>
        /// <param name="codes">需要删除的编号集合</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Translates codes to ids first, then marks those ids with one SetDeleted call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
            + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneylogManager manager = new ticketmoneylogManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it is not part of the
                            // transaction; only the SetDeleted call is.
                            ids = manager.GetProperties(ticketmoneylogEntity.FieldCode, codes, ticketmoneylogEntity.FieldId);
                            dbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // The audit entry lists the resolved ids rather than the codes, and it
                            // is written after the commit, so a rolled-back call leaves none.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
            // Returns the manager's count for the ids found, which can be lower than the number of
            // codes passed in.
            return result;
        }
    }
}
