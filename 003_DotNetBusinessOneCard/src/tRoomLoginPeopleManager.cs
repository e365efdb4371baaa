/*
 * Stores and reads room login person rows: each person is tied to a room, merchant and room type,
 * with user name, user id, phone and staff id. The constructors fix the table, the key column "Id"
 * and the starting Identity mode. AddEntity builds an INSERT with a generated key, and
 * UpdateEntity builds an UPDATE matched on Id. Both take their data columns from SetEntity and
 * their audit columns from UserInfo and SetDBNow. Lookups and deletes go through the base class
 * with a single column filter. The GetUpdateLog overloads compare stored and new values and
 * collect the text that BuildUpdateLog returns for each pair.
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
    /// tRoomLoginPeopleManager
    /// 房间登录人员
    /// </summary>
    public class tRoomLoginPeopleManager : BaseManager, IBaseManager
    {
        #region 构造函数

        /// <summary>
        /// Defaults that every helper or user constructor inherits by chaining here: the table from
        /// tRoomLoginPeopleEntity.TableName, the key column "Id" and keyIsIdentity as the starting
        /// Identity mode.
        /// </summary>
        public tRoomLoginPeopleManager()
        {
            this.CurrentTableName = tRoomLoginPeopleEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomLoginPeopleEntity.keyIsIdentity;
        }

        /// <summary>
        /// Same key and Identity defaults but for a table the caller names. No other constructor is
        /// chained, so DbHelper and UserInfo keep what the base class gives them.
        /// </summary>
        public tRoomLoginPeopleManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomLoginPeopleEntity.keyIsIdentity;
        }

        /// <summary>
        /// The default constructor runs first, so the table, key and Identity defaults exist before
        /// the database helper is stored.
        /// </summary>
        public tRoomLoginPeopleManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public tRoomLoginPeopleManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// Runs default, then helper, then user, so each constructor in the chain adds only its own
        /// field.
        /// </summary>
        public tRoomLoginPeopleManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// The chain has already set the default table name by this point, so this assignment
        /// overrides it.
        /// </summary>
        public tRoomLoginPeopleManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// Keeps the option table on the inherited dtOptionInfo field, together with the helper and
        /// user from the chain.
        /// </summary>
        public tRoomLoginPeopleManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加 Add
        /// <summary>
        /// 插入房间登录人员
        /// </summary>
        /// <param name="tRoomLoginPeopleEntity">房间登录人员实体</param>
        /// <returns>索引编号</returns>
        public string Add(tRoomLoginPeopleEntity tRoomLoginPeopleEntity)
        {
            return this.AddEntity(tRoomLoginPeopleEntity);
        }

        /// <summary>
        /// 插入房间登录人员
        /// </summary>
        /// <param name="tRoomLoginPeopleEntity">房间登录人员实体</param>
        /// <param name="identity">是否自动增长</param>
        /// <param name="returnId">是否返回编号</param>
        /// <returns>索引编号</returns>
        public string Add(tRoomLoginPeopleEntity tRoomLoginPeopleEntity, Boolean identity, Boolean returnId)
        {
            // ReturnId stays on the manager after this call and AddEntity passes it to the
            // SQLBuilder, so later inserts through the same instance reuse it.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tRoomLoginPeopleEntity);
        }
        #endregion

        #region 更新 Update
        /// <summary>
        /// 更新房间登录人员
        /// </summary>
        /// <param name="tRoomLoginPeopleEntity">房间登录人员实体</param>
        /// <returns>影响行数</returns>
        public int Update(tRoomLoginPeopleEntity tRoomLoginPeopleEntity)
        {
            // The row is chosen by the entity's Id, and UpdateEntity's result is passed through
            // unchanged.
            return this.UpdateEntity(tRoomLoginPeopleEntity);
        }
        #endregion

        #region GetEntity
        public tRoomLoginPeopleEntity GetEntity(string id)
        {
            // Filters on the Id column through the base GetDataTable and constructs the entity
            // from the table that comes back.
            tRoomLoginPeopleEntity tRoomLoginPeopleEntity = new tRoomLoginPeopleEntity(this.GetDataTable(new KeyValuePair<string, object>(tRoomLoginPeopleEntity.FieldId, id)));
            return tRoomLoginPeopleEntity;
        }

        /// <summary>
        /// 根据编码获取记录
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>房间登录人员实体</returns>
        public tRoomLoginPeopleEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity but filtered on the Code column, so a person record can be
            // fetched by its code instead of its key.
            tRoomLoginPeopleEntity tRoomLoginPeopleEntity = new tRoomLoginPeopleEntity(this.GetDataTable(new KeyValuePair<string, object>(tRoomLoginPeopleEntity.FieldCode, code)));
            return tRoomLoginPeopleEntity;
        }
        #endregion

        #region AddEntity 房间登录人员插入实体函数
        /// <summary>
        /// 房间登录人员插入实体
        /// </summary>
        /// <param name="tRoomLoginPeopleEntity">房间登录人员实体</param>
        /// <returns>索引编号</returns>
        public string AddEntity(tRoomLoginPeopleEntity tRoomLoginPeopleEntity)
        {
            // Ends up holding the key that this method returns: the Id the caller set, or a new
            // GUID when there was none.
            string primaryKeyValue = string.Empty;
            // Identity is set to false before the builder is made, so the builder and the key
            // branch below both run in non-identity mode. The flag keeps that value on the
            // instance afterwards.
            this.Identity = false;
            //设置编码
            if (tRoomLoginPeopleEntity.SortCode == null || tRoomLoginPeopleEntity.SortCode == 0)
            {
                // A SortCode of null or 0 is replaced from the sequence named after
                // CurrentTableName, so a custom table name draws from its own sequence. For
                // example, SortCode 0 is replaced, while SortCode 12 is left alone.
                tRoomLoginPeopleEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // An Id of "" gets through this check but leaves primaryKeyValue empty, so the
            // IsNullOrEmpty test below still treats it as missing.
            if (tRoomLoginPeopleEntity.Id != null)
            {
                primaryKeyValue = tRoomLoginPeopleEntity.Id.ToString();
            }
            // The builder receives Identity and ReturnId as they are now, with Identity already
            // cleared.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tRoomLoginPeopleEntity.FieldId);
            //判断是否自动增长
            if (!this.Identity)
            {
                // A missing Id is replaced by a fresh GUID, stored both as the return value and on
                // the entity, so the caller can see the key that was used.
                if (string.IsNullOrEmpty(tRoomLoginPeopleEntity.Id))
                {
                    primaryKeyValue = BaseBusinessLogic.NewGuid();
                    tRoomLoginPeopleEntity.Id = primaryKeyValue;
                }
                // On this path the key column is always written explicitly from the entity's Id.
                sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldId, tRoomLoginPeopleEntity.Id);
            }
            else
            {
                //不返回主键编号时,用数据库序列生成主键
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomLoginPeopleEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tRoomLoginPeopleEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    //取得序列号
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(tRoomLoginPeopleEntity.Id))
                        {
                            if (string.IsNullOrEmpty(primaryKeyValue))
                            {
                                BaseSequenceManager manager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                primaryKeyValue = manager.GetSequence(this.CurrentTableName);
                            }

                            tRoomLoginPeopleEntity.Id = primaryKeyValue;
                        }
                        sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldId, tRoomLoginPeopleEntity.Id);
                    }
                }
            }
            // Adds the person's data columns through SetEntity, the same list that UpdateEntity
            // writes.
            this.SetEntity(sqlBuilder, tRoomLoginPeopleEntity);
            // When UserInfo is null the creator id and name are simply not included, but the
            // creation time below is always written.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // Both timestamps are set through SetDBNow rather than a DateTime value computed in
            // this method.
            sqlBuilder.SetDBNow(tRoomLoginPeopleEntity.FieldCreateOn);
            // On insert the modifier fields copy the creator fields, so a new row names its
            // creator as the last modifier.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomLoginPeopleEntity.FieldModifiedOn);
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                primaryKeyValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // For example, a person added with a null Id gets the generated GUID here and also
            // finds it on its own Id property.
            return primaryKeyValue;
        }
        #endregion

        #region 房间登录人员更新实体函数
        /// <summary>
        /// 房间登录人员更新实体函数
        /// </summary>
        /// <param name="tRoomLoginPeopleEntity">房间登录人员实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tRoomLoginPeopleEntity tRoomLoginPeopleEntity)
        {
            //更新基本信息
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            // No key column is written on update; the Id is used only in the WHERE clause below.
            sqlBuilder.BeginUpdate(this.CurrentTableName);

            // SortCode is written as the entity holds it; unlike AddEntity, this path does not
            // replace a null or 0 value from the sequence.
            this.SetEntity(sqlBuilder, tRoomLoginPeopleEntity);

            // Only the modifier columns are set, so the creator id, creator name and creation time
            // of the row are left unchanged.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomLoginPeopleEntity.FieldModifiedOn);

            // The entity's Id picks the row to change, so it must carry the key of an existing
            // person record.
            sqlBuilder.SetWhere(tRoomLoginPeopleEntity.FieldId, tRoomLoginPeopleEntity.Id);

            // Passes back the builder's result, which the summary describes as the number of
            // affected rows.
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 私有函数

        #region  SetEntity(设置实体)
        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL语句生成器</param>
        /// <param name="tRoomLoginPeopleEntity">房间登录人员实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomLoginPeopleEntity tRoomLoginPeopleEntity)
        {
            #region  设置实体
            // One column list serves both insert and update. A new property on the person entity
            // is stored only once a matching line is added here.
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldCode, tRoomLoginPeopleEntity.Code);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldName, tRoomLoginPeopleEntity.Name);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldTRoomUseInMain, tRoomLoginPeopleEntity.TRoomUseInMain);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldRoomID, tRoomLoginPeopleEntity.RoomID);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldRoomText, tRoomLoginPeopleEntity.RoomText);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldRoomArea, tRoomLoginPeopleEntity.RoomArea);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldMerchantID, tRoomLoginPeopleEntity.MerchantID);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldRoomTypeID, tRoomLoginPeopleEntity.RoomTypeID);
            // These four columns hold the person data: user name, user id, phone number and staff
            // id.
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldUserName, tRoomLoginPeopleEntity.UserName);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldUserID, tRoomLoginPeopleEntity.UserID);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldPhone, tRoomLoginPeopleEntity.Phone);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldStaffID, tRoomLoginPeopleEntity.StaffID);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldEnabled, tRoomLoginPeopleEntity.Enabled);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldDeletionStateCode, tRoomLoginPeopleEntity.DeletionStateCode);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldSortCode, tRoomLoginPeopleEntity.SortCode);
            sqlBuilder.SetValue(tRoomLoginPeopleEntity.FieldDescription, tRoomLoginPeopleEntity.Description);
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
            // Turns the id into an Id-column filter and returns whatever the base Delete reports.
            return this.Delete(new KeyValuePair<string, object>(tRoomLoginPeopleEntity.FieldId, id));
        }

        /// <summary>
        /// 获取编辑日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(tRoomLoginPeopleEntity newEntity)
        {
            // Loads the stored version by the same Id. newEntity.Id must be non-null, otherwise
            // ToString throws before anything is read.
            tRoomLoginPeopleEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // The comparison runs only when both objects share exactly the same runtime type and
            // Equals says they differ. Otherwise the method returns an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property of the entity type is visited through reflection, whether
                // or not its value changed. BuildUpdateLog receives each old and new pair and
                // returns the text for it.
                System.Reflection.PropertyInfo[] properties = typeof(tRoomLoginPeopleEntity).GetProperties();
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
            // This empty entity is used only to look up the display name through GetPropertyName;
            // none of its fields are read.
            tRoomLoginPeopleEntity entity = new tRoomLoginPeopleEntity();
            // Fetches just the one stored column through the base GetProperty, with the key as the
            // column name, instead of loading the full record.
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
            // Reads the stored record once, then takes every old value from that single copy
            // instead of querying the database per key.
            tRoomLoginPeopleEntity entity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key has to be a public property name on the entity. Type.GetProperty
                // returns null for an unknown name, and GetValue on that null throws
                // NullReferenceException.
                var oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                var newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // The pieces follow the order of the parameter list, and this method adds no separator
            // between them.
            return updateLog.ToString();
        }
        #endregion


    }
}
