/*
 * Stores and reads CardTypeOnAccountEntity records through the inherited BaseManager helpers,
 * using SQLBuilder to build insert and update statements. The constructors set the table name, key
 * column, DbHelper and UserInfo, and every later call relies on them. The instance flags Identity
 * and ReturnId choose how AddEntity supplies the Id column and whether a key comes back. Add and
 * Update pass to AddEntity and UpdateEntity, which share SetEntity for the business columns and
 * then append audit columns. GetEntity and GetEntityByCode load rows into entities, and the
 * GetUpdateLog overloads turn differences between stored and new values into text through
 * BuildUpdateLog.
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
   
    public class CardTypeOnAccountManager : BaseManager, IBaseManager
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeOnAccountManager()
        {
            // These are the default table and key column. Every constructor other than the
            // table-name one chains back here.
            CurrentTableName = CardTypeOnAccountEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeOnAccountManager(string tableName)
        {
            // This constructor does not call the parameterless one, so PrimaryKey keeps whatever
            // BaseManager assigns. DbHelper and UserInfo stay unset until assigned elsewhere.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeOnAccountManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeOnAccountManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeOnAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeOnAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // The chain runs first, so this replaces the default table name that the parameterless
            // constructor set.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardTypeOnAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // The option table is stored in the inherited dtOptionInfo field, on top of what the
            // chained constructors set.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region public string Add(CardTypeOnAccountEntity cardTypeOnAccountEntity)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="cardTypeOnAccountEntity">实体</param>
        public string Add(CardTypeOnAccountEntity cardTypeOnAccountEntity)
        {
            // Relies on the Identity and ReturnId values the manager already holds, which may have
            // been set by an earlier three-argument Add.
            return AddEntity(cardTypeOnAccountEntity);
        }
        #endregion

        #region public string Add(CardTypeOnAccountEntity cardTypeOnAccountEntity, bool identity, bool returnId)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="cardTypeOnAccountEntity">实体</param>
        /// <param name="identity">是否需要自动新增主键</param>
        /// <param name="returnId">是否返回新增数据主键</param>
        public string Add(CardTypeOnAccountEntity cardTypeOnAccountEntity, bool identity, bool returnId)
        {
            // The flags are written to the instance, so they also govern every following Add on
            // this manager.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(cardTypeOnAccountEntity);
        }
        #endregion

        #region public int Update(CardTypeOnAccountEntity cardTypeOnAccountEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="cardTypeOnAccountEntity">实体</param>
        public int Update(CardTypeOnAccountEntity cardTypeOnAccountEntity)
        {
            return UpdateEntity(cardTypeOnAccountEntity);
        }
        #endregion

        #region public CardTypeOnAccountEntity GetEntity(string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public CardTypeOnAccountEntity GetEntity(string id)
        {
            // int.Parse rejects null or non-numeric text, so id must be the decimal form of the
            // key, for example "7".
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region public CardTypeOnAccountEntity GetEntity(int id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public CardTypeOnAccountEntity GetEntity(int id)
        {
            // Fetches the rows whose Id equals id and passes that DataTable to the entity
            // constructor to populate the entity.
            var cardTypeOnAccountEntity = new CardTypeOnAccountEntity(GetDataTable(new KeyValuePair<string, object>(CardTypeOnAccountEntity.FieldId, id)));
            return cardTypeOnAccountEntity;
        }
        #endregion

        #region public CardTypeOnAccountEntity GetEntityByCode(string code)
        /// <summary>
        /// 通过编号获取实体
        /// </summary>
        /// <param name="code">编号</param>
        public CardTypeOnAccountEntity GetEntityByCode(string code)
        {
            // Same pattern as GetEntity(int), but the filter is on the Code column.
            var cardTypeOnAccountEntity = new CardTypeOnAccountEntity(GetDataTable(new KeyValuePair<string, object>(CardTypeOnAccountEntity.FieldCode, code)));
            return cardTypeOnAccountEntity;
        }
        #endregion

        #region public string AddEntity(CardTypeOnAccountEntity cardTypeOnAccountEntity)
        /// <summary>
        /// 添加方法
        /// </summary>
        public string AddEntity(CardTypeOnAccountEntity cardTypeOnAccountEntity)
        {
            // result holds a new key for the caller. It remains empty unless a sequence value is
            // fetched or EndInsert supplies one.
            var result = string.Empty;
            // A null or zero SortCode is replaced by the next value BaseClass.GetSequence returns
            // for this table. SetEntity then writes that value.
            if (cardTypeOnAccountEntity.SortCode == null || cardTypeOnAccountEntity.SortCode == 0)
            {
                cardTypeOnAccountEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // The builder receives the same Identity and ReturnId flags that drive the key logic
            // below.
            var sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, CardTypeOnAccountEntity.FieldId);

            // 主键的生成方式
            if (Identity == false)
            {
                // With Identity off, the Id already on the entity is inserted as given.
                sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldId, cardTypeOnAccountEntity.Id);
            }
            else
            {
                // With Identity on Oracle or Dm and no key wanted back, the database sequence
                // fills Id inside the insert, and result stays empty.
                if (ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named ab this writes SEQ_AB.NEXTVAL. The sequence is SEQ_
                        // followed by the upper-cased table name.
                        sqlBuilder.SetFormula(CardTypeOnAccountEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        // Dm uses NEXT VALUE FOR with the same sequence naming.
                        sqlBuilder.SetFormula(CardTypeOnAccountEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Covers ReturnId true, or a database other than Oracle and Dm. Only Oracle
                    // and Dm set a key here; elsewhere Id is left out of the insert.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        // When the entity already has an Id it is kept, and result stays empty, so
                        // that Id is not returned.
                        if (cardTypeOnAccountEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                var baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                // The next key for this table comes back as text and must parse as
                                // an int on the following step.
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            cardTypeOnAccountEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldId, cardTypeOnAccountEntity.Id);
                    }
                }
            }
            // Business columns follow the key, so inserts and updates share one column list.
            SetEntity(sqlBuilder, cardTypeOnAccountEntity);

            // Creator id and name are written only with a known user. CreateOn is always set from
            // the database clock.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardTypeOnAccountEntity.FieldCreateOn);
            // A new row also gets modifier columns, so its create and modify stamps are both
            // filled at insert.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardTypeOnAccountEntity.FieldModifiedOn);

            // On SQL Server and MySQL with Identity the database generates the key, and the value
            // EndInsert returns is kept as text. Other database types return only what the
            // Oracle/Dm branch stored.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            // If Identity is false, the result is an empty string even though the row was inserted
            // with the caller's Id.
            return result;
        }
        #endregion

        #region public int UpdateEntity(CardTypeOnAccountEntity cardTypeOnAccountEntity)
        /// <summary>
        /// 更新方法
        /// </summary>
        public int UpdateEntity(CardTypeOnAccountEntity cardTypeOnAccountEntity)
        {
            // No identity flags are needed here; Id is used only in the WHERE clause.
            var sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);

            // All SetEntity columns are overwritten from the entity, so pass a fully populated
            // entity rather than a partial one.
            SetEntity(sqlBuilder, cardTypeOnAccountEntity);

            // Create columns are never changed by an update; only the modifier columns and
            // ModifiedOn are refreshed.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardTypeOnAccountEntity.FieldModifiedOn);

            // The statement targets the single Id of the entity, and the result of EndUpdate is
            // returned as is.
            sqlBuilder.SetWhere(CardTypeOnAccountEntity.FieldId, cardTypeOnAccountEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, CardTypeOnAccountEntity cardTypeOnAccountEntity)
        /// <summary>
        /// 执行方法（SQLBuilder）
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, CardTypeOnAccountEntity cardTypeOnAccountEntity)
        {
            // AddEntity and UpdateEntity both call this, so adding a column here affects inserts
            // and updates alike.
            sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldCode, cardTypeOnAccountEntity.Code);
            sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldName, cardTypeOnAccountEntity.Name);
            sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldAccountID, cardTypeOnAccountEntity.AccountID);
            sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldKind_No, cardTypeOnAccountEntity.Kind_No);
            sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldAddMoney, cardTypeOnAccountEntity.AddMoney);
            sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldEnabled, cardTypeOnAccountEntity.Enabled);
            sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldDeletionStateCode, cardTypeOnAccountEntity.DeletionStateCode);
            sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldSortCode, cardTypeOnAccountEntity.SortCode);
            sqlBuilder.SetValue(CardTypeOnAccountEntity.FieldDescription, cardTypeOnAccountEntity.Description);
        }
        #endregion

        #region public int Delete(int id)
        /// <summary>
        /// 删除方法
        /// </summary>
        public int Delete(int id)
        {
            // Builds a one-element key/value array on Id and delegates to the inherited Delete.
            return Delete(new[] { new KeyValuePair<string, object>(CardTypeOnAccountEntity.FieldId, id) });
        }
        #endregion

        #region public string GetUpdateLog(CardTypeOnAccountEntity newEntity)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(CardTypeOnAccountEntity newEntity)
        {
            // newEntity.Id must be non-null. Otherwise its string form is empty and int.Parse
            // inside GetEntity throws.
            var oldEntity = GetEntity(newEntity.Id.ToString());
            var updateLog = new StringBuilder();
            // Text is produced only when the runtime types match exactly and Equals says the
            // entities differ. Otherwise the returned string is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property is read from both entities and passed, with its display
                // name from GetPropertyName, to BuildUpdateLog.
                var propertyInfos = typeof(CardTypeOnAccountEntity).GetProperties();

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
            // Created only to supply GetPropertyName for parameter.Key; it holds no stored data.
            var cardTypeOnAccountEntity = new CardTypeOnAccountEntity();
            
            // The old value is fetched by id and column name through the inherited GetProperty, so
            // the key has to be a column of the table.
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, cardTypeOnAccountEntity.GetPropertyName(parameter.Key), oldValue, newValue);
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
            // One load of the stored record serves every parameter. An empty list returns an empty
            // string.
            var oldEntity = GetEntity(id);
            var updateLog = new StringBuilder();

            foreach (var parameter in parameters)
            {
                // Type.GetProperty is case-sensitive and returns null for a name that is not a
                // public property, so a mismatched key makes GetValue throw.
                var oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                var newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
