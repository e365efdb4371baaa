/*
 * Reads and writes rows of the table named by LockersRightEntity.TableName, or of a table supplied
 * to a constructor. Add and Update pass through to AddEntity and UpdateEntity. Both build one
 * SQLBuilder statement: they fix the Id handling, copy the business columns through the private
 * SetEntity, stamp audit columns, and finish the statement. Lookups by Id or Code turn a filtered
 * DataTable into an entity, and the GetUpdateLog overloads compare stored values against new ones
 * through BuildUpdateLog. Identity and ReturnId are instance state, so the Add overload with flags
 * also changes every later insert on the same manager.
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
    /// Works on state inherited from BaseManager: table name, DbHelper, UserInfo and the Identity
    /// and ReturnId flags. These must be set before any insert, update or query.
    /// </summary>
    public class LockersRightManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LockersRightManager()
        {
            // The overloads taking dbHelper or userInfo chain here first, so they share this
            // default table and the Id primary key.
            CurrentTableName = LockersRightEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名称</param>
        public LockersRightManager(string tableName)
        {
            // This constructor skips the parameterless one, so the table name is the only value
            // assigned; PrimaryKey and the helper keep their BaseManager values.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问接口</param>
        public LockersRightManager(IDbHelper dbHelper) : this()
        {
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public LockersRightManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问接口</param>
        /// <param name="userInfo">用户信息</param>
        public LockersRightManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问接口</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名称</param>
        public LockersRightManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // This assignment runs last in the chain, so it overrides the default table name.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问接口</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">属性内容表</param>
        public LockersRightManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // The table is kept on the inherited dtOptionInfo field; no method here uses it.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 新增操作
        /// </summary>
        /// <param name="lockersRightEntity">实体</param>
        /// <returns>影响行数或新增记录的Id</returns>
        public string Add(LockersRightEntity lockersRightEntity)
        {
            return AddEntity(lockersRightEntity);
        }

        /// <summary>
        /// 新增操作
        /// </summary>
        /// <param name="lockersRightEntity">实体</param>
        /// <param name="identity">Identity插入</param>
        /// <param name="returnId">返回ID</param>
        /// <returns>影响行数或新增记录的Id</returns>
        public string Add(LockersRightEntity lockersRightEntity, bool identity, bool returnId)
        {
            // The flags are left on the manager after this call and apply to every following
            // insert through this instance.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(lockersRightEntity);
        }

        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="lockersRightEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(LockersRightEntity lockersRightEntity)
        {
            return UpdateEntity(lockersRightEntity);
        }

        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public LockersRightEntity GetEntity(string id)
        {
            // Non-numeric or null text makes int.Parse throw before the database is touched; "7"
            // is looked up as 7.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public LockersRightEntity GetEntity(int id)
        {
            // A single Id condition filters the current table, and the entity is built from the
            // DataTable that comes back.
            LockersRightEntity lockersRightEntity = new LockersRightEntity(GetDataTable(new KeyValuePair<string, object>(LockersRightEntity.FieldId, id)));

            return lockersRightEntity;
        }

        /// <summary>
        /// 根据编号获取实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public LockersRightEntity GetEntityByCode(string code)
        {
            // Matches on the Code column rather than Id.
            LockersRightEntity lockersRightEntity = new LockersRightEntity(GetDataTable(new KeyValuePair<string, object>(LockersRightEntity.FieldCode, code)));

            return lockersRightEntity;
        }

        /// <summary>
        /// 新增操作
        /// </summary>
        /// <param name="lockersRightEntity">实体</param>
        /// <returns></returns>
        public string AddEntity(LockersRightEntity lockersRightEntity)
        {
            // This is returned as the new Id only when this method learns one: a pre-fetched
            // Oracle or Dm sequence value, or the EndInsert return on SqlServer or MySql with
            // Identity. All other paths return an empty string.
            string result = string.Empty;

            // 自动设置排序码
            // 如果传过来的对象不是最大值并且传过来的对象没有赋值，那么就默认设定排序码
            if (!(lockersRightEntity.SortCode == int.MaxValue) && (lockersRightEntity.SortCode == null || lockersRightEntity.SortCode == 0))
            {
                lockersRightEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilderMain = new SQLBuilder(DbHelper, Identity, ReturnId);
            // The Id column is declared first; the following branches write a caller value, a
            // sequence formula, a fetched value or nothing.
            sqlBuilderMain.BeginInsert(CurrentTableName, LockersRightEntity.FieldId);
            if (!Identity)
            {
                // Without Identity, the caller's Id is inserted unchanged, so the caller must set
                // it.
                sqlBuilderMain.SetValue(LockersRightEntity.FieldId, lockersRightEntity.Id);
            }
            #region Oracle
            else
            {
                // Without ReturnId, Oracle and Dm take the Id from the sequence SEQ_ plus the
                // upper-cased table name during the INSERT itself; the value is not returned.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // A table named abc produces SEQ_ABC.NEXTVAL as the Id expression.
                        sqlBuilderMain.SetFormula(LockersRightEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    // 达梦数据库，新增序列SEQ_表名称
                    if (DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        // Dm spells the same request NEXT VALUE FOR SEQ_ABC for a table named abc.
                        sqlBuilderMain.SetFormula(LockersRightEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Here either ReturnId is on with Oracle or Dm, or the database is another
                    // type; only Oracle and Dm get an explicit Id from this block.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        if (lockersRightEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                // Fetching the sequence ahead of the INSERT lets the new Id be
                                // returned. A caller-set Id skips the fetch, and result stays
                                // empty.
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // If the fetched text is not a whole number, int.Parse throws and
                            // EndInsert is never called.
                            lockersRightEntity.Id = int.Parse(result);
                        }
                        sqlBuilderMain.SetValue(LockersRightEntity.FieldId, lockersRightEntity.Id);
                    }
                }
            }
            #endregion

            // SetEntity supplies the same business columns that UpdateEntity writes, keeping both
            // statements in step.
            SetEntity(sqlBuilderMain, lockersRightEntity);
            // Without UserInfo the creator and modifier id and name are not set, but both
            // timestamps below are still taken from the database clock.
            if (UserInfo != null)
            {
                sqlBuilderMain.SetValue(LockersRightEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilderMain.SetValue(LockersRightEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilderMain.SetDBNow(LockersRightEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilderMain.SetValue(LockersRightEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilderMain.SetValue(LockersRightEntity.FieldModifiedBy, UserInfo.RealName);
            }

            sqlBuilderMain.SetDBNow(LockersRightEntity.FieldModifiedOn);

            // The EndInsert return becomes the result only for SqlServer or MySql with Identity
            // on; other database types keep the value chosen above.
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
        /// <param name="lockersRightEntity">实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(LockersRightEntity lockersRightEntity)
        {
            // No Identity or ReturnId reaches this builder, so updates behave the same whatever
            // those flags hold.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);

            SetEntity(sqlBuilder, lockersRightEntity);
            // Only the modified audit columns are written, so CreateUserId, CreateBy and CreateOn
            // keep their inserted values.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(LockersRightEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LockersRightEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockersRightEntity.FieldModifiedOn);
            // Rows are matched on Id alone, so the entity must carry the Id of the row to change.
            sqlBuilder.SetWhere(LockersRightEntity.FieldId, lockersRightEntity.Id);

            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL生成器</param>
        /// <param name="lockersRightEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, LockersRightEntity lockersRightEntity)
        {
            // Every listed property is written on both insert and update regardless of its value;
            // Id and audit columns are handled by the callers.
            sqlBuilder.SetValue(LockersRightEntity.FieldCode, lockersRightEntity.Code);
            sqlBuilder.SetValue(LockersRightEntity.FieldName, lockersRightEntity.Name);
            sqlBuilder.SetValue(LockersRightEntity.FieldOrderno, lockersRightEntity.Orderno);
            sqlBuilder.SetValue(LockersRightEntity.FieldCardno, lockersRightEntity.Cardno);
            sqlBuilder.SetValue(LockersRightEntity.FieldTequip_detail_Id, lockersRightEntity.Tequip_detail_Id);
            sqlBuilder.SetValue(LockersRightEntity.FieldRentPlanID, lockersRightEntity.RentPlanID);
            sqlBuilder.SetValue(LockersRightEntity.FieldRent, lockersRightEntity.Rent);
            sqlBuilder.SetValue(LockersRightEntity.FieldBackcount, lockersRightEntity.Backcount);
            sqlBuilder.SetValue(LockersRightEntity.FieldRentcount, lockersRightEntity.Rentcount);
            sqlBuilder.SetValue(LockersRightEntity.FieldRentMoney, lockersRightEntity.RentMoney);
            sqlBuilder.SetValue(LockersRightEntity.FieldStarttime, lockersRightEntity.Starttime);
            sqlBuilder.SetValue(LockersRightEntity.FieldEndtime, lockersRightEntity.Endtime);
            sqlBuilder.SetValue(LockersRightEntity.FieldStatus, lockersRightEntity.Status);
            sqlBuilder.SetValue(LockersRightEntity.FieldBackuser, lockersRightEntity.Backuser);
            sqlBuilder.SetValue(LockersRightEntity.FieldBackDate, lockersRightEntity.BackDate);
            sqlBuilder.SetValue(LockersRightEntity.FieldTicketmoneyList_Id, lockersRightEntity.TicketmoneyList_Id);
            sqlBuilder.SetValue(LockersRightEntity.FieldTicketmoneyList_Id2, lockersRightEntity.TicketmoneyList_Id2);
            sqlBuilder.SetValue(LockersRightEntity.FieldTicketmoneyList_Id3, lockersRightEntity.TicketmoneyList_Id3);
            // On insert, this carries the SortCode AddEntity may have just generated.
            sqlBuilder.SetValue(LockersRightEntity.FieldSortCode, lockersRightEntity.SortCode);
            sqlBuilder.SetValue(LockersRightEntity.FieldDeletionStateCode, lockersRightEntity.DeletionStateCode);
            sqlBuilder.SetValue(LockersRightEntity.FieldEnabled, lockersRightEntity.Enabled);
            sqlBuilder.SetValue(LockersRightEntity.FieldDescription, lockersRightEntity.Description);
            sqlBuilder.SetValue(LockersRightEntity.FieldIsWrite, lockersRightEntity.IsWrite);
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Deletes by an Id equals condition through the base Delete and passes its result
            // back.
            return Delete(new KeyValuePair<string, object>(LockersRightEntity.FieldId, id));
        }

        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(LockersRightEntity newEntity)
        {
            // The stored row is loaded by the incoming Id, so the log reflects the table contents
            // versus the new values.
            LockersRightEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder();
            // Nothing is logged, and an empty string comes back, unless both objects share a
            // runtime type and Equals says they differ.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property, in the order reflection returns them, is passed with its
                // display name and both values to BuildUpdateLog, and the returned pieces are
                // concatenated.
                PropertyInfo[] properties = typeof(LockersRightEntity).GetProperties();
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
            // Created only to resolve the display name; the old value comes from the stored row
            // via GetProperty with id and the key used as column name.
            LockersRightEntity oldEntity = new LockersRightEntity();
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
            LockersRightEntity oldEntity = GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // A key that is not an exact public property name makes Type.GetProperty return
                // null, and the GetValue call then throws.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return result.ToString();
        }
    }
}
