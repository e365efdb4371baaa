/*
 * Reads and writes rows of the table named by LockersRightBackDetailEntity.TableName, or of a
 * table given to a constructor. Add and Update hand off to AddEntity and UpdateEntity. Those open
 * an SQLBuilder statement, decide how the Id column is filled, copy the business columns through
 * the shared SetEntity, stamp audit columns from UserInfo and the database clock, and then end the
 * statement. GetEntity and GetEntityByCode wrap a one-column DataTable query in a new entity. The
 * GetUpdateLog overloads pair stored values with new ones and join whatever BuildUpdateLog returns
 * for each property.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Reflection;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Each instance uses the inherited CurrentTableName, DbHelper, UserInfo, Identity and
    /// ReturnId. The insert, update and query methods read this state, so set it before calling
    /// them.
    /// </summary>
    public class LockersRightBackDetailManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LockersRightBackDetailManager()
        {
            // The dbHelper and userInfo overloads chain back to this constructor, so they all
            // start with the entity's own table and Id as primary key unless a later constructor
            // replaces the table name.
            CurrentTableName = LockersRightBackDetailEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名称</param>
        public LockersRightBackDetailManager(string tableName)
        {
            // This constructor does not run the parameterless one, so only the table name is
            // assigned here. PrimaryKey, DbHelper and UserInfo keep the values BaseManager gives
            // them.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问接口</param>
        public LockersRightBackDetailManager(IDbHelper dbHelper) : this()
        {
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public LockersRightBackDetailManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问接口</param>
        /// <param name="userInfo">用户信息</param>
        public LockersRightBackDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问接口</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名称</param>
        public LockersRightBackDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // This runs after the chained constructors, so the given name replaces the default
            // table name set by the parameterless constructor.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问接口</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">属性内容表</param>
        public LockersRightBackDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // The table is stored on the inherited dtOptionInfo field; nothing in this class reads
            // it.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 新增操作
        /// </summary>
        /// <param name="lockersRightBackDetailEntity">实体</param>
        /// <returns>影响行数或新增记录的Id</returns>
        public string Add(LockersRightBackDetailEntity lockersRightBackDetailEntity)
        {
            // The insert uses whatever Identity and ReturnId the manager holds now; AddEntity
            // explains what the returned string holds in each case.
            return AddEntity(lockersRightBackDetailEntity);
        }

        /// <summary>
        /// 新增操作
        /// </summary>
        /// <param name="lockersRightBackDetailEntity">实体</param>
        /// <param name="identity">Identity插入</param>
        /// <param name="returnId">返回ID</param>
        /// <returns>影响行数或新增记录的Id</returns>
        public string Add(LockersRightBackDetailEntity lockersRightBackDetailEntity, bool identity, bool returnId)
        {
            // Both flags stay set on the instance after this call, so a later Add(entity) on the
            // same manager inserts with the same Id mode.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(lockersRightBackDetailEntity);
        }

        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="lockersRightBackDetailEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(LockersRightBackDetailEntity lockersRightBackDetailEntity)
        {
            return UpdateEntity(lockersRightBackDetailEntity);
        }

        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public LockersRightBackDetailEntity GetEntity(string id)
        {
            // int.Parse throws for null or non-numeric text such as "12a" before any query runs;
            // "12" becomes 12 and goes to the int overload.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public LockersRightBackDetailEntity GetEntity(int id)
        {
            // Queries the current table with Id as the only condition and builds the entity from
            // the returned DataTable.
            LockersRightBackDetailEntity lockersRightBackDetailEntity = new LockersRightBackDetailEntity(GetDataTable(new KeyValuePair<string, object>(LockersRightBackDetailEntity.FieldId, id)));

            return lockersRightBackDetailEntity;
        }

        /// <summary>
        /// 根据编号获取实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public LockersRightBackDetailEntity GetEntityByCode(string code)
        {
            // Same lookup, but keyed on the Code column instead of Id.
            LockersRightBackDetailEntity lockersRightBackDetailEntity = new LockersRightBackDetailEntity(GetDataTable(new KeyValuePair<string, object>(LockersRightBackDetailEntity.FieldCode, code)));

            return lockersRightBackDetailEntity;
        }

        /// <summary>
        /// 新增操作
        /// </summary>
        /// <param name="lockersRightBackDetailEntity">实体</param>
        /// <returns></returns>
        public string AddEntity(LockersRightBackDetailEntity lockersRightBackDetailEntity)
        {
            // This stays empty unless this method produces an Id. On Oracle or Dm it receives the
            // fetched sequence value; on SqlServer or MySql with Identity set it receives the
            // EndInsert result. Every other path returns an empty string.
            string result = string.Empty;

            // 自动设置排序码
            // 如果传过来的对象不是最大值并且传过来的对象没有赋值，那么就默认设定排序码
            if (!(lockersRightBackDetailEntity.SortCode == int.MaxValue) && (lockersRightBackDetailEntity.SortCode == null || lockersRightBackDetailEntity.SortCode == 0))
            {
                lockersRightBackDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilderMain = new SQLBuilder(DbHelper, Identity, ReturnId);
            // The Id column is named here. The branches below decide whether a plain value, a
            // sequence formula or nothing is written into it.
            sqlBuilderMain.BeginInsert(CurrentTableName, LockersRightBackDetailEntity.FieldId);
            if (!Identity)
            {
                // With Identity off, the caller must supply Id; it is written exactly as given.
                sqlBuilderMain.SetValue(LockersRightBackDetailEntity.FieldId, lockersRightBackDetailEntity.Id);
            }
            #region Oracle
            else
            {
                // Without ReturnId, Oracle and Dm draw the Id inside the INSERT from a sequence
                // named SEQ_ plus the upper-cased table name. No value comes back, so result stays
                // empty.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named abc this writes the formula SEQ_ABC.NEXTVAL into the
                        // Id column.
                        sqlBuilderMain.SetFormula(LockersRightBackDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    // 达梦数据库，新增序列SEQ_表名称
                    if (DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        // Dm uses the NEXT VALUE FOR form instead; for table abc that is NEXT
                        // VALUE FOR SEQ_ABC.
                        sqlBuilderMain.SetFormula(LockersRightBackDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // This branch is reached with ReturnId on for Oracle or Dm, or with Identity
                    // on for any other database type. Only the Oracle and Dm case writes an Id
                    // here; for other types the database fills the column.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        if (lockersRightBackDetailEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                // The sequence is fetched before the INSERT so the new Id is known
                                // in advance and can be returned. If the caller already set Id,
                                // that value is used and result stays empty.
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // int.Parse throws if the sequence text is not a whole number, which
                            // stops the insert before EndInsert is reached.
                            lockersRightBackDetailEntity.Id = int.Parse(result);
                        }
                        sqlBuilderMain.SetValue(LockersRightBackDetailEntity.FieldId, lockersRightBackDetailEntity.Id);
                    }
                }
            }
            #endregion

            // Business columns come from SetEntity, the same list UpdateEntity uses, so a column
            // added there is written by both.
            SetEntity(sqlBuilderMain, lockersRightBackDetailEntity);
            if (UserInfo != null)
            {
                // Creator columns are filled only when a user is known, but CreateOn on the next
                // line is stamped from the database clock in every case.
                sqlBuilderMain.SetValue(LockersRightBackDetailEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilderMain.SetValue(LockersRightBackDetailEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilderMain.SetDBNow(LockersRightBackDetailEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilderMain.SetValue(LockersRightBackDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilderMain.SetValue(LockersRightBackDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }

            sqlBuilderMain.SetDBNow(LockersRightBackDetailEntity.FieldModifiedOn);

            // Only SqlServer and MySql with Identity on take the EndInsert return as the result.
            // Elsewhere it is discarded, and result keeps whatever the Id branches put in it.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilderMain.EndInsert().ToString();
            }
            else
            {
                sqlBuilderMain.EndInsert();
            }

            return result;
        }

        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="lockersRightBackDetailEntity">实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(LockersRightBackDetailEntity lockersRightBackDetailEntity)
        {
            // Unlike AddEntity, no Identity or ReturnId is passed, so updates do not depend on
            // those flags.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);

            SetEntity(sqlBuilder, lockersRightBackDetailEntity);
            // The create columns are not written, so the original creator and CreateOn survive an
            // update; only the modified audit columns change.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockersRightBackDetailEntity.FieldModifiedOn);
            // The row is chosen by the entity's Id alone, so Id must be set before calling.
            sqlBuilder.SetWhere(LockersRightBackDetailEntity.FieldId, lockersRightBackDetailEntity.Id);

            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL生成器</param>
        /// <param name="lockersRightBackDetailEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, LockersRightBackDetailEntity lockersRightBackDetailEntity)
        {
            // Each business property is passed whatever its value, for both insert and update. Id
            // and the audit columns are left to the callers.
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldCode, lockersRightBackDetailEntity.Code);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldName, lockersRightBackDetailEntity.Name);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldOrderno, lockersRightBackDetailEntity.Orderno);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldTPayWayID, lockersRightBackDetailEntity.TPayWayID);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldT_PayInfoid, lockersRightBackDetailEntity.T_PayInfoid);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldCardno, lockersRightBackDetailEntity.Cardno);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldLockersRightID, lockersRightBackDetailEntity.LockersRightID);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldBackcount, lockersRightBackDetailEntity.Backcount);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldYJ, lockersRightBackDetailEntity.YJ);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldRentMoney, lockersRightBackDetailEntity.RentMoney);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldBackrent, lockersRightBackDetailEntity.Backrent);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldYHMoney, lockersRightBackDetailEntity.YHMoney);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldDKType, lockersRightBackDetailEntity.DKType);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldGetZJ, lockersRightBackDetailEntity.GetZJ);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldEndtime, lockersRightBackDetailEntity.Endtime);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldBackuser, lockersRightBackDetailEntity.Backuser);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldTicketmoneyList_Id1, lockersRightBackDetailEntity.TicketmoneyList_Id1);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldTicketmoneyList_Id2, lockersRightBackDetailEntity.TicketmoneyList_Id2);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldZJDetail, lockersRightBackDetailEntity.ZJDetail);
            // AddEntity may have filled SortCode before this runs, so the automatic value reaches
            // the insert.
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldSortCode, lockersRightBackDetailEntity.SortCode);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldDeletionStateCode, lockersRightBackDetailEntity.DeletionStateCode);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldEnabled, lockersRightBackDetailEntity.Enabled);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldDescription, lockersRightBackDetailEntity.Description);
            sqlBuilder.SetValue(LockersRightBackDetailEntity.FieldTbackticketMainid, lockersRightBackDetailEntity.TbackticketMainid);
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Builds an Id equals condition and returns the base Delete result unchanged.
            return Delete(new KeyValuePair<string, object>(LockersRightBackDetailEntity.FieldId, id));
        }

        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(LockersRightBackDetailEntity newEntity)
        {
            // Reloads the stored row by the new entity's Id, so the log compares what is in the
            // table with the incoming values.
            LockersRightBackDetailEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder();
            // A log is built only when both objects have the same runtime type and Equals reports
            // a difference; otherwise an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property is visited through reflection. BuildUpdateLog gets the
                // name, the display name from GetPropertyName and both values, and its text is
                // appended in the order GetProperties returns.
                PropertyInfo[] properties = typeof(LockersRightBackDetailEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    result.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameter">参数</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This instance serves only to look up the display name. The old value is read from
            // the stored row by GetProperty, using id and the key as a column name.
            LockersRightBackDetailEntity oldEntity = new LockersRightBackDetailEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            LockersRightBackDetailEntity oldEntity = GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must match a public property name exactly; otherwise Type.GetProperty
                // returns null and the GetValue call throws.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return result.ToString();
        }
    }
}
