/*
 * Serves card-table reads and writes as a WCF service, plus related writes to ticket-sale,
 * premake, stock and order tables. Each call opens its own connections. Most methods follow one
 * shape. They trace the call and open the user-center database for audit and exception logs. Then
 * they open the business database, build a table manager on it, do the work, and close both
 * connections in finally blocks. Multi-row and multi-table writes wrap the business work in one
 * transaction, committed at the end or rolled back on an exception. The premake group uses only
 * the business connection and reports failure through status out-parameters instead of throwing.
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
    /// 票卡库存
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class cardService : MarshalByRefObject, IcardService, IcardServiceAuto
    {
        #region 构造函数

        /// <summary>
        /// Needs no setup: connection strings come from the field initializers, and each operation
        /// creates and disposes its own helpers, so an instance keeps no per-call state between
        /// requests.
        /// </summary>
        public cardService()
        {
        }

        #endregion

        #region 服务名称设置

        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "card";

        #endregion

        #region 数据库连接设置
        /// <summary>
        /// Connection string for the user-center database, which most operations open for audit and
        /// exception logging and which GetCardnoByPeopleID and GetDataTableBySql also query. Being
        /// a readonly field with an initializer, it is read from BaseSystemInfo when the instance
        /// is constructed and does not follow later changes to that setting for this instance.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Connection string for the business database that holds the card table and the related
        /// tables, captured at construction in the same way as the user-center string.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion

        #region IWCFCorresponding 成员

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件列值</param>
        /// <returns>数据集</returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes back at the end. EndDebug sits
            // after the using block, so it runs only when the call returns normally, not when an
            // exception propagates.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both userInfo and values must be non-null. RealName is read here, and string.Join
            // throws ArgumentNullException on a null array, both before any database is touched.
            // Example: fieldName Code with values {"A1","A2"} traces the condition as Code in
            // (A1,A2).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dataTable = new DataTable(cardEntity.TableName);
            // The user-center helper is opened first and stays open around the business work,
            // because exceptions raised inside the inner block are written to the exception log
            // through it.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The access entry is written before the query runs, so a log row exists even
                    // when the query itself later fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block. Its finally
                    // closes it before the outer finally closes the user-center helper, so
                    // connections are released in the reverse order of opening.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // Asks the manager for rows whose fieldName column equals any of the
                            // given values, ordered by the entity's sort-code field.
                            dataTable = manager.GetDataTable(fieldName, values, cardEntity.FieldSortCode);
                            // The returned table is renamed to the entity table name, so every
                            // table reader in this service hands back tables named the same way
                            // regardless of what the manager produced.
                            dataTable.TableName = cardEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The failure is recorded through the still-open user-center helper
                            // and then rethrown. The caller still receives the exception, and
                            // IncludeExceptionDetailInFaults on the class lets WCF carry its
                            // details in the fault.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close sits in finally so it runs on success and failure alike; the
                            // enclosing using then disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据集</returns>
         public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The raw whereSql and sort texts are written into the trace line exactly as received,
            // so the trace shows the condition the manager will run.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column, so the manager
            // always receives a sort column. GetDataTableByPage does not apply this default.
            if (string.IsNullOrEmpty(sort))
            {
                sort = cardEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(cardEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // selectField and whereSql are handed on as given. When they are null,
                            // the optional-parameter defaults, it is up to the manager how to
                            // treat them.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = cardEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="parameters">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据集</returns>
         public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key/value conditions only for the trace
            // line. The list itself is what the manager receives.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                sort = cardEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(cardEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // The argument order differs from this method's signature: the manager
                            // takes selectField first, then the conditions, then sort.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = cardEntity.TableName;
                        
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 根据分页数获取数据集
        /// </summary>
        /// <param name="recordCount">总记录数</param>
        /// <param name="selectField">返回DataTable的字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页</param>
        /// <param name="pageSize">分页记录数</param>
        /// <returns>数据集</returns>
        public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unlike the other table readers, no default sort is substituted, so sort reaches the
            // paging query exactly as the caller passed it, null included.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(cardEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic directly rather than cardManager, with
                            // the table name and the Id field passed as the key column. The call
                            // also fills recordCount with the total record count, which the caller
                            // needs to work out the number of pages. Because the out parameter is
                            // set only by this call, any exception before it leaves the method by
                            // throwing.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, cardEntity.TableName, cardEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = cardEntity.TableName;
                           
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
	
      	/// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>DotNet.Business.OneCard.cardEntity</returns>
       public cardEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the id is traced; the returned entity is not logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01" + "，获取实体 Id：" + id);
            cardEntity entity = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // Whatever the manager returns for the id is passed straight back.
                            // This method adds no not-found handling, so entity is exactly what
                            // GetEntity produced.
                            entity = manager.GetEntity(id);
                           
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>DotNet.Business.OneCard.cardEntity</returns>
        public cardEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            cardEntity entity = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // Looks the entity up through the manager's code-based lookup instead
                            // of by Id; the result is returned unchanged.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 根据编号取编号值
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>编号值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string id;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // Uses the Code column as a single equality condition and reads back
                            // the Id column as one string value.
                            id = manager.GetProperty(new KeyValuePair<string, object>(cardEntity.FieldCode, code), cardEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

		/// <summary>
        /// 根据编号取名称
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // Same single-condition lookup as GetIdByCode, but reads the Name
                            // column instead of the Id.
                            name = manager.GetProperty(new KeyValuePair<string, object>(cardEntity.FieldCode, code), cardEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 根据Id取名称
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // The condition is on the Id column here; the Name column is read
                            // back.
                            name = manager.GetProperty(new KeyValuePair<string, object>(cardEntity.FieldId, Id), cardEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 根据ID取一个列的值
        /// </summary>
        /// <param name="id">编号Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>一个列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // targetField is any column name the caller chooses. It is passed unchecked to the
            // manager, which reads that column for the row whose Id equals id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性01",MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(cardEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }

        /// <summary>
        /// 根据条件取出一个列的值
        /// </summary>
        /// <param name="parameter">判断参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>一个列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null, because ToString is called on it for the trace
            // line. A null value throws NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性02",MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // The single key/value pair is used as the equality condition, and the
                            // manager returns one value of targetField as a string.
                            propertyValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }

        /// <summary>
        /// 根据条件取出一个列的值
        /// </summary>
        /// <param name="parameters">判断条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>一个列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole list is traced as one condition. A null list is passed to
            // ParametersToString as is.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性03",MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // All pairs in the list go to the manager together as the condition
                            // for reading one value of targetField.
                            propertyValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }

        /// <summary>
        /// 根据编号设置一个列的值
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameters">，设置列参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // No access entry is written up front in the SetProperty overloads. Their audit
            // entries are added only after each update succeeds and carry a description of the
            // change.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id +")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // The change description is built before SetProperty runs, so anything
                            // it reads from the stored row reflects the values before this update.
                            string log = manager.GetUpdateLog(id, parameters);
                            // The manager's affected-row count for this id becomes the return
                            // value. No transaction is begun, so this single update stands on its
                            // own.
                            returnValue = manager.SetProperty(id , parameters);
                            // Written through the user-center helper after the business write, so
                            // a failed update leaves no audit entry.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性01",MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置一个列的值
        /// </summary>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // The single condition is first reduced to one Id value through
                            // GetProperty, and only rows with that Id are updated. To update every
                            // row matching a set of conditions, SetProperty03 resolves all of
                            // them.
                            string id = manager.GetProperty(whereParameter, cardEntity.FieldId);
                            // The log is built for the resolved Id before the write, in the same
                            // order as SetProperty01.
                            string log = manager.GetUpdateLog(id, parameters);
                            returnValue = manager.SetProperty(id , parameters);
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性02",MethodBase.GetCurrentMethod(), "更新(Id:"+ id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置一个列的值
        /// </summary>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // GetProperties returns every matching Id, and each is logged, updated
                            // and audited separately. returnValue sums the per-row counts, so
                            // three matched ids each updating one row return 3.
                            string[] ids = manager.GetProperties(whereParameters, cardEntity.FieldId);
                            // No transaction is begun in this overload. SetProperty04 and
                            // SetProperty05 wrap the same loop in one.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性03",MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置一个列的值
        /// </summary>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件列值</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Begun before the Id lookup, so the lookup, every update and the
                            // commit share one transaction. An exception anywhere in the loop
                            // leads to a rollback of all rows updated so far in this call.
                            dbHelper.BeginTransaction();
                            #region 更新逻辑
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // name is a column and values its accepted values. Every row whose
                            // name column equals any value is resolved to its Id before updating.
                            string[] ids = manager.GetProperties(name, values, cardEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameter);
                                returnValue += manager.SetProperty(id, parameter);
                                // Audit entries go through the user-center connection, which is
                                // outside the business transaction. A later rollback does not
                                // remove entries already added for earlier ids.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性04",MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + log);
                            }
                            #endregion
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback comes before logging, so the business changes are
                            // undone even if writing the exception log fails.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置一个列的值
        /// </summary>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件列值</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            #region 更新逻辑
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            string[] ids = null;
                            // The column name is lowered and compared with "id", so "Id", "ID" and
                            // "id" all skip the lookup and take the values as Ids directly. Any
                            // other name resolves Ids through GetProperties. A null name throws
                            // NullReferenceException inside the transaction.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, cardEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Example: name "ID" with values {12, null} gives ids {"12", null},
                            // and the null entry goes to GetUpdateLog and SetProperty as is. With
                            // name "Code" and values {"A","B"}, ids are whatever GetProperties
                            // finds, which may be fewer or more than two.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                // Counts are summed across ids and committed together at the end.
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性05",MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + log);
                            }
                            #endregion
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量更新特定列的数据
        /// </summary>
        /// <param name="ids">Id数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">和更新列一一对应的值数组,按数组下标一一对应</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the trace, so neither may be null. The trace pairs them
            // only visually; the pairing by index happens in the loop below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues)+ "）");
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // A start entry is logged before any work, and each row gets its own entry
                    // later inside the loop.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置批量属性-开始",MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // The arrays are paired by index, so their lengths must match. The
                            // check runs before BeginTransaction, so a mismatch throws without
                            // updating anything. Example: ids {"7","9"} with values {"A","B"} set
                            // the column to A on row 7 and B on row 9, while values {"A"} alone is
                            // refused.
                            if(ids.Length!=updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                                throw ex;
                            }
                            dbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids, giving each
                            // id its own value.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The same single-column pair is used for the change description
                                // and, on the next line, for the write, so the log and the update
                                // always describe the same value.
                                string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置批量属性",MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量更新特定列的数据
        /// </summary>
        /// <param name="codes">Code数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">和更新列一一对应的值数组,按数组下标一一对应</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the trace, so neither may be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues)+ "）");
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // There is no length check here, unlike SetBatchProperties. With fewer
                            // values than codes, the indexer throws IndexOutOfRangeException and
                            // the rollback undoes the updates made so far. Values beyond the last
                            // code are ignored.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Each code is used directly as the Code-column condition, without
                                // resolving it to an Id first. No change description is built; the
                                // audit entry records the code, the column and the new value
                                // instead.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(cardEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号设置批量属性",MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据条件取出列的值列表
        /// </summary>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>一个列的值列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null because string.Join reads it for the trace line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] propertyValues;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取多属性01",MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // Returns the targetField value for every row whose fieldName column
                            // is in values. The order and any repeats are as the manager returns
                            // them.
                            propertyValues = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }

        /// <summary>
        /// 根据条件取出列的值列表
        /// </summary>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>一个列的值列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] propertyValues;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取多属性02" ,MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // All condition pairs go to the manager together, and every matching
                            // row contributes one value of targetField.
                            propertyValues = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }

        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>编号</returns>
        public string Add(BaseUserInfo userInfo, cardEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace line carries only the user and the method name, no entity data.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // AddEntity's result is the new record's Id. It becomes the return
                            // value and is written into the audit entry, which is added only after
                            // the insert succeeds.
                            returnValue = manager.AddEntity(entity);
                            // statusCode is the name of the OKAdd member, and statusMessage is the
                            // manager's text for that code.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, cardEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            string log = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // The change description is computed before the write, against the row
                            // as stored before this update, and is later joined to the audit
                            // entry.
                            log = manager.GetUpdateLog(entity);
                            // Runs without a transaction; the manager's affected-row count is
                            // returned as is.
                            returnValue = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is read for the audit text after the update has already
                            // happened.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据编号设置删除
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // For deletion by Id and by condition, the audit entry is written before the
                    // deletion runs, so it exists even when the deletion fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // false is passed as the second argument, as in SetDeleted03,
                            // BatchSetDelete, BatchSetDeleteByCodes and SetDeletedNew.
                            // SetDeleted02 and SetDeletedByCode call the one-argument overload
                            // instead.
                            returnValue = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置删除
        /// </summary>
        /// <param name="parameter">条件</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null: ToString is called on it for the trace line and
            // again for the audit entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // Uses the one-argument overload with the single condition; the
                            // affected-row count is returned.
                            returnValue = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置删除
        /// </summary>
        /// <param name="parameters">条件</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // All pairs in the list are passed together as the condition.
                            returnValue = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据编号设置删除
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>影响的记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // The code becomes a Code-column condition for the manager. Unlike
                            // SetDeleted01, the audit entry is written after the deletion and only
                            // when it succeeds.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>(cardEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="entities">实体类列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>编号</returns>
        public string BatchAdd(BaseUserInfo userInfo, cardEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers every insert in the batch, so a failure on
                            // any entity rolls back those already added in this call.
                            dbHelper.BeginTransaction();
                            #region 新增逻辑
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            foreach (cardEntity entity in entities)
                            {
                                // returnValue is overwritten on each pass, so the method returns
                                // the Id of the last entity added: three entities given Ids 7, 8
                                // and 9 return "9". An empty array adds nothing, still reports
                                // OKAdd and returns an empty string.
                                returnValue = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set once after the loop, not per entity.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            #endregion
                            // Audit entries from the loop were written through the user-center
                            // connection and remain even if this commit fails.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="entities">更新实体类列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, cardEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            foreach (cardEntity entity in entities)
                            {
                                // Each entity's change description is built before its update, as
                                // in Update.
                                string log = manager.GetUpdateLog(entity);
                                // returnValue accumulates the counts of all updates, which commit
                                // together or are rolled back together.
                                returnValue += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置删除
        /// </summary>
        /// <param name="ids">编号数组</param>
        /// <returns>影响的记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",",ids));
            int returnValue = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Logged before the deletion, with all ids joined by commas; ids must be
                    // non-null for string.Join.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // All ids go to the manager in one call inside the transaction, and
                            // its count is the return value.
                            returnValue = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置删除
        /// </summary>
        /// <param name="codes">编号数组</param>
        /// <returns>影响的记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code："+ string.Join(",",codes));
            int returnValue = 0;
            string[] ids = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction begins. A code with
                            // no matching row contributes no Id, so the returned count can be
                            // lower than the number of codes.
                            ids = manager.GetProperties(cardEntity.FieldCode, codes, cardEntity.FieldId);
                            dbHelper.BeginTransaction();
                            returnValue = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // The audit entry lists the resolved Ids, not the codes, and is
                            // written only after the commit.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        /// <summary>
        /// 批量操作
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, List<cardEntity> cardEntityLst, tbticketsaleEntity tbticketsaleEntity, List<tCardResCountEntity> tCardResCountEntityLst, List<tbticketsaleListEntity> cardlist,
            out string statusCode, out string statusMessage)
        {
            // result is overwritten by every UpdateEntity call and keeps only the last one's
            // count. That is the last of cardlist if it is non-null and non-empty, otherwise the
            // last of tCardResCountEntityLst, otherwise the last of cardEntityLst, otherwise 0.
            // The tbticketsale update's count is not captured.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // One transaction covers the updates made through the four managers,
                            // so they commit together or are rolled back together.
                            dbHelper.BeginTransaction();
                            #region 更新逻辑
                            cardManager cardManager = new cardManager(dbHelper, userInfo);
                            foreach (cardEntity entity in cardEntityLst)
                            {
                                result = cardManager.UpdateEntity(entity);
                                string log = cardManager.GetUpdateLog(entity);
                            }
                            tCardResCountManager tCardResCountManager = new tCardResCountManager(dbHelper, userInfo);
                            foreach (tCardResCountEntity entity in tCardResCountEntityLst)
                            {
                                result = tCardResCountManager.UpdateEntity(entity);
                            }
                            // cardlist may be null and is then skipped. cardEntityLst and
                            // tCardResCountEntityLst are iterated without a null check, so a null
                            // list throws and everything is rolled back.
                            if (cardlist != null)
                            {
                                tbticketsaleListManager cardlistManager = new tbticketsaleListManager(dbHelper, userInfo);
                                foreach (tbticketsaleListEntity entity in cardlist)
                                {
                                    result = cardlistManager.UpdateEntity(entity);
                                }
                            }
                            tbticketsaleManager tbticketsaleManager = new tbticketsaleManager(dbHelper, userInfo);
                            // tbticketsaleEntity is updated unconditionally, after all list
                            // updates.
                            tbticketsaleManager.Update(tbticketsaleEntity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = cardManager.GetStateMessage(statusCode);
                            #endregion
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // This method neither traces nor writes exception logs: the inner
                            // catch only rolls back and rethrows, and the outer one only rethrows.
                            dbHelper.RollbackTransaction();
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
                    throw ex;
                    
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 根据编号设置删除
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>影响的记录数</returns>
        public int SetDeletedNew(BaseUserInfo userInfo, string id)
        {
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                   
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // The card is read before being marked deleted, so its Cardno is still
                            // available for the basestaff statement that follows.
                            cardEntity card= manager.GetEntity(id);
                            result = manager.SetDeleted(id, false);
                            // Within the same transaction, every basestaff row whose age column
                            // equals this card's Cardno has that column set to an empty string.
                            // The deletion and this change commit or roll back together.
                            string sSQL1 = "update basestaff set age='' where age=" + dbHelper.GetParameter("Cardno");
                            dbHelper.ExecuteNonQuery(sSQL1, new IDbDataParameter[] { dbHelper.MakeParameter("Cardno", card.Cardno) });
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 根据识别卡ID获取卡号
        /// </summary>
        public string GetCardnoByPeopleID(BaseUserInfo userInfo, string PeopleID)
        {
            DataTable dt = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Queries the card table over the user-center connection, not the business
                    // one, with People_id passed as a parameter.
                    dt = dbHelperUserCenter.Fill("select cardno from card where People_id=" + dbHelperUserCenter.GetParameter("People_id"), new IDbDataParameter[] { dbHelperUserCenter.MakeParameter("People_id", PeopleID) });
                    // Returns the first matching row's cardno. Further matches are ignored, and no
                    // rows or a null table give an empty string.
                    if (dt != null && dt.Rows.Count>0)
                        return dt.Rows[0]["cardno"].ToString();
                    else
                        return "";
                }
                catch (Exception)
                {
                    // Any exception, including a failed connection, also yields an empty string,
                    // so a caller cannot tell a failure from a person with no card.
                    return "";
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
        }

        /// <summary>
        /// 任意SQL查询,返回DataTable
        /// </summary>
        public System.Data.DataTable GetDataTableBySql(BaseUserInfo userInfo, string sSQL)
        {
            // Traced with StartDebug, but unlike most methods no trace line is written and no
            // access entry is added.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DataTable dt = null;
            
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The manager is built on the user-center helper, so sSQL runs against the
                    // user-center database, and its text is handed over exactly as received.
                    cardManager manager = new cardManager(dbHelperUserCenter, userInfo);
                    dt = manager.GetDataTableBySql(sSQL);
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #region 预制
        /// <summary>
        /// 预制时，先检查票号未在库存中，把卡的信息写到Card表中，
        /// 再把预制信息登记到CardPreMakeRecord表，然后把记录插到m3detail中。
        /// </summary>
        public string Premake(BaseUserInfo userInfo, List<CardPreMakeRecordEntity> CardPreMakeRecordEntityLst, List<cardEntity> cardEntityLst,
            List<m3detailEntity> m3detailEntityLst, out string statusCode, out string statusMessage)
        {
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            // Every path below returns an empty string. The outcome is carried only by statusCode
            // and statusMessage: OKAdd on success, UnknowCode with a reason otherwise.
            using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
            {
                try
                {
                    businessDbHelper.Open(BusinessDbConnection);
                    // No user-center connection is opened. All work and the transaction use the
                    // business connection, and nothing goes to the audit or exception logs.
                    businessDbHelper.BeginTransaction();
                    cardManager cardManager = new cardManager(businessDbHelper, userInfo);
                    m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);

                    CardPreMakeRecordManager pcManager = new CardPreMakeRecordManager(businessDbHelper, userInfo);
                    string sqlStr = string.Empty;
                    DataTable dt;
                    foreach (cardEntity entity in cardEntityLst)
                    {
                        // Each card number is checked against the card table before its insert,
                        // inside the same transaction. A card added earlier in this loop is
                        // therefore seen by later checks, and a list naming the same number twice
                        // fails on the second one.
                        sqlStr = "select id from card where cardno=" + businessDbHelper.GetParameter("Cardno");
                        dt = businessDbHelper.Fill(sqlStr, new IDbDataParameter[] { businessDbHelper.MakeParameter("Cardno", entity.Cardno) });
                        // A hit stops the whole batch. The transaction is rolled back, undoing
                        // cards already added in this call, and the message names the card number
                        // that is already in stock.
                        if (dt!=null && dt.Rows.Count > 0)
                        {
                            statusCode = StatusCode.UnknowCode.ToString();
                            statusMessage = "票号[" + entity.Cardno + "]已存在库存中,无法再次入库";
                            businessDbHelper.RollbackTransaction();
                            return "";
                        }

                        //判断该票是否已经在库存中，如果存在，则取消此次预制操作。
                        cardManager.Add(entity);
                    }
                    //在预制表中添加记录。
                    foreach (CardPreMakeRecordEntity entity in CardPreMakeRecordEntityLst)
                    {
                        // Premake records are added only after every card has passed the stock
                        // check and been inserted.
                        pcManager.Add(entity);
                    }
                    //在日志中添加纪录
                    foreach (m3detailEntity entity in m3detailEntityLst)
                    {
                        // m3detail entries are added last, still inside the same transaction.
                        m3detailManager.Add(entity);
                    }
                    // On success only statusCode is set; statusMessage stays empty.
                    statusCode = StatusCode.OKAdd.ToString();
                    businessDbHelper.CommitTransaction();
                    return "";

                }
                catch (Exception ex)
                {
                    // Any exception is rolled back and turned into UnknowCode plus the exception
                    // message. Nothing is rethrown to the client.
                    businessDbHelper.RollbackTransaction();
                    statusCode = StatusCode.UnknowCode.ToString();
                    statusMessage = ex.Message;
                    return "";
                }
                finally
                {
                    // Handles a transaction still reported open here, one neither committed nor
                    // rolled back above; it is rolled back and the status is overwritten with a
                    // failure message. A finally block cannot change the returned string, but out
                    // parameters assigned here are what the caller receives.
                    if (businessDbHelper.InTransaction)
                    {
                        businessDbHelper.RollbackTransaction();
                        statusCode = StatusCode.UnknowCode.ToString();
                        statusMessage = "入库失败，票号数据未入库";
                    }
                    businessDbHelper.Close();
                }
            }
        }
        /// <summary>
        /// 新预制
        /// </summary>
        public string Premake2(BaseUserInfo userInfo, CardPreMakeRecordEntity CardPreMakeRecordEntity, cardEntity cardEntity, m3detailEntity m3detailEntity,out string statusCode, out string statusMessage)
        {
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
            {
                try
                {
                    businessDbHelper.Open(BusinessDbConnection);
                    businessDbHelper.BeginTransaction();
                    CardPreMakeRecordManager pcManager = new CardPreMakeRecordManager(businessDbHelper, userInfo);
                    // The premake record is added before the card update, so when the update
                    // changes no row, the rollback also removes this record.
                    pcManager.Add(CardPreMakeRecordEntity);
                    cardManager cardManager = new cardManager(businessDbHelper, userInfo);
                    // An update that affects no rows counts as failure: the transaction is rolled
                    // back and statusMessage explains it, but statusCode stays empty. Callers can
                    // use that to tell this case from an exception (UnknowCode) and from success
                    // (OKAdd).
                    if (cardManager.Update(cardEntity) < 1)
                    {
                        businessDbHelper.RollbackTransaction();
                        statusMessage="更新Card表失败";
                        return "";
                    }

                    m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                    // The m3detail entry is added only after the card update has changed at least
                    // one row.
                    m3detailManager.Add(m3detailEntity);
                    statusCode = StatusCode.OKAdd.ToString();
                    businessDbHelper.CommitTransaction();
                    return "";

                }
                catch (Exception ex)
                {
                    businessDbHelper.RollbackTransaction();
                    statusCode = StatusCode.UnknowCode.ToString();
                    statusMessage = ex.Message;
                    return "";
                }
                finally
                {
                    if (businessDbHelper.InTransaction)
                    {
                        businessDbHelper.RollbackTransaction();
                        statusCode = StatusCode.UnknowCode.ToString();
                        statusMessage = "预制失败";
                    }
                    businessDbHelper.Close();
                }
            }
        }

        /// <summary>
        /// 票卡领取，1.更新Card表；2.插入m3detail
        /// </summary>
        public string PutIn( BaseUserInfo userInfo,cardEntity cardEntity, m3detailEntity m3detailEntity,out string statusCode, out string statusMessage)
        {
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
            {
                try
                {
                    businessDbHelper.Open(BusinessDbConnection);
                    businessDbHelper.BeginTransaction();
                    cardManager manager = new cardManager(businessDbHelper, userInfo);
                    // Same rule as Premake2: zero updated rows means a rollback, an explanatory
                    // message and an empty statusCode, and the m3detail entry is not added.
                    if (manager.Update(cardEntity) < 1)
                    {
                        businessDbHelper.RollbackTransaction();
                        statusMessage = "更新Card表失败";
                        return "";
                    }

                    m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                    // The detail entry shares the transaction with the card update, so both are
                    // committed together.
                    m3detailManager.Add(m3detailEntity);
                    statusCode = StatusCode.OKAdd.ToString();
                    businessDbHelper.CommitTransaction();
                    return "";

                }
                catch (Exception ex)
                {
                    businessDbHelper.RollbackTransaction();
                    statusCode = StatusCode.UnknowCode.ToString();
                    statusMessage = ex.Message;
                    return "";
                }
                finally
                {
                    if (businessDbHelper.InTransaction)
                    {
                        businessDbHelper.RollbackTransaction();
                        statusCode = StatusCode.UnknowCode.ToString();
                        statusMessage = "领取失败";
                    }
                    businessDbHelper.Close();
                }
            }
        }

        /// <summary>
        /// 票卡预制
        /// </summary>
        public string YuZhi(BaseUserInfo userInfo,List<cardEntity> cardEntityLst, List<m3detailEntity> m3detailEntityLst, out string statusCode, out string statusMessage)
        {
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
            {
                try
                {
                    businessDbHelper.Open(BusinessDbConnection);
                    businessDbHelper.BeginTransaction();
                    cardManager cardManager = new cardManager(businessDbHelper, userInfo);
                    m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                    foreach (cardEntity entity in cardEntityLst)
                    {
                        // The update count is not checked here, unlike PutIn and Premake2, so a
                        // card matching no row does not stop the batch.
                        cardManager.Update(entity);
                        
                    }
                    foreach (m3detailEntity entity in m3detailEntityLst)
                    {
                        // Every m3detail entry is added after all card updates, within the same
                        // transaction.
                        m3detailManager.Add(entity);
                    }

                    statusCode = StatusCode.OKAdd.ToString();
                    businessDbHelper.CommitTransaction();
                    return "";

                }
                catch (Exception ex)
                {
                    businessDbHelper.RollbackTransaction();
                    statusCode = StatusCode.UnknowCode.ToString();
                    statusMessage = ex.Message;
                    return "";
                }
                finally
                {
                    if (businessDbHelper.InTransaction)
                    {
                        businessDbHelper.RollbackTransaction();
                        statusCode = StatusCode.UnknowCode.ToString();
                        statusMessage = "领取失败，票号所有人权限未更改";
                    }
                    businessDbHelper.Close();
                }
            }
        }
  
        #endregion

        /// <summary>
        /// Inserts a card after giving it the next lab number. The number lookup and the insert run
        /// in one business transaction, and any failure is logged through the user-center
        /// connection and rethrown.
        /// </summary>
        public string AddNew(BaseUserInfo userInfo, cardEntity entity, out string statusCode, out string statusMessage)
        {
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            // T-SQL that takes the highest Labno among cards whose MediumType is 0
                            // or null and adds 1, treating an empty set as 0. Example: a highest
                            // Labno of 41 gives 42, and no such cards gives 1.
                            string sqlStr = "select  isnull(max(Labno),0)+1  from  card where ISNULL(MediumType,0)=0 ";

                            DataTable ldt = dbHelper.Fill(sqlStr);
                            // The number is padded with leading zeros to six characters, so 42
                            // becomes "000042". PadLeft never shortens, so a seven-digit number
                            // keeps all seven characters.
                            entity.Labno = ldt.Rows[0][0].ToString().PadLeft(6, '0');
                            cardManager manager = new cardManager(dbHelper, userInfo);
                            // The manager's Add result is committed and returned. statusMessage is
                            // left empty on success.
                            returnValue = manager.Add(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            dbHelper.CommitTransaction();
                            return returnValue.ToString();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // If the transaction is still reported open at this point, it is
                            // rolled back before the connection closes.
                            if (dbHelper.InTransaction) dbHelper.RollbackTransaction();
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
        }

        /// <summary>
        /// Updates a card and then runs the pr_level stored procedure for its card number in the
        /// same business transaction, returning 1 on success and rethrowing any failure after
        /// logging it.
        /// </summary>
        public int IniUpdate(BaseUserInfo userInfo, cardEntity entity, out string statusCode, out string statusMessage)
        {
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            cardManager manager = new cardManager(dbHelper, userInfo);

                            // The update's row count is not checked; the method returns 1 whenever
                            // no exception occurs.
                            manager.Update(entity);

                            // The procedure call lists four arguments: the Cardno placeholder,
                            // then the CreateUserId placeholder three times. Only two parameters
                            // are supplied for those four positions.
                            string sqlStr = "exec  pr_level " + dbHelper.GetParameter("Cardno") + "," + dbHelper.GetParameter("CreateUserId") + "," + dbHelper.GetParameter("CreateUserId") + "," + dbHelper.GetParameter("CreateUserId");
                            dbHelper.ExecuteNonQuery(sqlStr, new IDbDataParameter[] { dbHelper.MakeParameter("Cardno", entity.Cardno), dbHelper.MakeParameter("CreateUserId", entity.CreateUserId) });

                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written through the user-center connection after
                            // the business commit, so it is absent when the transaction fails.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");

                            return 1;
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
        }
        /// <summary>
        /// 票卡绑定接口
        /// </summary>
        public int UpdateCardWithStaff(BaseUserInfo userInfo, cardEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace line names the method Update, the same text the plain Update method
            // writes.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            string log = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            cardManager manager = new cardManager(dbHelper, userInfo);

                            //判断是否该人是领取了别的卡，如果是，则给该卡解绑。
                            if (!string.IsNullOrEmpty(entity.People_id))
                            {
                                // Before saving, People_id is blanked on every card currently
                                // bound to this person, so a card they held earlier no longer
                                // carries it. This also matches the card being saved if it already
                                // held the person; the update that follows then writes the entity.
                                // Nothing is cleared when People_id is null or empty.
                                dbHelper.ExecuteNonQuery("update Card set People_id = '' where People_id = " + dbHelper.GetParameter("People_id"), new IDbDataParameter[] { dbHelper.MakeParameter("People_id", entity.People_id) });
                            }

                            log = manager.GetUpdateLog(entity);
                            // The change description was taken after the blanking step above, so
                            // it is computed against the row as it stands after any People_id
                            // clearing.
                            returnValue = manager.UpdateEntity(entity);

                            //更新预制表
                            CardPremakeEntity card = new CardPremakeEntity();
                            // A CardPremake record is built from the card's number, with Kind_no
                            // as its ticket kind, plus the modification fields. It is added in the
                            // same transaction, so the binding and its premake entry commit
                            // together.
                            card.Cardno = entity.Cardno;
                            card.Ticketkindid = entity.Kind_no;
                            card.ModifiedBy = entity.ModifiedBy;
                            card.ModifiedOn = entity.ModifiedOn;
                            card.ModifiedUserId = entity.ModifiedUserId;

                            CardPremakeManager premakeManager = new CardPremakeManager(dbHelper, userInfo);
                            premakeManager.AddEntity(card);

                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written only after the commit, using the change
                            // description captured before the update.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 员工添加卡接口
        /// </summary>
        public string AddCardWithStaff(BaseUserInfo userInfo, cardEntity entity, out string statusCode, out string statusMessage)
        { 
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            //判断是否该人是领取了别的卡，如果是，则给该卡解绑。
                            if (!string.IsNullOrEmpty(entity.People_id))
                            {
                                // Same clearing step as UpdateCardWithStaff, run before the insert
                                // so the new card becomes the only one in this transaction
                                // carrying the person's People_id.
                                dbHelper.ExecuteNonQuery("update Card set People_id = '' where People_id = " + dbHelper.GetParameter("People_id"), new IDbDataParameter[] { dbHelper.MakeParameter("People_id", entity.People_id) });
                            }

                            cardManager manager = new cardManager(dbHelper, userInfo);

                            // AddEntity's result is what this method returns. statusMessage is
                            // left empty even on success.
                            returnValue = manager.AddEntity(entity);

                            //更新预制表
                            CardPremakeEntity card = new CardPremakeEntity();
                            card.Cardno = entity.Cardno;
                            card.Ticketkindid = entity.Kind_no;
                            card.ModifiedBy = entity.ModifiedBy;
                            card.ModifiedOn = entity.ModifiedOn;
                            card.ModifiedUserId = entity.ModifiedUserId;

                            CardPremakeManager premakeManager = new CardPremakeManager(dbHelper, userInfo);
                            // The premake entry mirrors the one written by UpdateCardWithStaff and
                            // shares this transaction with the insert.
                            premakeManager.AddEntity(card);

                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
                // Reached only when no exception escaped; the using block then disposes the
                // user-center helper.
                return returnValue;
            }
        }

        /// <summary>
        /// 员工添加票卡
        /// </summary>
        /// <param name="entity">card</param>
        /// <param name="tpaidformainEntity">单据信息</param>
        /// <param name="tpaidfordetailEntity">单据信息</param>
        /// <param name="tAllcardEntity">分站库存情况</param>
        /// <param name="tcardsaledEntityLst">充值的卡明细</param>
        public string AddStaffCard(BaseUserInfo userInfo, cardEntity entity, tpaidformainEntity tpaidformainEntity, tpaidfordetailEntity tpaidfordetailEntity, tAllcardEntity tAllcardEntity, List<tcardsaledEntity> tcardsaledEntityLst, out string statusCode, out string statusMessage)
        {
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            tpaidformainManager tpaidformainmanager = new tpaidformainManager(dbHelper, userInfo);
                            // The order header is added first because its returned number is
                            // needed by every later row. It is converted to an int and stamped on
                            // the card (Orderno), the detail row (Parentid), the tAllcard row and
                            // each tcardsaled row. Example: an Add result of "105" sets all of
                            // them to 105.
                            string orderno = tpaidformainmanager.Add(tpaidformainEntity);

                            cardManager manager = new cardManager(dbHelper, userInfo);
                            entity.Orderno = ConvertUtil.ToInt32(orderno);
                            // The card update's row count is not checked; a card matching no row
                            // does not stop the order being written.
                            manager.Update(entity);

                            tpaidfordetailManager tpaidfordetailmanager = new tpaidfordetailManager(dbHelper, userInfo);
                            tpaidfordetailEntity.Parentid = ConvertUtil.ToInt32(orderno);
                            tpaidfordetailmanager.Add(tpaidfordetailEntity);

                            tAllcardManager tAllcarmanager = new tAllcardManager(dbHelper, userInfo);
                            tAllcardEntity.Orderno = ConvertUtil.ToInt32(orderno);
                            tAllcarmanager.Add(tAllcardEntity);


                            tcardsaledManager tcardsaledmanager = new tcardsaledManager(dbHelper, userInfo);
                            // The caller's tcardsaled entities are modified in place before each
                            // is added. The list must be non-null, and an empty list adds no sale
                            // rows.
                            for (int i = 0; i < tcardsaledEntityLst.Count; i++)
                            {
                                tcardsaledEntityLst[i].Orderno = ConvertUtil.ToInt32(orderno);
                                tcardsaledmanager.Add(tcardsaledEntityLst[i]);
                            }

                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            // The inner catch only rolls back; exception logging happens in the
                            // outer catch through the user-center helper.
                            dbHelper.RollbackTransaction();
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
                // Returns an empty string on success; the outcome is carried by statusCode OKAdd.
                return returnValue;
            }
        }



        /// <summary>
        /// 绑定IC卡
        /// </summary>
        public string BindICCard(BaseUserInfo userInfo, cardEntity entity, CardStockEntity cardStock,  out string statusCode, out string statusMessage)
        {
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            cardManager cardManager = new cardManager(dbHelper, userInfo);
                            // MediumType is set to 0 on the caller's entity before the update,
                            // overriding whatever value it carried.
                            entity.MediumType = 0;
                            cardManager.Update(entity);

                            CardStockManager cardStockManager = new CardStockManager(dbHelper, userInfo);
                            // The stock record is marked with Status 1 and given the card's
                            // Orderno, so the card and stock rows commit together with the same
                            // order number.
                            cardStock.Status = 1;
                            cardStock.Orderno = entity.Orderno;
                            cardStockManager.Update(cardStock);

                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                            // statusMessage comes from the card manager's text for OKAdd.
                            statusMessage = cardManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
                // Returns an empty string on success; callers read the result from statusCode and
                // statusMessage.
                return returnValue;
            }
        }
    }
}
