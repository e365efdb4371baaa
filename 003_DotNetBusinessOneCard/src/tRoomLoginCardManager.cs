/*
 * Stores and reads room login card rows: the constructors fix the table name, the key column "Id"
 * and the starting Identity mode. AddEntity and UpdateEntity each build one statement with a
 * SQLBuilder. Both send the card's data columns through SetEntity, then add audit columns from
 * UserInfo and timestamps from SetDBNow. Reads and deletes call the base GetDataTable, GetProperty
 * and Delete with a single column filter. The GetUpdateLog overloads pair stored values with new
 * ones and pass each pair to BuildUpdateLog to build a change text. DbHelper, UserInfo, Identity
 * and ReturnId live on the manager instance and are read each time a statement is built.
 */
using System;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using DotNet.Utilities;
using System.Data.Common;
using System.Data.SqlTypes;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomLoginCardManager
    /// 房间登录卡
    /// </summary>
    public class tRoomLoginCardManager : BaseManager, IBaseManager
    {
        #region 构造函数

        /// <summary>
        /// Every constructor that takes an IDbHelper or a BaseUserInfo runs through this one. It
        /// sets the table name from tRoomLoginCardEntity.TableName, the key column "Id" and the
        /// entity's keyIsIdentity flag as the starting Identity mode.
        /// </summary>
        public tRoomLoginCardManager()
        {
            this.CurrentTableName = tRoomLoginCardEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomLoginCardEntity.keyIsIdentity;
        }

        /// <summary>
        /// Sets the same key and Identity defaults but uses the table named by the caller. This
        /// constructor chains to no other, so DbHelper and UserInfo keep whatever the base class
        /// gives them.
        /// </summary>
        public tRoomLoginCardManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomLoginCardEntity.keyIsIdentity;
        }

        /// <summary>
        /// Chains to the default constructor first, so the table, key and Identity defaults are in
        /// place before the database helper is stored.
        /// </summary>
        public tRoomLoginCardManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public tRoomLoginCardManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// The chain runs default, then helper, then user, so each step adds only its own field on
        /// top of the defaults.
        /// </summary>
        public tRoomLoginCardManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// The table name is assigned after the whole chain has run, so it replaces the default
        /// that the parameterless constructor set.
        /// </summary>
        public tRoomLoginCardManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// Stores the option table on the inherited dtOptionInfo field, alongside the helper and
        /// user set by the chain.
        /// </summary>
        public tRoomLoginCardManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加 Add
        /// <summary>
        /// 插入房间登录卡
        /// </summary>
        /// <param name="tRoomLoginCardEntity">房间登录卡实体</param>
        /// <returns>索引编号</returns>
        public string Add(tRoomLoginCardEntity tRoomLoginCardEntity)
        {
            return this.AddEntity(tRoomLoginCardEntity);
        }

        /// <summary>
        /// 插入房间登录卡
        /// </summary>
        /// <param name="tRoomLoginCardEntity">房间登录卡实体</param>
        /// <param name="identity">是否自动增长</param>
        /// <param name="returnId">是否返回编号</param>
        /// <returns>索引编号</returns>
        public string Add(tRoomLoginCardEntity tRoomLoginCardEntity, Boolean identity, Boolean returnId)
        {
            // ReturnId stays on the instance after this call and AddEntity hands it to the
            // SQLBuilder, so later Add calls on the same manager reuse it.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tRoomLoginCardEntity);
        }
        #endregion

        #region 更新 Update
        /// <summary>
        /// 更新房间登录卡
        /// </summary>
        /// <param name="tRoomLoginCardEntity">房间登录卡实体</param>
        /// <returns>影响行数</returns>
        public int Update(tRoomLoginCardEntity tRoomLoginCardEntity)
        {
            // The row is matched on the entity's Id, and the result from UpdateEntity is returned
            // unchanged.
            return this.UpdateEntity(tRoomLoginCardEntity);
        }
        #endregion

        #region GetEntity
        public tRoomLoginCardEntity GetEntity(string id)
        {
            // Builds a filter on the Id column, runs it through the base GetDataTable and
            // constructs the entity from the resulting table.
            tRoomLoginCardEntity tRoomLoginCardEntity = new tRoomLoginCardEntity(this.GetDataTable(new KeyValuePair<string, object>(tRoomLoginCardEntity.FieldId, id)));
            return tRoomLoginCardEntity;
        }

        /// <summary>
        /// 根据编码获取记录
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>房间登录卡实体</returns>
        public tRoomLoginCardEntity GetEntityByCode(string code)
        {
            // Uses the same lookup as GetEntity but filters on the Code column, so a record can be
            // found by its code rather than its key.
            tRoomLoginCardEntity tRoomLoginCardEntity = new tRoomLoginCardEntity(this.GetDataTable(new KeyValuePair<string, object>(tRoomLoginCardEntity.FieldCode, code)));
            return tRoomLoginCardEntity;
        }
        #endregion

        #region AddEntity 房间登录卡插入实体函数
        /// <summary>
        /// 房间登录卡插入实体
        /// </summary>
        /// <param name="tRoomLoginCardEntity">房间登录卡实体</param>
        /// <returns>索引编号</returns>
        public string AddEntity(tRoomLoginCardEntity tRoomLoginCardEntity)
        {
            // Starts empty and ends up holding the key this method returns: the caller's Id when
            // one is supplied, otherwise a newly made GUID.
            string primaryKeyValue = string.Empty;
            // Identity is cleared before the builder is created, so the builder and the branch
            // below both work in non-identity mode. The value stays false on the instance after
            // the call.
            this.Identity = false;
            //设置编码
            if (tRoomLoginCardEntity.SortCode == null || tRoomLoginCardEntity.SortCode == 0)
            {
                // A SortCode of null or 0 counts as unset and is replaced from the sequence named
                // after CurrentTableName. For example, SortCode 0 becomes the next sequence value,
                // while SortCode 7 is kept as given.
                tRoomLoginCardEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // An empty-string Id still passes this test and leaves primaryKeyValue empty. The
            // IsNullOrEmpty check below then treats it as if no Id had been given.
            if (tRoomLoginCardEntity.Id != null)
            {
                primaryKeyValue = tRoomLoginCardEntity.Id.ToString();
            }
            // The builder takes Identity and ReturnId as they stand at this point, which is after
            // Identity has been cleared.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tRoomLoginCardEntity.FieldId);
            //判断是否自动增长
            if (!this.Identity)
            {
                // For a null or empty Id, a fresh GUID becomes the row key and the return value.
                // It is also written back onto the entity so the caller can read it afterwards.
                if (string.IsNullOrEmpty(tRoomLoginCardEntity.Id))
                {
                    primaryKeyValue = BaseBusinessLogic.NewGuid();
                    tRoomLoginCardEntity.Id = primaryKeyValue;
                }
                // On this path the key column always gets an explicit value from the entity.
                sqlBuilder.SetValue(tRoomLoginCardEntity.FieldId, tRoomLoginCardEntity.Id);
            }
            else
            {
                //不返回主键编号时,用数据库序列生成主键
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomLoginCardEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tRoomLoginCardEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    //取得序列号
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(tRoomLoginCardEntity.Id))
                        {
                            if (string.IsNullOrEmpty(primaryKeyValue))
                            {
                                BaseSequenceManager manager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                primaryKeyValue = manager.GetSequence(this.CurrentTableName);
                            }

                            tRoomLoginCardEntity.Id = primaryKeyValue;
                        }
                        sqlBuilder.SetValue(tRoomLoginCardEntity.FieldId, tRoomLoginCardEntity.Id);
                    }
                }
            }
            // Takes the data columns from SetEntity, the same list that UpdateEntity writes.
            this.SetEntity(sqlBuilder, tRoomLoginCardEntity);
            // Without UserInfo the creator id and name columns are left out of the INSERT, but the
            // creation time below is still set.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomLoginCardEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomLoginCardEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // Creation and modification times are both set through SetDBNow rather than from a
            // DateTime computed in this method.
            sqlBuilder.SetDBNow(tRoomLoginCardEntity.FieldCreateOn);
            // On insert the modifier fields repeat the creator fields, so a new row lists its
            // creator as the last modifier.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomLoginCardEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomLoginCardEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomLoginCardEntity.FieldModifiedOn);
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                primaryKeyValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // For example, an entity sent with a null Id gets the generated GUID both here and on
            // its own Id property.
            return primaryKeyValue;
        }
        #endregion

        #region 房间登录卡更新实体函数
        /// <summary>
        /// 房间登录卡更新实体函数
        /// </summary>
        /// <param name="tRoomLoginCardEntity">房间登录卡实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tRoomLoginCardEntity tRoomLoginCardEntity)
        {
            //更新基本信息
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            // The update has no key handling: the Id appears only in the WHERE clause below and is
            // never set as a column.
            sqlBuilder.BeginUpdate(this.CurrentTableName);

            // Writes SortCode exactly as the entity holds it. Unlike AddEntity, a null or 0
            // SortCode is not replaced from the sequence here.
            this.SetEntity(sqlBuilder, tRoomLoginCardEntity);

            // Only the modifier columns are written, so CreateUserId, CreateBy and CreateOn keep
            // their stored values through updates.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomLoginCardEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomLoginCardEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomLoginCardEntity.FieldModifiedOn);

            // The entity's Id selects the row, so it must hold the key of the record being
            // changed.
            sqlBuilder.SetWhere(tRoomLoginCardEntity.FieldId, tRoomLoginCardEntity.Id);

            // Returns what the builder reports, which the summary describes as the affected row
            // count.
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 私有函数

        #region  SetEntity(设置实体)
        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL语句生成器</param>
        /// <param name="tRoomLoginCardEntity">房间登录卡实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomLoginCardEntity tRoomLoginCardEntity)
        {
            #region  设置实体
            // Both insert and update use this column list. A new entity property reaches the
            // database only after a matching line is added here.
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldCode, tRoomLoginCardEntity.Code);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldName, tRoomLoginCardEntity.Name);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldTRoomUseInMain, tRoomLoginCardEntity.TRoomUseInMain);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldRoomID, tRoomLoginCardEntity.RoomID);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldRoomText, tRoomLoginCardEntity.RoomText);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldRoomArea, tRoomLoginCardEntity.RoomArea);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldMerchantID, tRoomLoginCardEntity.MerchantID);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldRoomTypeID, tRoomLoginCardEntity.RoomTypeID);
            // These four columns hold the card data: card number, card state and the two make
            // dates.
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldCardno, tRoomLoginCardEntity.Cardno);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldCardState, tRoomLoginCardEntity.CardState);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldCardMakeDate, tRoomLoginCardEntity.CardMakeDate);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldCardMakeDate2, tRoomLoginCardEntity.CardMakeDate2);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldEnabled, tRoomLoginCardEntity.Enabled);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldDeletionStateCode, tRoomLoginCardEntity.DeletionStateCode);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldSortCode, tRoomLoginCardEntity.SortCode);
            sqlBuilder.SetValue(tRoomLoginCardEntity.FieldDescription, tRoomLoginCardEntity.Description);
            #endregion
        }
        #endregion

        /// <summary>
        /// 删除记录 Delete
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string id)
        {
            // Wraps the id in an Id-column filter and returns what the base Delete reports.
            return this.Delete(new KeyValuePair<string, object>(tRoomLoginCardEntity.FieldId, id));
        }

        /// <summary>
        /// 获取编辑日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(tRoomLoginCardEntity newEntity)
        {
            // Reads the stored row with the same Id. newEntity.Id must not be null, or ToString
            // throws before the lookup happens.
            tRoomLoginCardEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // The property loop runs only when both objects have exactly the same runtime type and
            // Equals reports them as different. Otherwise the method returns an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Reflection walks every public property of the entity type, so each property,
                // changed or not, is sent to BuildUpdateLog, which produces the text for that
                // pair.
                System.Reflection.PropertyInfo[] properties = typeof(tRoomLoginCardEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 获取更新记录
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity exists only to call GetPropertyName for the key; none of its
            // values are read.
            tRoomLoginCardEntity entity = new tRoomLoginCardEntity();
            // Reads one stored value through the base GetProperty, using the key as the column
            // name, instead of loading the whole record.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新记录
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored record once and reads every old value from it, rather than querying
            // once per key.
            tRoomLoginCardEntity entity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be the name of a public property on the entity. Type.GetProperty
                // returns null for an unknown name, and calling GetValue on that null throws
                // NullReferenceException.
                var oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                var newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // The pieces are joined in list order, and this method adds no separator between them.
            return updateLog.ToString();
        }
        #endregion


    }
}
