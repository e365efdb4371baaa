/*
 * Serves reads, paged queries, inserts, updates and delete-flag changes on the CateringTableRcord
 * table as a WCF service class. Every public method opens a user-center connection and then,
 * nested inside it, a business connection. The query or update itself goes to a
 * CateringTableRcordManager built on the business helper, or to DbLogic for paging, and operation
 * log entries are written through the user-center helper. A failure at either level is recorded by
 * BaseExceptionManager against the user-center helper and rethrown, and finally blocks close the
 * business helper before the user-center helper. Several multi-row write methods run their
 * business-side work inside a transaction that is rolled back on failure. The debug timer started
 * with StartDebug is ended only when no exception escapes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// CateringTableRcord
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CateringTableRcordService : MarshalByRefObject, ICateringTableRcordService, ICateringTableRcordServiceAuto
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "CateringTableRcord";
        /// <summary>
        /// Field initializers run once per service instance, so this connection string is copied
        /// from BaseSystemInfo when the instance is created. A later change to BaseSystemInfo is
        /// not seen by an instance that already exists. Every method hands the helper opened with
        /// it to BaseExceptionManager on failure.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// This is the connection the manager and DbLogic run their queries and updates against.
        /// Like the field above, it is captured at construction.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

       

        /// <summary>
        /// CateringTableRcordService 的构造函数
        /// </summary>
        public CateringTableRcordService()
        {
       
        }

        /// <summary>
        /// 取数据表01
        /// 正常查询的逻辑 先建数据库连接 进行try catch捕获是否错误
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">数值集合</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // 调试代码，用来记录当前运行时间
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // userInfo must be non-null because RealName is read here, and values must be non-null
            // because string.Join throws ArgumentNullException on a null array. Both failures
            // happen before any connection opens and outside the try blocks, so
            // BaseExceptionManager never sees them. Example: fieldName "Code" with values
            // {"A1","B2"} is logged as "Code in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // On success this table is replaced by the one the manager returns; if the call fails,
            // the method throws instead of returning.
            DataTable dt = new DataTable(CateringTableRcordEntity.TableName);
            // The user-center helper is created first and wraps the whole operation. Both the
            // operation log entry and any exception log need it, even when the business database
            // fails.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This open is inside the outer try, so a failure to reach the user-center
                    // database is also handed to BaseExceptionManager with this same helper before
                    // being rethrown.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 日志记录
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodInfo.GetCurrentMethod()); using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // An exception raised in this block is recorded by the inner catch and
                        // then, after the rethrow, recorded again by the outer catch. A
                        // business-side failure therefore normally produces two exception log
                        // entries.
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // A new manager is built on each call around the open business helper
                            // and the caller's userInfo. It is not kept on the service, so no
                            // query state carries over from one call to the next.
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // Rows are selected where fieldName matches one of values and are
                            // ordered by the entity's sort-code field. The caller cannot choose
                            // the order in this overload.
                            dt = manager.GetDataTable(fieldName, values, CateringTableRcordEntity.FieldSortCode);
                            // The returned table is renamed to the entity's table name, because a
                            // DataTable needs a non-empty TableName to be serialized, for example
                            // when it is sent back over a WCF contract.
                            dt.TableName = CateringTableRcordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business helper is closed here, before its using block disposes
                            // it and before the outer finally closes the user-center helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch receives failures already logged by the inner catch, plus
                    // failures of the user-center open or of the operation log write itself.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center helper is closed last, after all business work and logging
                    // that needs it have finished.
                    userCenterDbHelper.Close();
                }
            }
            // EndDebug is paired with StartDebug through the returned start value. Because every
            // catch rethrows, it is reached only when the call succeeds, so failed calls record no
            // end time.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // 返回集合
            return dt;
        }
       /// <summary>
       /// 取数据表02
       /// DataTable是可以存放读出的数据集合
       /// </summary>
       /// <param name="userInfo">用户</param>
       /// <param name="selectField">选中field</param>
       /// <param name="whereSql"></param>
       /// <param name="sort">默认排序码</param>
       /// <returns>返回数据集合</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // The start value returned here is kept in a local and handed back to EndDebug at the
            // end of the method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // selectField, whereSql and sort are logged as received. A call that relies on the
            // default sort therefore shows an empty sort in this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code field. Example: sort "" becomes
            // CateringTableRcordEntity.FieldSortCode, while sort "Name DESC" passes through
            // unchanged.
            if (string.IsNullOrEmpty(sort)) { sort = CateringTableRcordEntity.FieldSortCode; }
            DataTable dt = new DataTable(CateringTableRcordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // In the read methods the operation entry is written right after the
                    // user-center open, before the query runs. It is present even when the query
                    // then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // selectField and whereSql are passed to the manager unchanged,
                            // including when they are null; this method does no checking of
                            // either.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same serialization reason as in the first overload.
                            dt.TableName = CateringTableRcordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here and again in the outer catch, as in the first overload.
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
            // Reached only on success, so timing is recorded only for completed queries.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }


        /// <summary>
        /// 取数据表03
        /// 参数化数据
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">field字段名</param>
        /// <param name="sort">默认排序</param>
        /// <returns>返回待查询的数据集合</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition list into text for this log line.
            // The list itself is passed to the manager as key/value pairs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as the second overload: an empty or null sort becomes the sort-code
            // field.
            if (string.IsNullOrEmpty(sort)) { sort = CateringTableRcordEntity.FieldSortCode; }
            DataTable dt = new DataTable(CateringTableRcordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // The manager takes selectField first, then the parameter list, then
                            // sort, which is a different order from this method's own signature.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            // The table name is set again after the manager returns, as in the
                            // other overloads.
                            dt.TableName = CateringTableRcordEntity.TableName;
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }


        /// <summary>
        /// /取分页数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数量</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">更新页数</param>
        /// <param name="pageSize"></param>
        /// <param name="whereSql">（SQL查询依据的是selectField和whereSql）</param>
        /// <param name="group">（分组查询）</param>
        /// <returns>返回数据集合</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // StartDebug runs before the log line, so the measured time includes the text log
            // write.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // sort is not defaulted in this method, unlike the GetDataTable overloads, so a null
            // or empty sort reaches DbLogic as given. pageIndex is logged, but pageSize is not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // 创建一个分页集合
            DataTable dt = new DataTable(CateringTableRcordEntity.TableName);
            // /创建账户中心数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // 试图测试
                try
                {
                    // 打开账户中心数据库
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 将此时段的相关信息记入日志
                    // (取分页数据表01)
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodInfo.GetCurrentMethod()); using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Paging bypasses the manager and goes straight to DbLogic, which gets
                            // the table name and its id field together with sort, pageIndex,
                            // pageSize, selectField, whereSql and group. DbLogic sets recordCount
                            // through the out argument; if it throws, the exception propagates and
                            // the caller never gets a count.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, CateringTableRcordEntity.TableName, CateringTableRcordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The paged table is renamed like the tables from the GetDataTable
                            // overloads.
                            dt.TableName = CateringTableRcordEntity.TableName;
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

            // Only a successful page fetch reaches this timing call.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">表主键</param>
        /// <returns>返回对应的实体</returns>
        public CateringTableRcordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // String concatenation treats a null id as empty, so the log line itself does not fail
            // on a null id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);

            // Stays null until the manager call returns. Because every failure rethrows, a null
            // that reaches the caller came from the manager.
            CateringTableRcordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The operation entry is written before the entity is read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // 调用manager的 GetEntity方法
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection before the entity is returned.
                            // Anything the entity holds must already have been loaded by the
                            // manager.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The entity goes back exactly as the manager produced it, with no null check.
            return entity;
        }
        
        /// <summary>
        ///  Code多个字段判断
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">代码（这个用来进行数据的筛选）</param>
        /// <returns>CateringTableRcordEntity</returns>
        public CateringTableRcordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The code is written into the text log as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);

            //  创建实体
            CateringTableRcordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The label recorded here describes a lookup by code.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodInfo.GetCurrentMethod());
     
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // The lookup filters on the code column. If several rows share a code,
                            // the manager decides which one is returned.
                            entity = manager.GetEntityByCode(code);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // As in GetEntity, the result is passed through without a null check.
            return entity;
        }
     
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">获取用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>the CateringTableRecord Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            //开始性能测试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The text log names the code being resolved before any database work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");

            // Has no initial value. It is assigned only on the success path, and every failure
            // path rethrows, so it is always set when the method returns.
            string result;
            // 获取数据库Helper 用户中心的是UserCenterDbType
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // 错误优先
                try
                {
                    // This connection is opened before the operation log entry below, which needs
                    // it.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    
                    // 日志记录
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodInfo.GetCurrentMethod());
                    //   业务数据库Helper
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // 错误优先
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // 取数据库唯一的字段 
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // A single-column lookup: the row whose code column equals code is
                            // found and its id column is read back as a string. GetNameByCode and
                            // GetNameById make the same manager call with a different filter
                            // column or target column.
                            result = manager.GetProperty(new KeyValuePair<string, object>(CateringTableRcordEntity.FieldCode, code), CateringTableRcordEntity.FieldId);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's string unchanged, so a code with no matching row yields
            // whatever the manager returns for a missing row.
            return result;
        }

        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">userInfo信息</param>
        /// <param name="code">the code</param>
        /// <returns>CateringTableRcord的Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The text log states both the code and the column being read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");

            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // Same lookup as GetIdByCode, but it reads the name column instead of
                            // the id.
                            result = manager.GetProperty(new KeyValuePair<string, object>(CateringTableRcordEntity.FieldCode, code), CateringTableRcordEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The name is returned as the manager's string form of the column.
            return result;
        }
       
        /// <summary>
        /// 按[序号]取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">序号</param>
        /// <returns>根据Id获取Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The parameter is named Id and is logged unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");

            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // This filters on the id column, the reverse of GetIdByCode, and reads
                            // the name column of that row.
                            result = manager.GetProperty(new KeyValuePair<string, object>(CateringTableRcordEntity.FieldId, Id), CateringTableRcordEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Only the successful path reaches this return.
            return result;
        }

        /// <summary>
        /// 获取属性01
        /// 获取主键为id的记录中目标字段的属性
        /// </summary>
        /// <param name="userInfo">the userInfo</param>
        /// <param name="id">the Id</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回该目标字段的属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The target column is logged as well, so the entry shows which field was requested.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Assigned only inside the inner try; the rethrowing catches guarantee it is set
            // before the return.
            string result;
            
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Written before the read, so the entry exists even if targetField names a
                    // column the query cannot use.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // targetField is a column name chosen by the caller and is handed
                            // straight to the manager. This method checks neither it nor id.
                            result = manager.GetProperty(new KeyValuePair<string, object>(CateringTableRcordEntity.FieldId, id), targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">读出来的参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() runs here, outside any try. A null Value throws
            // NullReferenceException before either connection opens, and no exception log entry is
            // written. Example: Key "Code" with Value "T01" is logged as "Code=T01".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
           
            
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Written before the read, like the other read methods.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // The single key/value pair is passed unchanged. Unlike GetProperty01,
                            // the caller chooses the filter column.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Reads targetField from the row selected by a list of key/value conditions. The list goes
        /// to the manager unchanged, and ConvertUtil.ParametersToString renders it for the log. The
        /// connection and error handling follow the other GetProperty overloads.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Written before the read, so it records the attempt rather than the outcome.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // How the conditions in the list are combined is left to the manager.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The string is returned unchanged.
            return result;
        }
      
        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">表单主键</param>
        /// <param name="parameters">参数</param>
        /// <returns>0 or 1</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The text log records the id and every column/value pair to be written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no operation entry is written right after this
                    // open. It is written only after the update succeeds, so a failed update
                    // leaves an exception entry but no operation entry.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // The change description is built before SetProperty runs, so anything
                            // it reads from the stored row reflects the values before this update.
                            string strLog = manager.GetUpdateLog(id,parameters);
                            // result is the manager's return value for updating the row with this
                            // id.
                            result = manager.SetProperty(id, parameters);
                            // The log text joins the id with the change description built above.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", System.Reflection.MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + strLog);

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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">开辟参数</param>
        /// <param name="parameters">键值数组</param>
        /// <returns>0和1</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Both the condition and the new values are rendered with
            // ConvertUtil.ParametersToString before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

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
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // The condition is first resolved to a single id by reading the id
                            // column of the matching row. Because GetProperty returns one string,
                            // only that one id is updated.
                            string id = manager.GetProperty(whereParameter, CateringTableRcordEntity.FieldId);
                            // The change description is built before the update, as in
                            // SetProperty01.
                            string strLog = manager.GetUpdateLog(id, parameters);
                            // The update then runs by id, not by the original condition.
                            result = manager.SetProperty(id, parameters);
                            // The entry names the resolved id, not the condition it came from.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + strLog);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性03
        /// 这是关于表单的属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">传来的参数</param>
        /// <returns>0</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The condition list and the update list are logged separately.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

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
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // Every id matching the conditions is collected first; then each row
                            // is updated one at a time with the same parameters.
                            string[] ids = manager.GetProperties(whereParameters, CateringTableRcordEntity.FieldId);
                            // No transaction is begun here, unlike SetProperty04 and 05; the loop
                            // runs on the plain open connection.
                            foreach (string id in ids)
                            {
                                // Each row gets its own change description, built before that
                                // row's update.
                                string strLog = manager.GetUpdateLog(id, parameters);
                                // result adds up the per-row return values. Example: three
                                // matching ids each returning 1 give 3, and no matching ids give
                                // 0.
                                result += manager.SetProperty(id, parameters);
                                // One operation entry is written per updated id.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
       
      
        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">名称</param>
        /// <param name="values">数值</param>
        /// <param name="parameter">目标参数</param>
        /// <returns>0 or 1</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // string.Join on values runs outside the try blocks, so a null values array throws
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            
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
                            // The transaction is opened right after the business connection and
                            // before the id lookup, so both the lookup and every update run inside
                            // it.
                            dbHelper.BeginTransaction();
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // Rows are selected where name equals one of values, and their id
                            // column is read back. Example: name "Code" with values {"A","B"}
                            // matching two rows gives two ids.
                            string[] ids = manager.GetProperties(name, values, CateringTableRcordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single-pair overloads of GetUpdateLog and SetProperty are
                                // used, because only one column is updated per row.
                                string strLog = manager.GetUpdateLog(id,parameter);
                                // The per-row return values are added up as in SetProperty03.
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                            // Commits only after every id has been updated and logged. The log
                            // entries go through the user-center helper, which is not part of this
                            // transaction.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // A failure in the lookup, in an update or in a log write rolls back
                            // every business-side change made in this call, and the exception is
                            // then recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
       
        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">名称</param>
        /// <param name="values">值</param>
        /// <param name="parameters">参数</param>
        /// <returns>0 or 1</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // As in SetProperty04, a null values array makes string.Join throw before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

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
                            // The transaction covers both ways of getting the ids as well as the
                            // updates.
                            dbHelper.BeginTransaction();
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            string[] ids = null;
                            // The comparison ignores case. If name is "id" in any case, values are
                            // taken as the ids directly with no lookup; otherwise the ids are read
                            // from rows where name matches one of values. Example: name "ID" with
                            // values {7, "x", null} gives ids {"7", "x", null}. A null name throws
                            // NullReferenceException here, inside the try, so the transaction is
                            // rolled back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, CateringTableRcordEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each id, including a null entry from the direct path, is passed as
                            // is to GetUpdateLog and SetProperty.
                            foreach (string id in ids)
                            {
                                string strLog = manager.GetUpdateLog(id, parameters);
                                // The list form of SetProperty is used, so every pair in
                                // parameters is applied to each row.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                            // Commits only when every listed id has been handled.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the updates made in this call before the exception is
                            // logged.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
       
        /// <summary>
        /// 批量更新01
        /// 使用条件查询，供前端程序查询使用
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">编号</param>
        /// <param name="updateField">更新field</param>
        /// <param name="updateValues">更新数值</param>
        /// <returns>数量</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // ids and updateValues must both be non-null, because string.Join runs here before the
            // try blocks.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // This start entry is written before the length check, so it appears even for
                    // calls rejected below.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. Example: ids {"a","b"} with values {"1"} are rejected, while
                            // ids {"a","b"} with values {"1","2"} set a to 1 and b to 2.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch is logged here and then again by the inner and
                                // outer catch blocks as it propagates.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check has passed, so a
                            // rejected call changes no rows.
                            dbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // Each row's change description is built before its update, from
                                // the same single pair that SetProperty then applies.
                                string strLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The per-row return values are added up into the returned count.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                                // index keeps updateValues[index] aligned with the current id.
                                index++;
                            }
                            // Commits all the paired updates together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this batch.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 批量更新02
        /// 使用条件查询，供前端程序查询使用
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">代码</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新数值</param>
        /// <returns>数量</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // codes and updateValues must be non-null because of string.Join.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start entry is written here; entries are written per code inside the
                    // loop.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // The transaction begins after the manager is built and covers every
                            // code's update.
                            dbHelper.BeginTransaction();
                            int index = 0;
                            // No length check is made, so updateValues needs at least as many
                            // entries as codes. A shorter array throws IndexOutOfRangeException
                            // once index passes its end, which rolls back the earlier updates;
                            // extra values are ignored. Example: codes {"A","B","C"} with values
                            // {"1","2"} update A and B, then fail on C and undo both.
                            foreach (string code in codes)
                            {
                                // Rows are matched by code through the manager's condition-based
                                // overload. No change description is built first, so the log entry
                                // records only the code, the field and the new value.
                                result += manager.SetProperty(new KeyValuePair<string, object>(CateringTableRcordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            // Committed once every code has been processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure, including an index error from a short updateValues
                            // array, undoes all updates from this call.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取多属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">数值集合</param>
        /// <param name="targetField">目标集合属性</param>
        /// <returns>属性集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // fieldName and values are shown as an IN-style condition. values must be non-null
            // because of string.Join.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // Returns the targetField values of the rows where fieldName matches
                            // one of values. SetProperty04, SetProperty05 and
                            // BatchSetDeleteByCodes make the same manager call to turn non-key
                            // values into ids.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取多属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">where参数</param>
        /// <param name="targetField">目标属性列</param>
        /// <returns>属性集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The condition list is rendered for the text log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // This is the condition-list form of the call above; SetProperty03
                            // uses it to collect the ids it updates.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #region .Add(新增实体) 属性操作

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">目标实体</param>
        /// <param name="statusCode">返回代码</param>
        /// <returns>状态码 用来判定是否运行完毕</returns>
        public string Add(BaseUserInfo userInfo, CateringTableRcordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Only the method name is logged here; the entity's contents are not written to the
            // text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Add");
            
            string result = string.Empty;
            // statusCode starts empty and is set only after AddEntity returns. statusMessage has
            // no initial value, which the language allows because every failure path throws
            // instead of returning.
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
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // The manager's return value is treated as the new record's id: it
                            // goes into the log entry below and is returned to the caller.
                            result = manager.AddEntity(entity);
                            // OKAdd is set whenever AddEntity returns without throwing.
                            statusCode = StatusCode.OKAdd.ToString();

                            // The message text comes from the manager for the status code just
                            // set.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged only after the insert succeeds, together with the returned
                            // id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", System.Reflection.MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">目标实体</param>
        /// <param name="statusCode">返回代号</param>
        /// <returns>是否执行成功标志</returns>
        public int Update(BaseUserInfo userInfo, CateringTableRcordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // As in Add, the entity's field values are not written to the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Update");
         
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the using blocks but only assigned and read inside the inner try.
            string strLog = string.Empty;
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
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // Built before UpdateEntity, so the description reflects the stored
                            // row before the change.
                            strLog = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            // OKUpdate depends only on UpdateEntity returning, not on its count,
                            // so an update that changes no rows still reports OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entry joins the entity's id with the description built before
                            // the update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", System.Reflection.MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strLog);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// 设置删除状态01
        /// </summary>
        /// <param name="userInfo">用户主键</param>
        /// <param name="id">the id</param>
        /// <returns>删除状态</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The id is logged as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // This operation entry is written before the delete runs, so it exists even
                    // when the delete then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // The row is flagged by id through the manager's SetDeleted with false
                            // as the second argument; the manager's return value becomes the
                            // result.
                            result = manager.SetDeleted(id,false);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// 置删除状态02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">目标参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // As in GetProperty02, a null parameter.Value throws here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
           
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Value.ToString() is called again for this operation entry, which is written
                    // before the delete.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // The single condition is wrapped in a one-element array to fit the
                            // manager's array overload. Unlike SetDeleted01 and 03, no false
                            // argument is passed.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo,ex);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// 置删除状态03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The condition list is rendered once for the text log and once more for the operation
            // entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Written before the delete, like the other SetDeleted overloads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // The list goes to the manager with false, as in the id-based
                            // overload.
                            result = manager.SetDeleted(parameters,false);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
       
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户目标信息</param>
        /// <param name="code">代码</param>
        /// <returns>删除标志</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The code is logged before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
            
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
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);

                            // A one-element condition on the code column is built; the manager's
                            // return value for that condition is returned.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(CateringTableRcordEntity.FieldCode, code) });

                            // Written only after the delete call returns, unlike the SetDeleted
                            // overloads, which log first.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), "编号：" + code);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">目标数组</param>
        /// <param name="statusCode">状态码</param>
        /// <returns>状态码</returns>
        public string BatchAdd(BaseUserInfo userInfo, CateringTableRcordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchAdd");
       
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
                            // A single transaction covers every insert in the array.
                            dbHelper.BeginTransaction();
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // An empty array runs no iterations: result stays empty, no operation
                            // entries are written, OKAdd is still set and the empty transaction is
                            // committed.
                            foreach (CateringTableRcordEntity entity in entities)
                            {
                                // result is overwritten on each pass, so only the last entity's
                                // value is returned. Example: three inserts returning "11", "12"
                                // and "13" return "13"; the earlier values appear only in the
                                // per-entity log entries.
                                result = manager.AddEntity(entity);
                                // These entries go through the user-center helper, outside the
                                // business transaction, so a later rollback does not remove them.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set before the commit, but it reaches the caller only
                            // if the commit also succeeds.
                            statusCode = StatusCode.OKAdd.ToString();

                            statusMessage = manager.GetStateMessage(statusCode);


                           // Commits only after every entity has been inserted and the status
                           // message built.
                           dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert made in this call.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">记录条数</param>
        /// <param name="statusCode">状态码</param>
        /// <returns>bitValue</returns>
        public int BatchUpdate(BaseUserInfo userInfo, CateringTableRcordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchUpdate");
            
            // Starts at zero and accumulates across entities.
            int result = 0;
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
                            // One transaction covers the updates of all entities.
                            dbHelper.BeginTransaction();
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // Each entity's description is built before its own update, as in
                            // Update.
                            foreach (CateringTableRcordEntity entity in entities)
                            {
                                string strLog = manager.GetUpdateLog(entity);
                                // Counts are added up across entities. Example: two updates
                                // returning 1 each give 2, and an empty array gives 0 with
                                // OKUpdate still set.
                                result += manager.UpdateEntity(entity);
                                // Like the batch-insert entries, these are written outside the
                                // business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + strLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits only after every entity has been updated.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update in the batch before the exception is logged.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键id数组</param>
        /// <returns>删除数量</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // A null ids array makes string.Join throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
                   
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Written before the delete and listing every requested id, so it appears even
                    // if the delete fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);
                            // The transaction begins after the manager is built and wraps a single
                            // array-based SetDeleted call.
                            dbHelper.BeginTransaction();
                            // All ids go to the manager in one call with false; the result is
                            // whatever count the manager returns.
                            result = manager.SetDeleted(ids,false);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除标志(用Code)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">代码</param>
        /// <returns>删除数量</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // A null codes array makes string.Join throw before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));

            int result = 0;
            // Declared outside the using blocks, but only assigned and read inside them.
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
                            CateringTableRcordManager manager = new CateringTableRcordManager(dbHelper, userInfo);

                            // Codes are resolved to ids before the transaction starts, so the
                            // lookup itself is not part of the transaction.
                            ids = manager.GetProperties(CateringTableRcordEntity.FieldCode, codes, CateringTableRcordEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The resolved ids are flagged in one call with false, as in
                            // BatchSetDelete.
                            result = manager.SetDeleted(ids,false);
                            // The operation entry follows the commit, so it is written only once
                            // the delete has committed, and it lists the resolved ids rather than
                            // the codes.
                            dbHelper.CommitTransaction();
                            //LOG
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the delete-flag change if it, the commit or the later log
                            // write fails.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
