/*
 * Serves create, read, update, soft-delete and paging operations on tRentRecordMain records as a
 * WCF service, and every public method follows one fixed pattern across two databases. The
 * user-center connection is opened first and closed last, and it is used only to write operation
 * and exception logs through BaseLogManager and BaseExceptionManager. A nested business connection
 * carries the actual query or write, through a tRentRecordMainManager built for each call or, for
 * paging, through DbLogic. Each method writes a text line through LogUtil before touching either
 * database and times itself with StartDebug/EndDebug. Calls share nothing but the service name and
 * the two connection strings, which are captured when the instance is built. The batch writes and
 * SetProperty04/05 run inside a business-database transaction; the other writes run without one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRentRecordMain
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRentRecordMainService : MarshalByRefObject, ItRentRecordMainService, ItRentRecordMainServiceAuto
    {
		/// <summary>
        /// 服务名称
        /// </summary>
		private string serviceName = "tRentRecordMain";

        /// <summary>
        /// 用户中心数据库联接字符串
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库联接字符串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region 获取数据
		
		/// <summary>
		/// 获取数据表
		/// </summary>
        /// <param name="userInfo">当前用户信息</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
            // StartDebug returns a start stamp that EndDebug uses at the end of the method to time
            // the call. An exception jumps past EndDebug, so only calls that complete are timed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // userInfo must not be null, because RealName is read here before any database work.
            // values must not be null either, because string.Join throws on a null array. With
            // fieldName F and values {"1","2"}, the log shows the condition as "F in (1,2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table carrying the entity table name, so the variable holds a
            // value before the manager runs. On success it is replaced by the manager's table.
            DataTable dataTable = new DataTable(tRentRecordMainEntity.TableName);
            // This helper talks to the user-center database, which here serves only for the
            // operation log and the exception log. The using block disposes it even when a catch
            // below rethrows.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The operation-log entry for a read is written before the query runs, so it
                    // is recorded even when the query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block, so the business
                    // connection closes first and the user-center connection stays open for
                    // exception logging until the very end.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRentRecordMainManager tRentRecordMainManager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // This overload takes no sort argument and always orders by
                            // FieldSortCode. The manager receives the column name and the value
                            // list and builds the "in" condition from them.
                            dataTable = tRentRecordMainManager.GetDataTable(fieldName, values, tRentRecordMainEntity.FieldSortCode);
                            // The name is set again after the manager returns, so the result
                            // carries the entity table name whatever name the manager gave it. A
                            // DataTable sent back over a WCF boundary needs a non-empty TableName
                            // to be serialized.
                            dataTable.TableName = tRentRecordMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A business-side failure is logged through the user-center
                            // connection, which is still open here, and then rethrown.
                            // IncludeExceptionDetailInFaults on the class lets the exception
                            // detail travel to the client in the fault.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs whether the query succeeded or not, and the enclosing
                            // using then disposes the helper.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch handles failures to open the user-center connection or to write
                    // the operation log. It also receives every exception rethrown from the inner
                    // block, which passes through LogException again here before reaching the
                    // caller.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closing happens last, after the business connection's finally has already
                    // run.
                    dbHelper.Close();
                }
            }
            // Reached only when no exception escaped both blocks, so the returned table is always
            // the one produced by the manager.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
		}

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="selectField">返回数据字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Reads rows through the manager with a caller-supplied column list, WHERE text and
            // sort. All three are optional and may be null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Null arguments concatenate as empty text, so a call with no arguments still logs a
            // line, just with empty fields.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode before the manager is called. For
            // example, sort "" becomes FieldSortCode, while any non-empty sort passes through
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRentRecordMainEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tRentRecordMainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The label "获取数据表02" tells this overload apart from 01 and 03 in the
                    // operation log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRentRecordMainManager tRentRecordMainManager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // whereSql is handed to the manager exactly as received; this layer
                            // neither inspects nor changes the condition text.
                            dataTable = tRentRecordMainManager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tRentRecordMainEntity.TableName;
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="selectField">返回数据字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same as the previous overload, except the condition arrives as key/value pairs
            // instead of WHERE text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ParametersToString renders the pairs only for the text log; the list itself goes to
            // the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The sort default works as in GetDataTable02: null or empty becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRentRecordMainEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tRentRecordMainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRentRecordMainManager tRentRecordMainManager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // The manager takes selectField first, then the pairs, then sort,
                            // which is a different order from this method's own parameters.
                            dataTable = tRentRecordMainManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tRentRecordMainEntity.TableName;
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回数据字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows, and through recordCount the total row count reported by
            // DbLogic. Only DbLogic assigns recordCount, so a caller receives no count when an
            // exception propagates.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log records pageIndex but not pageSize or group.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(tRentRecordMainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // Paging bypasses the manager and goes straight to DbLogic, passing
                            // the entity table name and FieldId as the key column. Unlike
                            // GetDataTable02/03, sort is not defaulted here, so a null or empty
                            // sort reaches DbLogic as given. Whether pageIndex counts from 0 or 1
                            // is settled inside DbLogic.
                            dataTable = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tRentRecordMainEntity.TableName, tRentRecordMainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = tRentRecordMainEntity.TableName;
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
		public tRentRecordMainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key through the manager. The result stays null unless
            // the manager call completes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01" + "，获取实体 Id：" + id);
            tRentRecordMainEntity tRentRecordMainEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRentRecordMainManager tRentRecordMainManager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // Whatever the manager returns for an id, including for an id with no
                            // row, is passed back unchanged.
                            tRentRecordMainEntity = tRentRecordMainManager.GetEntity(id);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return tRentRecordMainEntity;
		}

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tRentRecordMainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Loads one entity by its code column rather than by its key, using the same
            // connection and logging pattern as GetEntity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tRentRecordMainEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // Matching on the code is done entirely inside
                            // manager.GetEntityByCode; this method only adds the logging and the
                            // connection handling.
                            entity = manager.GetEntityByCode(code);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 根据编号获取主键
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Looks up the primary key of the row with a given code by reading a single column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned here. The return compiles because every path that reaches it passes
            // through the assignment inside the inner try, and every other path leaves by
            // exception.
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // GetProperty takes a condition pair and a target column. The pair
                            // (FieldCode, code) selects the row and FieldId is the column read, so
                            // for a row with code C and id 17, passing C returns "17".
                            value = manager.GetProperty(new KeyValuePair<string, object>(tRentRecordMainEntity.FieldCode, code), tRentRecordMainEntity.FieldId);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Reads the name column of the row with a given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // Same lookup as GetIdByCode with FieldName as the target: the
                            // condition is still FieldCode = code.
                            value = manager.GetProperty(new KeyValuePair<string, object>(tRentRecordMainEntity.FieldCode, code), tRentRecordMainEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据主键获取名称
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>Name列值</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads the name column of the row with a given primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRentRecordMainManager tRentRecordMainManager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // Compared with GetIdByCode the key roles are swapped: FieldId = Id
                            // selects the row and FieldName is returned.
                            value = tRentRecordMainManager.GetProperty(new KeyValuePair<string, object>(tRentRecordMainEntity.FieldId, Id), tRentRecordMainEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 获取指定列的值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">指定列</param>
        /// <returns>列值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any one column, chosen by the caller, from the row with the given primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRentRecordMainManager tRentRecordMainManager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // The id is always matched against FieldId, and targetField is passed
                            // through unchecked. GetNameById is this call with targetField fixed
                            // to FieldName.
                            value = tRentRecordMainManager.GetProperty(new KeyValuePair<string, object>(tRentRecordMainEntity.FieldId, id), targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 获取指定列的值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameter">key值对</param>
        /// <param name="targetField">指定列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column from the row matched by a single caller-supplied key/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null, because ToString() is called on it for this log
            // line before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // The pair is forwarded as the condition. For example, pair
                            // (FieldCode, "C") with targetField FieldId gives the same result as
                            // GetIdByCode(userInfo, "C").
                            value = manager.GetProperty(parameter, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 获取指定列的值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameters">key值对</param>
        /// <param name="targetField">指定列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads one column from the row matched by a list of key/value pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tRentRecordMainManager tRentRecordMainManager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // All pairs go to the manager together as one condition; how they are
                            // combined is decided inside the manager.
                            value = tRentRecordMainManager.GetProperty(parameters, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
		
		#endregion

        #region 设置数据

        /// <summary>
        /// 设置多属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates several columns of the row with the given id and returns the manager's
            // affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 until the update has run. A failure throws rather than returning a count.
            int value = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, the operation-log entry here is written after the
                    // update, so a failed update leaves an exception-log entry but no operation
                    // entry.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // GetUpdateLog is called before SetProperty, so anything it reads from
                            // the stored row is read before this change is applied.
                            string log = manager.GetUpdateLog(id, parameters);
                            value = manager.SetProperty(id, parameters);
                            // The operation-log text joins the id with the change description
                            // built above.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 设置多属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the row found by one condition pair, resolving that row to an id first.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ParametersToString accepts a single pair here as well as the lists used elsewhere.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int value = 0;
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
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // Reads FieldId for the condition pair and then updates by that id, so
                            // only the one id GetProperty returns is updated, not every row the
                            // pair might match.
                            string id = manager.GetProperty(whereParameter, tRentRecordMainEntity.FieldId);
                            string log = manager.GetUpdateLog(id, parameters);
                            // No transaction is used: the id lookup and the update are separate
                            // statements on the same connection.
                            value = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 设置多属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of conditions, one row at a time by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int value = 0;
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
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // Collects all ids matching the condition list through GetProperties
                            // with FieldId as the target, then updates each row by id. With 3
                            // matching rows that each update 1 row, value ends at 3.
                            string[] ids = manager.GetProperties(whereParameters, tRentRecordMainEntity.FieldId);
                            // No transaction is begun here, unlike SetProperty04/05, and this
                            // method issues no rollback when a later row fails. An empty id array
                            // leaves value at 0.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                value += manager.SetProperty(id, parameters);
                                // One operation-log entry is written per row, each with its own id
                                // and change text.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 设置多属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值数组</param>
        /// <param name="parameter">值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column on every row whose column "name" has one of the given values, all
            // inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int value = 0;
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
                            // The transaction starts before the id lookup, so the lookup and all
                            // per-row updates share it. CommitTransaction runs only after every
                            // row has succeeded.
                            dbHelperBusiness.BeginTransaction();
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // The rows are selected by "name in values", and FieldId is returned
                            // for each of them.
                            string[] ids = manager.GetProperties(name, values, tRentRecordMainEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameter);
                                // The single-pair overloads of GetUpdateLog and SetProperty are
                                // used, so each row gets the same one-column change.
                                value += manager.SetProperty(id, parameter);
                                // Operation-log entries go through the user-center connection,
                                // outside the business transaction, so they remain even if the
                                // business transaction later rolls back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every row updated so far in this call; the
                            // exception is then logged and rethrown.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 设置多属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值数组</param>
        /// <param name="parameters">值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04 but sets several columns, and it can take ids directly instead of
            // looking them up.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int value = 0;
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
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            string[] ids = null;
                            // name must be non-null for ToLower. The check ignores case, so "id",
                            // "Id" and "ID" skip the lookup and treat values as ids; any other
                            // name triggers a FieldId lookup as in SetProperty04. The comparison
                            // is against the literal text "id", not against FieldId.
                            if (name.ToLower() != "id")
                            {
                                ids = manager.GetProperties(name, values, tRentRecordMainEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes its string form and nulls stay null. For
                                // example, values {1001, "A7", null} give ids {"1001", "A7",
                                // null}, and the null entry is still passed through the loop
                                // below.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                // Counts add up across ids, so two ids that each update one row
                                // return 2.
                                value += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 批设置多属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">自定义列</param>
        /// <param name="updateValues">自定义列值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Gives each id its own value for one column: ids[i] receives updateValues[i] in
            // column updateField, all in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays must be non-null, because both are joined for this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int value = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the other writes, this one also records a start entry before any
                    // update, in addition to one entry per row.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // The length check comes before BeginTransaction, so mismatched arrays
                            // fail before any row is touched. For example, 3 ids with 2 values
                            // throw here.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exE = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exE);
                                throw exE;
                            }
                            dbHelperBusiness.BeginTransaction();
                            // iNo is the current position in ids, which pairs each id with the
                            // value at the same index. For ids {a,b} and values {x,y}, a gets x
                            // and b gets y.
                            int iNo = 0;
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[iNo]));
                                // The change is a single pair of updateField and the string value;
                                // its row count adds to the running total.
                                value += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[iNo]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                iNo++;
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据编号批量设置属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">自定义列</param>
        /// <param name="updateValues">自定义列值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Same positional pairing as SetBatchProperties, but the rows are addressed by code
            // instead of by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int value = 0;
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
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // No length check precedes the loop. updateValues must have at least
                            // as many entries as codes, otherwise indexing throws inside the
                            // transaction and every earlier update in this call is rolled back.
                            // Values beyond codes.Length are ignored.
                            dbHelperBusiness.BeginTransaction();
                            int iNo = 0;
                            foreach (string code in codes)
                            {
                                // The manager's condition-pair SetProperty is called with
                                // (FieldCode, code) directly, so no ids are resolved first and no
                                // GetUpdateLog text is built.
                                value += manager.SetProperty(new KeyValuePair<string, object>(tRentRecordMainEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[iNo]));
                                // Without change text, the operation log records the code, the
                                // field and the new value instead.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[iNo]);
                                iNo++;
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region 获取指定属性数组

		/// <summary>
		/// 获取指定列属性数组
		/// </summary>
        /// <param name="userInfo">当前用户信息</param>
		/// <param name="fieldName">列名</param>
		/// <param name="values">列值数组</param>
		/// <param name="targetField">指定列名</param>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField value of each row whose fieldName is one of values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // The same manager call supplies the id lookups in SetProperty04/05
                            // and BatchSetDeleteByCodes.
                            value = manager.GetProperties(fieldName, values, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
		}

        /// <summary>
        /// 获取指定列属性数组
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">指定列名</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns the targetField value of each row matching a list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // This is the call SetProperty03 makes with FieldId to collect the ids
                            // it updates.
                            value = manager.GetProperties(whereParameters, targetField);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
		#endregion

        #region 增加、修改、删除

		/// <summary>
        /// 添加实体
		/// </summary>
        /// <param name="userInfo">当前用户信息</param>
		/// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, tRentRecordMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and reports the new key together with a status code and message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string value = string.Empty;
            // statusCode starts empty, but a normal return always follows the OKAdd assignment,
            // and any failure throws instead. statusMessage is assigned only on that same success
            // path.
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
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // The string AddEntity returns becomes this method's result and is
                            // logged as the Id.
                            value = manager.AddEntity(entity);
                            // The status code is the text name of StatusCode.OKAdd, and
                            // GetStateMessage maps that text to the message returned to the
                            // caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written only after the insert completes, so a failed insert leaves
                            // only an exception-log entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + value + ")");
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tRentRecordMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the affected-row count, a status code and a message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int value = 0;
            statusCode = string.Empty;
            string log = string.Empty;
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
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // GetUpdateLog(entity) runs before UpdateEntity, so any stored values
                            // it reads are the ones from before this update.
                            log = manager.GetUpdateLog(entity);
                            value = manager.UpdateEntity(entity);
                            // The status follows the same scheme as Add, with OKUpdate in place of
                            // OKAdd.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The operation log combines the entity's Id with the text
                            // GetUpdateLog produced.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 更新状态(删除一条数据)
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row, found by id, through the manager's SetDeleted and returns its count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int value = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the write methods above, the operation log is written before the
                    // deletion runs, so an entry exists even if the deletion fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // The id is passed together with the literal false, and the manager's
                            // return value becomes the result.
                            value = manager.SetDeleted(id, false);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 更新状态(删除一条数据)
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks the rows matched by one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null; both log lines call ToString() on it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int value = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // The pair is wrapped in a one-element array to reach the manager's
                            // condition-array overload. No false argument is passed here, unlike
                            // SetDeleted01 and 03.
                            value = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 更新状态(删除一条数据)
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks the rows matched by a list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int value = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // The whole list forms the condition, passed along with false.
                            value = manager.SetDeleted(parameters, false);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据Code删除
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks the rows whose code equals the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int value = 0;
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
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // Builds the same one-element condition array as SetDeleted02, fixed
                            // to FieldCode = code. The operation log is written only after this
                            // call returns.
                            value = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRentRecordMainEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region 批量删除、增加

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tRentRecordMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one business transaction and returns a single string result.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // value is overwritten on each insert, so only the key of the last entity is returned.
            // An empty array inserts nothing and returns string.Empty with status OKAdd.
            string value = string.Empty;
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
                            // All inserts share one transaction, so one failing entity rolls back
                            // every insert in this call. Operation-log entries already written for
                            // earlier entities stay, because they go through the user-center
                            // connection.
                            dbHelperBusiness.BeginTransaction();
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            foreach (tRentRecordMainEntity entity in entities)
                            {
                                value = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + value + "）");
                            }
                            // The status is set once after the loop and covers the whole batch.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tRentRecordMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one business transaction and returns the summed row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int value = 0;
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
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            foreach (tRentRecordMainEntity entity in entities)
                            {
                                string log = manager.GetUpdateLog(entity);
                                // Counts are summed: three entities that each update one row
                                // return 3.
                                value += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit follows the status assignment. If commit throws, the catch
                            // rolls back and the method throws, so the caller never receives those
                            // status values.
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks every listed id in one manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int value = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation log lists every id before anything is marked, so it is written
                    // even if the call fails. ids must be non-null for string.Join.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            dbHelperBusiness.BeginTransaction();
                            // One call covers the whole array, and the result is the count
                            // returned by the manager.
                            value = manager.SetDeleted(ids, false);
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据Codes批量删除
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="codes">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to ids and then marks those ids the same way BatchSetDelete does.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int value = 0;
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
                            tRentRecordMainManager manager = new tRentRecordMainManager(dbHelperBusiness, userInfo);
                            // Codes are mapped to ids through GetProperties on FieldCode. This
                            // lookup runs before BeginTransaction, so it is not part of the
                            // transaction.
                            ids = manager.GetProperties(tRentRecordMainEntity.FieldCode, codes, tRentRecordMainEntity.FieldId);
                            dbHelperBusiness.BeginTransaction();
                            value = manager.SetDeleted(ids, false);
                            dbHelperBusiness.CommitTransaction();
                            // The operation log is written after commit and records the resolved
                            // ids rather than the codes passed in.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion
    }
}
