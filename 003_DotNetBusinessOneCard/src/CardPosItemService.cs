/*
 * Serves CardPosItem records to remote callers as a WCF service. Reads return DataTables,
 * entities, single values or value arrays; writes add, update, set chosen columns or mark rows
 * deleted, one row at a time or in batches. Each method opens a fresh user-center helper and,
 * nested inside it, a business-database helper on which a CardPosItemManager (or DbLogic, for
 * paging) does the work; both are closed in finally blocks and disposed by using. Multi-row
 * writes, apart from the whereParameters overload of SetProperty, run in one business transaction.
 * The last Add and Update overloads also keep CardPosItemOnAccount rows in step with the item.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.ServiceModel;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;


	/// <summary>
	/// 一卡通-接口 添加 CardPosItemService，接口: CardPosItemService.cs
	/// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CardPosItemService : MarshalByRefObject, ICardPosItemService, ICardPosItemServiceAuto
    {
                   #region 属性
        /// <summary>
        /// Label passed as the service name to every BaseLogManager.Instance.Add call in the class
        /// and echoed in most LogUtil lines, so changing it changes how this service's entries are
        /// grouped. The class is marked IncludeExceptionDetailInFaults, so exceptions rethrown by
        /// the methods below reach WCF clients with their details instead of as a generic fault. It
        /// derives from MarshalByRefObject, so it can also be called by reference across
        /// application domains.
        /// </summary>
        private string serviceName = "CardPosItem";
        /// <summary>
        /// Readonly field initializers run when an instance is constructed, so both connection
        /// strings are copied from BaseSystemInfo once and a later change there is not seen by an
        /// existing instance. The user-center connection is used for operation and exception
        /// logging, the business connection for the CardPosItem data.
        /// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Each method reads the database type (BaseSystemInfo.BusinessDbType or UserCenterDbType)
        /// when it runs, but this connection string was fixed at construction, so type and string
        /// are taken at different moments.
        /// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
	#endregion

        #region 取数据集 DataTable GetDataTable(userInfo,fieldName,values)
        /// <summary>
        /// Returns the rows whose fieldName column matches any entry of values, always ordered by
        /// the sort-code column; this overload offers no sort argument. values is joined into the
        /// LogUtil text first, so a null array makes string.Join throw before any connection is
        /// opened. An empty array is logged as "in ()" and handed to the manager unchanged.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug consumes after the using block; an
            // exception leaves the method before that point, so timing is ended only for
            // successful calls. The same bracket appears in most methods below.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo.RealName is read for the log text, so a null userInfo fails with
            // NullReferenceException here at the latest, ahead of any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // The new table is only a placeholder: the manager's result replaces it, and nothing
            // is returned if the lookup throws. The user-center helper is opened first and wraps
            // the business helper, so it is still open for exception logging while the business
            // connection is in use.
            DataTable dt = new DataTable(CardPosItemEntity.TableName);            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Read methods write the operation log entry before the business query runs,
                    // so the entry exists even when the query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is a separate connection from the user-center one;
                    // nothing here shares a transaction between them.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            // TableName is set again after the manager call so the returned table
                            // always carries CardPosItemEntity.TableName, whatever name the
                            // manager gave it. A DataTable with no name cannot be written as XML,
                            // which WCF needs to send it.
                            dt = CardPosItemMg.GetDataTable(fieldName, values, CardPosItemEntity.FieldSortCode);                            dt.TableName = CardPosItemEntity.TableName;
                        }
                        catch(Exception ex)
                        {
                            // The inner catch records the failure through the user-center helper
                            // and rethrows. The outer catch then receives the same exception and
                            // passes it to LogException again, so one business failure reaches
                            // LogException twice.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs in finally so the business connection is released on both
                            // paths; the enclosing using then disposes the same helper.
                            dbHelper.Close();
                        }
                    };
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection or writing the log
                    // entry, as well as exceptions rethrown by the inner block. LogException is
                    // given the user-center helper even when that helper's own Open is what
                    // failed.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, because the inner block may still
                    // need it to log an exception.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion
                #region 取数据集 DataTable GetDataTable(userInfo, selectField,whereSql,sort)
        /// <summary>
        /// Returns rows chosen by a raw whereSql fragment, projecting selectField. All three
        /// arguments are optional and are passed on as given, except sort. For example, a call with
        /// only userInfo hands the manager null selectField, null whereSql and FieldSortCode as the
        /// sort, leaving the meaning of a null projection and a null filter to the manager.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Null and empty sort both fall back to the sort-code column, so this overload cannot
            // return an unordered result. The LogUtil line above still shows the caller's
            // original, possibly empty, value.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardPosItemEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(CardPosItemEntity.TableName);            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            // whereSql is passed through unchanged, so callers must write it in
                            // the business database's SQL dialect and in terms of its column
                            // names.
                            dt = CardPosItemMg.GetDataTable(selectField, whereSql, sort);                            dt.TableName = CardPosItemEntity.TableName;
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return dt;
        }
        #endregion

                #region 取数据集 DataTable GetDataTable(userInfo,parameters,selectField,sort)
        /// <summary>
        /// Works like the whereSql overload, but the filter is a list of column/value pairs;
        /// ConvertUtil.ParametersToString renders them for the LogUtil line. The manager takes
        /// selectField first and parameters second, which is not the order of this method's own
        /// signature; the two types differ, so swapping them would not compile.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardPosItemEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(CardPosItemEntity.TableName);            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            dt = CardPosItemMg.GetDataTable(selectField, parameters, sort);                            dt.TableName = CardPosItemEntity.TableName;
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return dt;
        }
        #endregion

                #region 分页数据 DataTable GetDataTableByPage(userInfo, out recordCount,sort, pageIndex, pageSize, selectField, whereSql)
        /// <summary>
        /// Pages through the table with DbLogic rather than the manager, passing the table name and
        /// FieldId as the key column. sort has no default here, so null or empty reaches DbLogic as
        /// given. recordCount is filled by that DbLogic call; C# requires an out parameter to be
        /// assigned before a normal return, and the only successful path goes through that call.
        /// pageSize and group are not written to LogUtil.
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(CardPosItemEntity.TableName);            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // pageIndex and pageSize are not checked here; whichever page
                            // numbering and limits apply are DbLogic's.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, CardPosItemEntity.TableName, CardPosItemEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);                            dt.TableName = CardPosItemEntity.TableName;
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return dt;
        }
        #endregion

                #region 取实体 CardPosItemEntity GetEntity(userInfo,id)
        /// <summary>
        /// Loads one item by id through the manager. entity starts as null and is replaced only by
        /// the manager's result; if the manager throws, the exception propagates and nothing is
        /// returned.
        /// </summary>
        public CardPosItemEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            CardPosItemEntity entity = null;            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            entity = CardPosItemMg.GetEntity(id);                        }
                        catch(Exception ex)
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
            return entity;
        }
        #endregion

        #region 取实体 CardPosItemEntity GetEntityByCode(userInfo,code)
        /// <summary>
        /// Looks an item up by its code instead of its id. The code is written to LogUtil and
        /// passed to the manager as is, so null or empty codes are handled, or rejected, by the
        /// manager.
        /// </summary>
        public CardPosItemEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);
            CardPosItemEntity entity = null;            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            entity = CardPosItemMg.GetEntityByCode(code);                        }
                        catch(Exception ex)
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
            return entity;
        }
        #endregion
                #region 根据代码取Id string GetIdByCode(userInfo,code)
        /// <summary>
        /// Resolves a code to its id with a single-pair GetProperty call that filters on FieldCode
        /// and reads FieldId. Example: code "A01" builds the pair (FieldCode, "A01") and returns
        /// that row's id as a string. objectId starts unassigned; the compiler accepts the return
        /// because the only path that reaches it passes through the assignment in the inner try.
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            string objectId;            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            objectId = CardPosItemMg.GetProperty(new KeyValuePair<string, object>(CardPosItemEntity.FieldCode, code), CardPosItemEntity.FieldId);                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return objectId;
        }
        #endregion

        #region 由代码取名称 string GetNameByCode(userInfo,code)
        /// <summary>
        /// Same lookup as GetIdByCode, but it reads FieldName. The operation log entry uses the
        /// same label as GetNameById, so the two calls are told apart there only by the method
        /// object passed alongside the label.
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            string objectName;            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            objectName = CardPosItemMg.GetProperty(new KeyValuePair<string, object>(CardPosItemEntity.FieldCode, code), CardPosItemEntity.FieldName);                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return objectName;
        }
        #endregion

        #region 读取名称-根据ID string GetNameById(userInfo,Id)
        /// <summary>
        /// Filters on FieldId and returns FieldName, giving the same value as the id-based
        /// GetProperty below with FieldName as targetField. The parameter is spelled Id with a
        /// capital, so callers using named arguments must use that spelling.
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            string objectName;            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            objectName = CardPosItemMg.GetProperty(new KeyValuePair<string, object>(CardPosItemEntity.FieldId, Id), CardPosItemEntity.FieldName);                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return objectName;
        }
        #endregion
		        #region 取某个字段的值 string GetProperty(userInfo, id, targetField)
        /// <summary>
        /// Reads the column named by targetField from the row with the given id. targetField goes
        /// straight to the manager, so it must be a real column name. Example: passing "7" and
        /// CardPosItemEntity.FieldName returns the same value as GetNameById with Id "7".
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string str;            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            str = CardPosItemMg.GetProperty(new KeyValuePair<string, object>(CardPosItemEntity.FieldId, id), targetField);                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return str;
        }
        #endregion

        #region 取某个字段的值 string GetProperty(userInfo, parameter, targetField)
        /// <summary>
        /// Filters on one arbitrary column/value pair instead of the id. The LogUtil line calls
        /// parameter.Value.ToString(), so a pair with a null Value throws NullReferenceException
        /// there: after StartDebug, before any connection opens, and with EndDebug skipped.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string str;            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            str = CardPosItemMg.GetProperty(parameter, targetField);                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return str;
        }
        #endregion

        #region 取某个字段的值 string GetProperty(userInfo, parameterList, targetField)
        /// <summary>
        /// Filters on several pairs at once; how they are combined is decided by the manager's list
        /// overload. ConvertUtil.ParametersToString renders them for the LogUtil line.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string str;            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            str = CardPosItemMg.GetProperty(parameters, targetField);                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return str;
        }
        #endregion
		

        #region 设置某个字段的值int SetProperty(userInfo, id, parameters)
        /// <summary>
        /// Updates the listed columns of one row by id and returns the manager's count. Unlike the
        /// reads, this method writes its operation log entry after the change, so the entry can
        /// carry the update log and is missing when the update throws.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened before the business one, although it is
                    // first used only after the update has succeeded.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, while the row still holds its
                            // old values; calling it after the write would build the log from the
                            // already updated row.
                            string updateLog = CardPosItemMg.GetUpdateLog(id, parameters);
                            value = CardPosItemMg.SetProperty(id, parameters);
                            // No transaction is opened and the catch does not roll back, so the
                            // update is already applied even if writing this log entry then
                            // throws.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
                    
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
            return value;
        }
        #endregion

        #region 设置某个字段的值int SetProperty(userInfo, whereParameter, parameters)
        /// <summary>
        /// Finds the id of the row matching whereParameter, then updates only that row. Example:
        /// whereParameter (FieldCode, "A01") looks up that row's FieldId and applies parameters to
        /// it alone. GetProperty yields a single string, so at most one row is targeted even if
        /// several match the pair.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            // When no row matches, whatever GetProperty returns for no match is
                            // still passed on to GetUpdateLog and SetProperty.
                            string id = CardPosItemMg.GetProperty(whereParameter, CardPosItemEntity.FieldId);
                            string updateLog = CardPosItemMg.GetUpdateLog(id, parameters);
                            value = CardPosItemMg.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return value;
        }
        #endregion

        #region 设置某个字段的值int SetProperty(userInfo, whereParameters, parameters)
        /// <summary>
        /// Applies the same parameters to every row matching whereParameters, one id at a time, and
        /// returns the sum of the per-row counts: three matching ids that each report 1 give 3, and
        /// no match gives 0 with no update and no log entry. Unlike the name/values overloads
        /// below, no transaction is opened.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            // The ids are fetched first and then updated one by one, so each row
                            // gets its own update log and its own operation entry naming its id.
                            string[] ids = CardPosItemMg.GetProperties(whereParameters, CardPosItemEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = CardPosItemMg.GetUpdateLog(id, parameters);
                                // A row whose update reports 0 adds nothing, so the total can be
                                // lower than the number of ids.
                                value += CardPosItemMg.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return value;
        }
        #endregion

        #region 设置某个字段的值int SetProperty(userInfo, name, values, parameter)
        /// <summary>
        /// Selects the rows whose column name holds any of values, then sets the single pair
        /// parameter on each, all inside one business transaction. The count is summed per row. On
        /// any exception RollbackTransaction is called, so the updates made so far in this call are
        /// undone.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over object[] calls ToString on the elements; a null values array makes
            // it throw before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and every
                            // update run on the same transactional connection.
                            dbHelper.BeginTransaction();
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            string[] ids = CardPosItemMg.GetProperties(name, values, CardPosItemEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = CardPosItemMg.GetUpdateLog(id, parameter);
                                value += CardPosItemMg.SetProperty(id, parameter);
                                // Operation entries go through the user-center helper, which is
                                // outside the business transaction, so entries already written
                                // stay even when the business changes are rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit follows the loop, so the updates are committed together
                            // or none of them is.
                            dbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            // RollbackTransaction comes before LogException, so the business
                            // transaction is ended even if logging the exception throws in turn.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return value;
        }
        #endregion
        #region 设置某个字段的值int SetProperty(userInfo, name, values, parameters)
        /// <summary>
        /// Same as the single-pair version above, but it sets a list of pairs and skips the lookup
        /// when name refers to the id column.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            string[] ids = null;
                            // name is lower-cased before the comparison, so "id", "Id" and "ID"
                            // all skip the lookup and treat values themselves as the ids. Any
                            // other name, such as the code column, is resolved to ids with
                            // GetProperties. A null name throws NullReferenceException here,
                            // inside the try, so the transaction that was just begun is rolled
                            // back.
                            if (name.ToLower() != "id")
                                ids = CardPosItemMg.GetProperties(name, values, CardPosItemEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // On the id shortcut, Array.ConvertAll turns values {5, "6", null}
                            // into ids {"5", "6", null}. Null elements stay null and are still
                            // passed to GetUpdateLog and SetProperty.
                            foreach (string id in ids)
                            {
                                string updateLog = CardPosItemMg.GetUpdateLog(id, parameters);
                                value += CardPosItemMg.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return value;
        }
        #endregion
	

	#region 批量设置某个字段的值
        /// <summary>
        /// 批量设置某个字段的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="ids">源键值对，数量对应updateValues</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">更新值对，数量对应ids</param>
        /// <returns>执行结果，大于0表示成功</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the LogUtil text before the length check, so a null in
            // either throws here rather than producing the mismatch error.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This batch writer also writes a start entry before any update, so a failed
                    // batch still leaves that entry behind.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            // The length check runs before BeginTransaction, so a mismatch changes
                            // no rows. The exception is logged here and then again by the inner
                            // and outer catch blocks as it propagates.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            dbHelper.BeginTransaction();
                            // i pairs ids with updateValues by position: ids {"1","2"} with values
                            // {"A","B"} set updateField to "A" on row 1 and to "B" on row 2, and
                            // the result is the sum of the two per-row counts.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The same single pair is built twice, once for GetUpdateLog
                                // before the write and once for SetProperty.
                                string updateLog = CardPosItemMg.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                value += CardPosItemMg.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            // A failure on any element reaches the catch before this commit, and
                            // RollbackTransaction there undoes the earlier elements, so no partial
                            // batch is committed.
                            dbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return value;
        }
		#endregion
		
		#region 批量设置CardPosItem某个字段的值
        /// <summary>
        /// 批量设置CardPosItem某个字段的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="codes">源键值对</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">更新值对</param>
        /// <returns>执行结果，大于0表示成功</returns> 
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Pairs codes with updateValues by position, like SetBatchProperties, but with no
            // length check. Extra values are ignored. With fewer values than codes,
            // updateValues[i] throws IndexOutOfRangeException at the first code that has no value,
            // which rolls back the updates made so far: codes {"A","B","C"} with values {"1","2"}
            // fail on "C".
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            // The manager is created before BeginTransaction here, the reverse of
                            // SetProperty with name and values; both use the same dbHelper, so the
                            // manager's later calls run on the transactional connection.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Rows are addressed by code through the manager's pair-based
                                // SetProperty, and GetUpdateLog is not called, so the operation
                                // entry records only the code, the field and the new value, not
                                // the old one.
                                value += CardPosItemMg.SetProperty(new KeyValuePair<string, object>(CardPosItemEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return value;
        }
		#endregion

        #region 取列值数组 string[] GetProperties(userInfo, fieldName, values, targetField)
        /// <summary>
        /// Returns the targetField value of every row whose fieldName matches any of values.
        /// BatchSetDeleteByCodes makes the same manager call with FieldCode and FieldId to turn
        /// codes into ids.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] strArray;            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            strArray = CardPosItemMg.GetProperties(fieldName, values, targetField);                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return strArray;
        }
        #endregion

        #region 取列值数组 string[] GetProperties(userInfo, whereParameters, targetField)
        /// <summary>
        /// Filters on a list of pairs instead of one column and a set of values. The
        /// whereParameters overload of SetProperty makes this same manager call to collect the ids
        /// it updates.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] strArray;            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            strArray = CardPosItemMg.GetProperties(whereParameters, targetField);                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return strArray;
        }
        #endregion

		

        #region 新增实体 string Add(userInfo,entity)
        /// <summary>
        /// Inserts one entity and returns the id AddEntity reports. statusMessage is set only on
        /// success; because out parameters must be assigned before a normal return, the caller
        /// receives status values only when the insert succeeds. The operation entry is written
        /// after the insert so it can include the new id.
        /// </summary>
        public string Add(BaseUserInfo userInfo, CardPosItemEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Add");
            // id starts as string.Empty, but it is returned only after AddEntity has replaced it,
            // since any failure throws instead.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            id = CardPosItemMg.AddEntity(entity);
                            // The status is OKAdd as soon as AddEntity returns, whatever id it
                            // produced; GetStateMessage turns that code into the message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = CardPosItemMg.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return id;
        }
        #endregion

        #region 更新实体 int Update(userInfo,entity)
        /// <summary>
        /// Updates one entity and returns UpdateEntity's count. updateLog is built by
        /// GetUpdateLog(entity) before the write, so it is taken against the stored row as it was
        /// before the change. The status is OKUpdate whenever UpdateEntity returns, even if it
        /// reports 0 rows changed.
        /// </summary>
        public int Update(BaseUserInfo userInfo, CardPosItemEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Update");
            int value = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            updateLog = CardPosItemMg.GetUpdateLog(entity);
                            value = CardPosItemMg.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = CardPosItemMg.GetStateMessage(statusCode);
                            // entity.Id is read from the caller's object after the update, so the
                            // entry shows the Id that was supplied, not one read back from the
                            // database.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch(Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return value;
        }
        #endregion

        #region 置删除状态 int SetDeleted(userInfo, id)
        /// <summary>
        /// Marks one row by id through the manager's SetDeleted, passing false as the second
        /// argument, as the list overload and BatchSetDelete also do; the count comes straight from
        /// the manager. The operation entry is written before the change, so it appears even if
        /// marking then fails.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            value = CardPosItemMg.SetDeleted(id, false);
                        }
                        catch(Exception ex)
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
            return value;
        }
        #endregion

        #region 置删除状态 int SetDeleted(userInfo, parameter)
        /// <summary>
        /// parameter.Value.ToString() appears both in LogUtil and in the operation entry text, so a
        /// pair with a null Value throws at the LogUtil line, before any connection opens.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            // The braces build a one-element KeyValuePair array, which selects the
                            // manager's array overload rather than the list overload with a second
                            // argument used by the next method.
                            value = CardPosItemMg.SetDeleted(new KeyValuePair<string, object>[] { parameter});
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
            return value;
        }
        #endregion

        #region 置删除状态 int SetDeleted(userInfo, parameters)
        /// <summary>
        /// Passes several pairs to the manager as a list with false as the second argument. This is
        /// a different overload from the array one used by the single-pair and by-code versions.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            value = CardPosItemMg.SetDeleted(parameters, false);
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
            return value;
        }
        #endregion

        #region 按编号设置删除标记 int SetDeletedByCode(userInfo,code)
        /// <summary>
        /// Builds the pair (FieldCode, code) and marks matching rows through the array overload.
        /// Unlike the other SetDeleted methods, the operation entry is written after the change, so
        /// it is skipped when marking fails.
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            value = CardPosItemMg.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(CardPosItemEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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
            return value;
        }
        #endregion

                #region 批量新增实体 string BatchAdd(userInfo,entities)
        /// <summary>
        /// Inserts all entities in one business transaction and returns only the id of the last one
        /// added. Example: three entities added as ids 10, 11 and 12 return "12", with one
        /// operation entry per id. An empty array commits an empty transaction, returns
        /// string.Empty and still reports OKAdd.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, CardPosItemEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchAdd");
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            foreach (CardPosItemEntity entity in entities)
                            {
                                // id is overwritten on each pass, which is why only the last id
                                // survives to the return.
                                id = CardPosItemMg.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            // The status is set before CommitTransaction; if the commit throws,
                            // the caller gets the exception rather than these values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = CardPosItemMg.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return id;
        }
        #endregion

        #region 批量更新 int BatchUpdate(userInfo,entities,statusCode,statusMessage)
        /// <summary>
        /// Updates all entities in one business transaction and returns the sum of UpdateEntity's
        /// counts, for example 1 + 1 + 0 = 2 for three entities of which one matched no row. Each
        /// entity's update log is built just before its own write. An empty array returns 0 and
        /// still reports OKUpdate.
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, CardPosItemEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchUpdate");
            int value = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            foreach (CardPosItemEntity entity in entities)
                            {
                                string updateLog = CardPosItemMg.GetUpdateLog(entity);
                                value += CardPosItemMg.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = CardPosItemMg.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch(Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    };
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
            return value;
        }
        #endregion

        #region 批量置删除标记 int BatchSetDelete(userInfo, ids)
        /// <summary>
        /// Marks all given ids in one manager call inside a transaction and returns that call's
        /// count. The operation entry, listing every id, is written before the business connection
        /// opens, so it is recorded even if the ids are never marked.
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            // BeginTransaction comes after the manager is built and just before
                            // SetDeleted, so only the marking itself runs inside the transaction.
                            dbHelper.BeginTransaction();
                            value = CardPosItemMg.SetDeleted(ids, false);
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
            return value;
        }
        #endregion

        #region 按编号批量置删除标记 BatchSetDeleteByCodes
        /// <summary>
        /// Turns codes into ids with GetProperties on FieldCode, then marks those ids inside a
        /// transaction. A code with no matching row adds no id: for codes {"A","B"} where only "A"
        /// exists, one row is marked. The operation entry lists the resolved ids, not the codes,
        /// and is written only after the commit succeeds.
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int value = 0;
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it reads outside the
                            // transaction that then marks the rows.
                            ids = CardPosItemMg.GetProperties(CardPosItemEntity.FieldCode, codes, CardPosItemEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // If no code matched, ids is empty and SetDeleted receives an empty
                            // array; the result for that case is whatever the manager returns.
                            value = CardPosItemMg.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
            return value;
        }
        #endregion

        #region 新增消费项目及对应科目 string Add(userInfo,entity, CardPosItemOnAccountEntityLst)
        /// <summary>
        /// Inserts an item and its CardPosItemOnAccount rows in one business transaction and
        /// returns the new item's id as AddEntity gives it. Unlike the methods above, it has no
        /// StartDebug/EndDebug, no LogUtil line, no operation entry and no LogException call. The
        /// user-center helper is only opened and closed.
        /// </summary>
        public string Add(BaseUserInfo userInfo, CardPosItemEntity entity, List<CardPosItemOnAccountEntity> CardPosItemOnAccountEntityLst, out string statusCode, out string statusMessage)
        {
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            result = CardPosItemMg.AddEntity(entity);
                            // ConvertUtil.ToInt32 decides the branch: a result such as "15" gives
                            // 15 and the child rows are added. A result that converts to 0 or less
                            // skips them, but the method still commits and reports OKAdd.
                            if (ConvertUtil.ToInt32(result) > 0) //如果新增了一条数据，则录入消费项目对应的科目清单信息
                            {
                                CardPosItemOnAccountManager CardPosItemOnAccountMg = new CardPosItemOnAccountManager(dbHelper, userInfo);
                                // The list is read only inside this branch, so a null list throws
                                // only after the item was inserted; RollbackTransaction in the
                                // catch then undoes that insert too.
                                for (int i = 0; i < CardPosItemOnAccountEntityLst.Count; i++)
                                {
                                    CardPosItemOnAccountEntityLst[i].CardPosItemID = ConvertUtil.ToInt32(result); //给消费项目对应的科目附上消费项目Id
                                    CardPosItemOnAccountMg.AddEntity(CardPosItemOnAccountEntityLst[i]);
                                }
                            }
                            // The status values are assigned only after the commit, so a failed
                            // commit leaves them unset and the caller gets the exception instead.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = CardPosItemMg.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            // The exception is rethrown without LogException, so this code records
                            // no failure in the user center for this method.
                            throw ex;
                        }
                        finally
                        {
                            // Runs on every exit. After a successful commit, or after the catch's
                            // rollback, it does nothing when InTransaction reports no open
                            // transaction; otherwise it rolls back before Close.
                            if(dbHelper.InTransaction)
                                dbHelper.RollbackTransaction();
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch only rethrows; closing the user-center helper is left to the
                    // finally below.
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
        #endregion

        #region 保存消费项目信息 int Update(userInfo, CardPosItemEntity, CardPosItemOnAccountEntityLst)
        /// <summary>
        /// Replaces the item's account rows and updates the item in one business transaction,
        /// returning CardPosItemMg.Update's result. Like the Add overload above, it has no debug
        /// timing, LogUtil line or log calls. It calls the manager's Update, not the UpdateEntity
        /// used by the single-entity Update method.
        /// </summary>
        public int Update(BaseUserInfo userInfo, CardPosItemEntity entity, List<CardPosItemOnAccountEntity> CardPosItemOnAccountEntityLst, out string statusCode, out string statusMessage)
        {
            int result = 0;
            statusCode = string.Empty;
            string resultMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is created and before the
                            // delete, so the delete, the inserts and the item update all share it.
                            dbHelper.BeginTransaction();
                            CardPosItemManager CardPosItemMg = new CardPosItemManager(dbHelper, userInfo);
                            // Every existing CardPosItemOnAccount row of the item is deleted first
                            // and the supplied list is inserted afresh, so the list must hold the
                            // complete set: an empty list leaves the item with no account rows.
                            // This step is a literal SQL statement, not a manager call, so the
                            // table and column names written here must match the database.
                            dbHelper.ExecuteNonQuery("delete  from  CardPosItemOnAccount where CardPosItemID=" + entity.Id.ToString());
                            
                            CardPosItemOnAccountManager CardPosItemOnAccountMg = new CardPosItemOnAccountManager(dbHelper, userInfo);
                            // A null list throws here, after the delete, and the catch then rolls
                            // the delete back.
                            for (int i = 0; i < CardPosItemOnAccountEntityLst.Count; i++)
                            {
                                CardPosItemOnAccountEntityLst[i].CardPosItemID = entity.Id ; //给消费项目对应的科目附上消费项目Id
                                CardPosItemOnAccountMg.AddEntity(CardPosItemOnAccountEntityLst[i]);
                            }
                            // The item itself is updated last, after its account rows and before
                            // the single commit; a failure in any of the three steps leads to
                            // RollbackTransaction for the whole set.
                            result = CardPosItemMg.Update(entity);

                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = CardPosItemMg.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // The catch rolls back and rethrows without logging; the InTransaction
                            // check in the finally below then finds no transaction open and only
                            // closes the connection.
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (dbHelper.InTransaction)
                                dbHelper.RollbackTransaction();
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
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
        #endregion
    }
}
