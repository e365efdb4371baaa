/*
 * Stores and reads CardTypeDiscountEntity records through the inherited BaseManager helpers,
 * building insert and update statements with SQLBuilder. The constructors set the table name, key
 * column, DbHelper and UserInfo, and later calls read them. The Identity and ReturnId flags on the
 * instance decide how AddEntity fills the Id column and what it returns. Add and Update pass to
 * AddEntity and UpdateEntity, which both write the business columns through SetEntity and then add
 * audit columns. GetEntity and GetEntityByCode read rows back into entities, and the GetUpdateLog
 * overloads compare stored values with new ones to build change text through BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text;
using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
   
    public class CardTypeDiscountManager : BaseManager, IBaseManager
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeDiscountManager()
        {
            // These are the default table and key column. Every other constructor except the
            // table-name one chains back here, so it starts from these values.
            CurrentTableName = CardTypeDiscountEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeDiscountManager(string tableName)
        {
            // This constructor does not chain to the parameterless one, so PrimaryKey is not
            // assigned here and keeps whatever BaseManager gives it. DbHelper and UserInfo are
            // also left unset.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeDiscountManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeDiscountManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeDiscountManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeDiscountManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // This runs after the chained constructors, so it replaces the default table name that
            // the parameterless constructor set.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeDiscountManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // The option table is kept in the inherited dtOptionInfo field. Table, key, DbHelper
            // and UserInfo come from the chained constructors.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region public string Add(CardTypeDiscountEntity cardTypeDiscountEntity)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="cardTypeDiscountEntity">实体</param>
        public string Add(CardTypeDiscountEntity cardTypeDiscountEntity)
        {
            // Uses whatever Identity and ReturnId the manager holds now, including values left by
            // an earlier call to the three-argument Add.
            return AddEntity(cardTypeDiscountEntity);
        }
        #endregion

        #region public string Add(CardTypeDiscountEntity cardTypeDiscountEntity, bool identity, bool returnId)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="cardTypeDiscountEntity">实体</param>
        /// <param name="identity">是否需要自动新增主键</param>
        /// <param name="returnId">是否返回新增数据主键</param>
        public string Add(CardTypeDiscountEntity cardTypeDiscountEntity, bool identity, bool returnId)
        {
            // These flags are instance state. They stay in effect for every later Add on the same
            // manager, not only this one.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(cardTypeDiscountEntity);
        }
        #endregion

        #region public int Update(CardTypeDiscountEntity cardTypeDiscountEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="cardTypeDiscountEntity">实体</param>
        public int Update(CardTypeDiscountEntity cardTypeDiscountEntity)
        {
            return UpdateEntity(cardTypeDiscountEntity);
        }
        #endregion

        #region public CardTypeDiscountEntity GetEntity(string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public CardTypeDiscountEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id, so callers must pass the decimal text
            // of the key, for example "42".
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region public CardTypeDiscountEntity GetEntity(int id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public CardTypeDiscountEntity GetEntity(int id)
        {
            // Reads the rows whose Id column equals id and hands the resulting DataTable to the
            // entity constructor to populate the entity.
            var cardTypeDiscountEntity = new CardTypeDiscountEntity(GetDataTable(new KeyValuePair<string, object>(CardTypeDiscountEntity.FieldId, id)));
            return cardTypeDiscountEntity;
        }
        #endregion

        #region public CardTypeDiscountEntity GetEntityByCode(string code)
        /// <summary>
        /// 通过编号获取实体
        /// </summary>
        /// <param name="code">编号</param>
        public CardTypeDiscountEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but filtered on the Code column instead of Id.
            var cardTypeDiscountEntity = new CardTypeDiscountEntity(GetDataTable(new KeyValuePair<string, object>(CardTypeDiscountEntity.FieldCode, code)));
            return cardTypeDiscountEntity;
        }
        #endregion

        #region public string AddEntity(CardTypeDiscountEntity cardTypeDiscountEntity)
        /// <summary>
        /// 添加方法
        /// </summary>
        public string AddEntity(CardTypeDiscountEntity cardTypeDiscountEntity)
        {
            // result carries a new key back to the caller. It stays empty on any path that neither
            // fetches a sequence value nor reads one from EndInsert.
            var result = string.Empty;
            // A null or zero SortCode is replaced by the next value BaseClass.GetSequence gives
            // for this table. This happens before SetEntity copies SortCode into the statement.
            if (cardTypeDiscountEntity.SortCode == null || cardTypeDiscountEntity.SortCode == 0)
            {
                cardTypeDiscountEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // The builder gets the same Identity and ReturnId flags that pick the key branch
            // below.
            var sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, CardTypeDiscountEntity.FieldId);

            // 主键的生成方式
            if (Identity == false)
            {
                // Without Identity the caller owns the key, so the entity's Id is written exactly
                // as given.
                sqlBuilder.SetValue(CardTypeDiscountEntity.FieldId, cardTypeDiscountEntity.Id);
            }
            else
            {
                // With Identity on Oracle or Dm and no ReturnId, the key comes from a sequence
                // evaluated inside the insert itself. No value is known here, so result stays
                // empty.
                if (ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named ab this writes SEQ_AB.NEXTVAL as the Id expression.
                        // The sequence name is SEQ_ followed by the table name in upper case.
                        sqlBuilder.SetFormula(CardTypeDiscountEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        // Dm uses the NEXT VALUE FOR form against the same SEQ_ plus upper-cased
                        // table name sequence.
                        sqlBuilder.SetFormula(CardTypeDiscountEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when ReturnId is true or the database is neither Oracle nor Dm. Only
                    // Oracle and Dm set a key here; other databases leave Id out of the insert.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        // An Id already on the entity is kept. In that case result stays empty, so
                        // the method returns an empty string rather than that Id.
                        if (cardTypeDiscountEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                var baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                // BaseSequenceManager supplies the next key as text for this
                                // table. The text must be numeric because int.Parse follows.
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            cardTypeDiscountEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(CardTypeDiscountEntity.FieldId, cardTypeDiscountEntity.Id);
                    }
                }
            }
            // Business columns are added after the key, so the insert and the update share the one
            // column list in SetEntity.
            SetEntity(sqlBuilder, cardTypeDiscountEntity);

            // Creator columns are written only when a user is known. CreateOn is stamped with the
            // database time in every case.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardTypeDiscountEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardTypeDiscountEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardTypeDiscountEntity.FieldCreateOn);
            // An insert also fills the modifier columns, so a new row carries both create and
            // modify stamps from the database clock.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardTypeDiscountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardTypeDiscountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardTypeDiscountEntity.FieldModifiedOn);

            // On SQL Server and MySQL with Identity, the database assigns the key and the value
            // EndInsert returns becomes result. Any other database type with Identity keeps only
            // what the Oracle/Dm branch put in result.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            // With Identity false the caller's own Id is not echoed back, so the caller receives
            // an empty string.
            return result;
        }
        #endregion
        #region public int UpdateEntity(CardTypeDiscountEntity cardTypeDiscountEntity)
        /// <summary>
        /// 更新方法
        /// </summary>
        public int UpdateEntity(CardTypeDiscountEntity cardTypeDiscountEntity)
        {
            // The update is built without the identity flags. The key column appears only in the
            // WHERE clause and is never written.
            var sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);

            // Every column listed in SetEntity is written from the entity, so the entity should
            // hold the full current record, not only the changed fields.
            SetEntity(sqlBuilder, cardTypeDiscountEntity);

            // Create columns are left untouched on update; only the modifier columns and
            // ModifiedOn are refreshed.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardTypeDiscountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardTypeDiscountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardTypeDiscountEntity.FieldModifiedOn);

            // Only the row whose Id matches is updated, and the value EndUpdate returns is passed
            // back unchanged.
            sqlBuilder.SetWhere(CardTypeDiscountEntity.FieldId, cardTypeDiscountEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #endregion
        #region private void SetEntity(SQLBuilder sqlBuilder, CardTypeDiscountEntity cardTypeDiscountEntity)
        /// <summary>
        /// 执行方法（SQLBuilder）
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, CardTypeDiscountEntity cardTypeDiscountEntity)
        {
            // Shared by AddEntity and UpdateEntity, so a column added here is written by both.
            sqlBuilder.SetValue(CardTypeDiscountEntity.FieldCode, cardTypeDiscountEntity.Code);
            sqlBuilder.SetValue(CardTypeDiscountEntity.FieldName, cardTypeDiscountEntity.Name);
            sqlBuilder.SetValue(CardTypeDiscountEntity.FieldTicketSaleDiscountID, cardTypeDiscountEntity.TicketSaleDiscountID);
            sqlBuilder.SetValue(CardTypeDiscountEntity.FieldKindno, cardTypeDiscountEntity.Kindno);
            sqlBuilder.SetValue(CardTypeDiscountEntity.FieldEnabled, cardTypeDiscountEntity.Enabled);
            sqlBuilder.SetValue(CardTypeDiscountEntity.FieldDeletionStateCode, cardTypeDiscountEntity.DeletionStateCode);
            sqlBuilder.SetValue(CardTypeDiscountEntity.FieldSortCode, cardTypeDiscountEntity.SortCode);
            sqlBuilder.SetValue(CardTypeDiscountEntity.FieldDescription, cardTypeDiscountEntity.Description);
        }
        #endregion

        #region public int Delete(int id)
        /// <summary>
        /// 删除方法
        /// </summary>
        public int Delete(int id)
        {
            // Wraps the id in a one-element key/value array and hands it to the inherited Delete
            // overload.
            return Delete(new[] { new KeyValuePair<string, object>(CardTypeDiscountEntity.FieldId, id) });
        }
        #endregion

        #region public string GetUpdateLog(CardTypeDiscountEntity newEntity)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(CardTypeDiscountEntity newEntity)
        {
            // newEntity.Id must be set. A null Id turns into an empty string, and int.Parse throws
            // on that inside GetEntity.
            var oldEntity = GetEntity(newEntity.Id.ToString());
            var updateLog = new StringBuilder();
            // The log is built only when both objects have exactly the same runtime type and
            // Equals reports them different. Otherwise an empty string comes back.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property of the entity type is visited. BuildUpdateLog receives the
                // property name, its display name from GetPropertyName, and the old and new
                // values.
                var propertyInfos = typeof(CardTypeDiscountEntity).GetProperties();

                foreach (PropertyInfo propertyInfo in propertyInfos)
                {
                    var oldValue = propertyInfo.GetValue(oldEntity, null);
                    var newValue = propertyInfo.GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(propertyInfo.Name, newEntity.GetPropertyName(propertyInfo.Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity only serves to look up the display name for parameter.Key; no data
            // is loaded into it.
            var cardTypeDiscountEntity = new CardTypeDiscountEntity();
            
            // The stored value is read through the inherited GetProperty by id and key, so
            // parameter.Key must name a column of the table.
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, cardTypeDiscountEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <param name="parameters">更新参数集合</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored record is loaded once and each parameter is compared against it. An empty
            // list yields an empty string.
            var oldEntity = GetEntity(id);
            var updateLog = new StringBuilder();

            foreach (var parameter in parameters)
            {
                // parameter.Key must match a public property name exactly. Type.GetProperty
                // returns null for an unknown name, and the GetValue call would then throw.
                var oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                var newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
