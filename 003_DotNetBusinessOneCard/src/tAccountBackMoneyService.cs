/*
 * Serves the tAccountBackMoney table through a service class. It reads whole or paged tables,
 * single entities and single or multiple column values, and it writes column updates, inserts,
 * updates and logical deletes. Every public method follows the same path: start a debug timer,
 * write a text log line, open a helper on the user-center database, then open a second helper on
 * the business database and do the data work there, mostly through a tAccountBackMoneyManager
 * built over that business helper. Audit entries and exception records go through the user-center
 * helper, while rows are read and written only through the business helper. SetProperty04 and 05,
 * SetBatchProperties, SetBatchPropertiesByCode, BatchAdd, BatchUpdate, BatchSetDelete and
 * BatchSetDeleteByCodes wrap their work in a transaction on the business helper. Exceptions are
 * logged and rethrown to the caller.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Data;
    using DotNet.Utilities;
    using System.Collections.Generic;
    using System.Reflection;
    using System.ServiceModel;

    /// <summary>
    ///tAccountBackMoneyService
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tAccountBackMoneyService : MarshalByRefObject, ItAccountBackMoneyService, ItAccountBackMoneyServiceAuto
    {
        /// <summary>
        /// Service tag passed to every BaseLogManager audit entry in this class and written into
        /// most LogUtil lines, so changing it relabels this service's records in both logs.
        /// </summary>
        private string serviceName = "tAccountBackMoney";
        /// <summary>
        /// Connection string for the user-center database, read from BaseSystemInfo once, when the
        /// instance is constructed. The helper opened with it carries all audit entries and
        /// exception records, and a later change in BaseSystemInfo does not reach an instance that
        /// already exists.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database, captured the same way at construction.
        /// Every row this class reads or writes goes through a helper opened with this string.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 根据 数据表01
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            // The text log dereferences userInfo and joins values, so a null userInfo or a null
            // values array throws at or before this line, before either database is opened.
            // Example: fieldName Code with values {A,B} is logged as Code in (A,B).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table carrying the entity's table name. On success the manager's
            // result replaces it. On failure the exception leaves the method before this table is
            // returned.
            DataTable dataTable = new DataTable(tAccountBackMoneyEntity.TableName);

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try wraps both the user-center open and the whole business block. An
                // exception already logged by the inner catch is caught here again and gets a
                // second record before it reaches the caller.
                try
                {
                    // The user-center helper is opened first because the audit entry below and
                    // every exception record are written through it. If this open fails, no
                    // business work is attempted.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // In the read methods the audit entry is written before the business query, so
                    // the request is recorded even when the query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // A second, independent helper. Its type comes from BusinessDbType, chosen
                    // separately from UserCenterDbType, so the two databases need not use the same
                    // engine.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Returns the rows whose fieldName column equals any entry of values.
                            // This overload takes no sort from the caller and always orders by
                            // FieldSortCode.
                            dataTable = tAccountBackMoneyManager.GetDataTable(fieldName, values, tAccountBackMoneyEntity.FieldSortCode);
                            // The name is set again after the manager returns, so the result
                            // carries the entity's table name whatever the manager produced.
                            // DataTable serialization fails when TableName is empty, which matters
                            // when the table is returned to a service client.
                            dataTable.TableName = tAccountBackMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The user-center helper is still open here because it is closed only
                            // in the outer finally. That lets the business exception be recorded
                            // there before it is rethrown to the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure alike, and before the using block
                            // disposes the helper.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from the user-center open and from the audit write, as well
                    // as the rethrow from the inner catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs last, after the business helper is closed, so the user-center
                    // connection stays available for exception records throughout the business
                    // block.
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // EndDebug is reached only on the success path. A thrown exception leaves the method
            // before it, so debugStartTime is never passed on for a failed call.
            return dataTable;
        }

        /// <summary>
        /// 根据条件获取数据表 数据表02
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            // sort is logged as the caller gave it, before the default below replaces it, so a
            // null or empty sort shows as blank in this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode. Example: sort "" becomes
            // FieldSortCode, while any non-empty text is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tAccountBackMoneyEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tAccountBackMoneyEntity.TableName);

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // selectField and whereSql are handed to the manager unchanged,
                            // including when they are null. The parameter-list overload below is
                            // the form that carries conditions as name/value pairs.
                            dataTable = tAccountBackMoneyManager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tAccountBackMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 根据条件获取数据表 数据表03
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString renders the name/value list only for this log line.
            // The list itself goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                sort = tAccountBackMoneyEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tAccountBackMoneyEntity.TableName);

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Note the argument order: the manager takes selectField before
                            // parameters, which is the reverse of this method's own signature.
                            dataTable = tAccountBackMoneyManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tAccountBackMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 根据条件分页获取数据表 数据表04
        ///  group 分组
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            // No default is applied to sort here, unlike the non-paged overloads, so a null or
            // empty sort reaches DbLogic exactly as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(tAccountBackMoneyEntity.TableName);
            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // Paging calls DbLogic directly rather than the manager. It passes the
                            // table name and FieldId explicitly, plus group for a grouped query.
                            // recordCount is assigned only by this call, and when the call throws,
                            // the method exits through the catches without returning.
                            dataTable = DbLogic.GetDataTableByPage(helper, out recordCount, tAccountBackMoneyEntity.TableName, tAccountBackMoneyEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = tAccountBackMoneyEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 根据主键获取表 实体01
        /// </summary>
        public tAccountBackMoneyEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager returns an entity for the given id, so a caller must
            // be ready for whatever the manager yields on a miss.
            tAccountBackMoneyEntity entity = null;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            entity = tAccountBackMoneyManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 根据编号获取表 实体02
        /// </summary>
        public tAccountBackMoneyEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tAccountBackMoneyEntity entity = null;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Looks the row up by its Code column instead of the primary key. When
                            // several rows share a code, which one comes back is decided by the
                            // manager.
                            entity = tAccountBackMoneyManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 根据 Code 获取 Id 属性03
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Starting value only. It is replaced by whatever GetProperty returns, so for an
            // unknown code the caller receives the manager's result rather than necessarily this
            // empty string.
            string returnValue = String.Empty;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Reads the Id through the general GetProperty path, with the
                            // condition pair Code = code and target column FieldId. Example: code
                            // "C01" builds the pair (FieldCode, "C01") and returns that row's Id
                            // as a string.
                            returnValue = tAccountBackMoneyManager.GetProperty(new KeyValuePair<string, object>(tAccountBackMoneyEntity.FieldCode, code), tAccountBackMoneyEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据 Code 获取 Name 属性01
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string returnValue = String.Empty;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Same lookup shape as GetIdByCode. Only the column read back differs:
                            // FieldName instead of FieldId.
                            returnValue = tAccountBackMoneyManager.GetProperty(new KeyValuePair<string, object>(tAccountBackMoneyEntity.FieldCode, code), tAccountBackMoneyEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据 Id 获取 Name 属性02
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string returnValue = String.Empty;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // The condition is on FieldId, so this is the Id-keyed counterpart of
                            // GetNameByCode.
                            returnValue = tAccountBackMoneyManager.GetProperty(new KeyValuePair<string, object>(tAccountBackMoneyEntity.FieldId, Id), tAccountBackMoneyEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取属性 属性01
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnValue = String.Empty;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // targetField can be any column name the caller supplies and goes to
                            // the manager unchanged. The id is matched against FieldId.
                            returnValue = tAccountBackMoneyManager.GetProperty(new KeyValuePair<string, object>(tAccountBackMoneyEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取属性 属性02
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string,object> parameter, string targetField)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() throws NullReferenceException when Value is null, so a
            // null-valued condition fails here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue = String.Empty;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            returnValue = tAccountBackMoneyManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取属性 属性03
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue = String.Empty;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Several conditions are passed as one list, and how they are combined
                            // is up to the manager. Only one string comes back however many rows
                            // match.
                            returnValue = tAccountBackMoneyManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性 属性 属性01
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written at this point. The SetProperty methods write
                    // theirs only after the update has returned, with the change description
                    // attached.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // GetUpdateLog must stay ahead of SetProperty, so that any read it
                            // makes of the stored row happens before that row is changed.
                            string updateLog = tAccountBackMoneyManager.GetUpdateLog(id, parameters);
                            returnValue = tAccountBackMoneyManager.SetProperty(id, parameters);
                            // The audit entry carries the id and the change text and is written
                            // only after SetProperty returns. A failed update leaves only the
                            // exception records, with no audit entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性 属性 属性02 
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);

                            // The where pair is first reduced to a single id through GetProperty
                            // on FieldId, and the update is then keyed by that id. GetProperty
                            // returns one string, so only one row is updated even when
                            // whereParameter matches several.
                            string id = tAccountBackMoneyManager.GetProperty(whereParameter, tAccountBackMoneyEntity.FieldId);
                            string updateLog = tAccountBackMoneyManager.GetUpdateLog(id, parameters);
                            returnValue = tAccountBackMoneyManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性 属性 属性03
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);

                            // All matching ids are fetched first, then each row is described,
                            // updated and audited on its own inside the loop, and returnValue sums
                            // the per-id counts. Example: three ids each reporting 1 give 3. No
                            // matching ids give 0 and write no audit entry at all.
                            string[] ids = tAccountBackMoneyManager.GetProperties(whereParameters, tAccountBackMoneyEntity.FieldId);
                            // No transaction is begun in this method, unlike SetProperty04 and 05,
                            // so each per-id update is issued on its own.
                            foreach (string id in ids)
                            {
                                string updateLog = tAccountBackMoneyManager.GetUpdateLog(id, parameters);
                                returnValue += tAccountBackMoneyManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性 属性 属性04 
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // The transaction starts right after the open and before the id
                            // lookup, so the lookup and every update in the loop run on the helper
                            // that owns it.
                            helper.BeginTransaction();

                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Ids are the FieldId values of rows whose name column equals any
                            // entry of values. Each of those ids then receives the single update
                            // pair, and returnValue accumulates the counts.
                            string[] ids = tAccountBackMoneyManager.GetProperties(name, values, tAccountBackMoneyEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = tAccountBackMoneyManager.GetUpdateLog(id, parameter);
                                returnValue += tAccountBackMoneyManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit happens only after the whole loop. Any exception inside the
                            // loop goes to the catch, which rolls back every update made so far in
                            // this call.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback covers only the business helper. Audit entries already
                            // written in the loop went through userCenterDbHelper, which takes no
                            // part in this transaction.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性 属性 属性05 
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;

            //个人中心数据见授权

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            helper.BeginTransaction();

                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Filled by exactly one of the two branches below, and each gives one
                            // entry per row to update.
                            string[] ids = null;
                            // The comparison lowercases name, so "Id", "ID" and "id" all skip the
                            // lookup and use values directly as ids, while any other name is
                            // resolved to ids through GetProperties. Example: name "ID" with
                            // values {5, null} gives ids {"5", null}. Name "Code" with values
                            // {"A"} queries the ids whose Code is A.
                            if (name.ToLower() != "id")
                                ids = tAccountBackMoneyManager.GetProperties(name, values, tAccountBackMoneyEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // In the direct-id path every entry of values is used, including null
                            // ones, which reach GetUpdateLog and SetProperty as a null id.
                            foreach (string id in ids)
                            {
                                string updateLog = tAccountBackMoneyManager.GetUpdateLog(id, parameters);
                                returnValue += tAccountBackMoneyManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置批量属性 属性 属性06 
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // This start-of-batch audit entry is written before the length check and
                    // before any update, so it exists even when the batch is rejected.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);

                            // ids and updateValues are paired by position, so their lengths must
                            // match. A mismatch is logged and thrown before the transaction starts
                            // and before any row changes. The exception then passes through the
                            // inner and outer catches, and each of them logs it again.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exError = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exError);
                                throw exError;
                            }
                            // The transaction starts only after validation passes. All per-id
                            // updates below share it and are committed together.
                            helper.BeginTransaction();

                            // indexValue walks updateValues in step with the foreach over ids.
                            // Example: ids {"1","2"} with updateValues {"x","y"} set updateField
                            // to x on row 1 and to y on row 2.
                            int indexValue = 0;
                            foreach (string id in ids)
                            {
                                // The same single-pair update is built twice, once for
                                // GetUpdateLog and once for SetProperty. The log call comes first
                                // so that its read of the row precedes the write.
                                string updateLog = tAccountBackMoneyManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[indexValue]));
                                returnValue += tAccountBackMoneyManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[indexValue]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advanced last, after the update and its audit entry, so every
                                // use within one iteration refers to the same position.
                                indexValue += 1;
                            }
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据编号设置批量属性
        /// 影响行数。属性07
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);

                            // There is no length check here. updateValues is indexed by each
                            // code's position, so it needs at least as many entries as codes. A
                            // shorter array throws IndexOutOfRangeException inside the loop, and
                            // the catch rolls back the earlier updates. Extra values are simply
                            // not read.
                            helper.BeginTransaction();
                            int indexValue = 0;
                            foreach (string code in codes)
                            {
                                // The update is keyed directly by the Code pair, with no id lookup
                                // and no GetUpdateLog. The count the manager returns for each code
                                // is added to returnValue.
                                returnValue += tAccountBackMoneyManager.SetProperty(new KeyValuePair<string, object>(tAccountBackMoneyEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[indexValue]));
                                // Because no change description is built, the audit text records
                                // only the code, the field and the new value taken from
                                // updateValues at the current position.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[indexValue]);
                                indexValue += 1;
                            }
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据 数据数组01
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            //定义返回的返回
            string[] returnValue = null;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Returns the targetField values of rows whose fieldName is in values.
                            // SetProperty04, SetProperty05 and BatchSetDeleteByCodes use this same
                            // manager call, with FieldId as target, to turn other column values
                            // into ids.
                            returnValue = tAccountBackMoneyManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据条件获取属性数组 属性数组02
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValue = null;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // List-of-conditions variant. SetProperty03 uses the same manager call
                            // with FieldId as target to collect the ids it updates.
                            returnValue = tAccountBackMoneyManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }



        /// <summary>
        /// 新增实体01
        /// </summary>
        public string Add(BaseUserInfo userInfo, tAccountBackMoneyEntity entity, out string statusCode, out string statusMessage)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string returnValue = string.Empty;
            statusCode = string.Empty;
            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // The string AddEntity returns is both the method's return value and
                            // the Id written into the audit entry below.
                            returnValue = tAccountBackMoneyManager.AddEntity(entity);
                            // statusCode becomes OKAdd only after AddEntity returns, and
                            // statusMessage is the manager's text for that code. When an exception
                            // is thrown, neither out value reaches the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tAccountBackMoneyManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 修改实体02
        /// </summary>
        public int Update(BaseUserInfo userInfo, tAccountBackMoneyEntity entity, out string statusCode, out string statusMessage)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // The change description is built before UpdateEntity, so any read it
                            // makes of the stored row comes before the row is overwritten.
                            updateLog = tAccountBackMoneyManager.GetUpdateLog(entity);
                            returnValue = tAccountBackMoneyManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tAccountBackMoneyManager.GetStateMessage(statusCode);

                            // The audit entry is written only after UpdateEntity and the status
                            // lines succeed, and it keys the record by entity.Id together with the
                            // change text.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }



            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置删除状态 删除state 逻辑删除03
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // For SetDeleted and BatchSetDelete the audit entry comes before the business
                    // call, so the request is recorded even if the deletion then fails.
                    // SetDeletedByCode and BatchSetDeleteByCodes write theirs afterwards instead.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Every call to the manager's SetDeleted that takes a boolean in this
                            // class passes false, here and for the list and id-array forms below.
                            returnValue = tAccountBackMoneyManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置删除状态 删除state 逻辑删除04
        /// 影响行数
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // The single pair is wrapped in a one-element array so it goes through
                            // the manager's array overload, which takes no flag. A null
                            // parameter.Value has already thrown in the text log above.
                            returnValue = tAccountBackMoneyManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置删除状态 删除state 逻辑删除05
        /// 影响行数
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Passes the caller's list through with the same false flag used by
                            // the id overload.
                            returnValue = tAccountBackMoneyManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据编号设置设置删除状态 删除state 逻辑删除06
        /// 影响行数
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // The code is turned into a FieldCode pair and sent through the same
                            // array overload as SetDeleted(parameter), with no id lookup.
                            returnValue = tAccountBackMoneyManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tAccountBackMoneyEntity.FieldCode, code) });
                            // Written only after the deletion returns, so a failed deletion leaves
                            // no audit entry for this code.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 批量新增和更新 批量新增01
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tAccountBackMoneyEntity[] entities, out string statusCode, out string statusMessage)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            statusCode = string.Empty;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            // One transaction covers every AddEntity call. Either all entities are
                            // added, or on any exception the catch rolls all of them back.
                            helper.BeginTransaction();
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            foreach (tAccountBackMoneyEntity tAccountBackMoneyEntity in entities)
                            {
                                
                                // returnValue is overwritten on each pass, so the method returns
                                // the id of the last entity added, while each id gets its own
                                // audit entry. Example: three entities return only the third one's
                                // id. An empty entities array returns string.Empty but still
                                // reports OKAdd.
                                returnValue = tAccountBackMoneyManager.AddEntity(tAccountBackMoneyEntity);
                                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                                
                                
                            }
                            // Status is set after the loop but before the commit. If
                            // CommitTransaction throws, the method exits with the exception and
                            // these out values never reach the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tAccountBackMoneyManager.GetStateMessage(statusCode);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量修改实体实体 批量更新02
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tAccountBackMoneyEntity[] entities, out string statusCode, out string statusMessage)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;

            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            helper.BeginTransaction();
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Each entity's change description is taken before its update, and its
                            // audit entry is written after it.
                            foreach (tAccountBackMoneyEntity tAccountBackMoneyEntity in entities)
                            {
                                string logMessage = tAccountBackMoneyManager.GetUpdateLog(tAccountBackMoneyEntity);
                                // Unlike BatchAdd, the results are summed. Example: entities whose
                                // updates report 1, 1 and 0 return 2.
                                returnValue += tAccountBackMoneyManager.UpdateEntity(tAccountBackMoneyEntity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + tAccountBackMoneyEntity.Id + "，" + logMessage);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tAccountBackMoneyManager.GetStateMessage(statusCode);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置删除状态 删除state 逻辑删除07
        /// 影响行数
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            //个人中心数据见授权
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry listing all ids is written before the deletion begins, so it
                    // remains even if the transaction is later rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // The transaction begins after the manager is built. The manager was
                            // created over this same helper, so its calls go through the helper
                            // that owns the transaction.
                            helper.BeginTransaction();
                            // One manager call with the whole id array, made inside the
                            // transaction. The count it returns is the method's result.
                            returnValue = tAccountBackMoneyManager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据多个编号
        /// 设置删除状态 删除state 逻辑删除08
        /// 影响行数
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            //调试：方法执行的开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            //个人中心数据见授权
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(this.BusinessDbConnection);
                            tAccountBackMoneyManager tAccountBackMoneyManager = new tAccountBackMoneyManager(helper, userInfo);
                            // Codes are resolved to ids before BeginTransaction, so this lookup
                            // runs outside the transaction that covers the deletion.
                            ids = tAccountBackMoneyManager.GetProperties(tAccountBackMoneyEntity.FieldCode, codes, tAccountBackMoneyEntity.FieldId);
                            helper.BeginTransaction();
                            returnValue = tAccountBackMoneyManager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                            // Written after the commit, and it lists the resolved ids rather than
                            // the codes, so its count can differ from the number of codes the
                            // caller sent.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            //调试：结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
    }
}
