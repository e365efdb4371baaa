/*
 * Stores and reads CardWaitDownListEntity records through the inherited BaseManager helpers,
 * composing insert and update SQL with SQLBuilder. The constructors set the table name, key
 * column, DbHelper and UserInfo that every database call uses. The Identity and ReturnId flags
 * kept on the instance decide how AddEntity fills Id and whether a key is returned. Add and Update
 * pass to AddEntity and UpdateEntity; both go through SetEntity for the business columns and then
 * add audit columns. GetEntity and GetEntityByCode turn query results into entities, and the
 * GetUpdateLog overloads describe value changes through BuildUpdateLog.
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
   
    public class CardWaitDownListManager : BaseManager, IBaseManager
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardWaitDownListManager()
        {
            // These are the default table name and key column. All constructors except the
            // table-name one reach this through chaining.
            CurrentTableName = CardWaitDownListEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardWaitDownListManager(string tableName)
        {
            // This constructor skips the parameterless one, so PrimaryKey is whatever BaseManager
            // sets. DbHelper and UserInfo are not assigned either.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardWaitDownListManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardWaitDownListManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardWaitDownListManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardWaitDownListManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // This runs after the chain, so it overrides the default table name with the given
            // one.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardWaitDownListManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // The option table goes into the inherited dtOptionInfo field; the rest comes from the
            // chained constructors.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region public string Add(CardWaitDownListEntity cardWaitDownListEntity)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="cardWaitDownListEntity">实体</param>
        public string Add(CardWaitDownListEntity cardWaitDownListEntity)
        {
            // Uses the Identity and ReturnId already on the instance, possibly left over from a
            // previous three-argument Add.
            return AddEntity(cardWaitDownListEntity);
        }
        #endregion

        #region public string Add(CardWaitDownListEntity cardWaitDownListEntity, bool identity, bool returnId)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="cardWaitDownListEntity">实体</param>
        /// <param name="identity">是否需要自动新增主键</param>
        /// <param name="returnId">是否返回新增数据主键</param>
        public string Add(CardWaitDownListEntity cardWaitDownListEntity, bool identity, bool returnId)
        {
            // Stored on the instance, so these flags persist into later Add calls on the same
            // manager.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(cardWaitDownListEntity);
        }
        #endregion

        #region public int Update(CardWaitDownListEntity cardWaitDownListEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="cardWaitDownListEntity">实体</param>
        public int Update(CardWaitDownListEntity cardWaitDownListEntity)
        {
            return UpdateEntity(cardWaitDownListEntity);
        }
        #endregion

        #region public CardWaitDownListEntity GetEntity(string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public CardWaitDownListEntity GetEntity(string id)
        {
            // The id text is converted with int.Parse, which throws on null or non-numeric input
            // such as "x1".
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region public CardWaitDownListEntity GetEntity(int id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public CardWaitDownListEntity GetEntity(int id)
        {
            // Queries the rows whose Id equals id and passes the DataTable to the entity
            // constructor to populate the entity.
            var cardWaitDownListEntity = new CardWaitDownListEntity(GetDataTable(new KeyValuePair<string, object>(CardWaitDownListEntity.FieldId, id)));
            return cardWaitDownListEntity;
        }
        #endregion

        #region public CardWaitDownListEntity GetEntityByCode(string code)
        /// <summary>
        /// 通过编号获取实体
        /// </summary>
        /// <param name="code">编号</param>
        public CardWaitDownListEntity GetEntityByCode(string code)
        {
            // Identical lookup, keyed on the Code column instead of Id.
            var cardWaitDownListEntity = new CardWaitDownListEntity(GetDataTable(new KeyValuePair<string, object>(CardWaitDownListEntity.FieldCode, code)));
            return cardWaitDownListEntity;
        }
        #endregion

        #region public string AddEntity(CardWaitDownListEntity cardWaitDownListEntity)
        /// <summary>
        /// 添加方法
        /// </summary>
        public string AddEntity(CardWaitDownListEntity cardWaitDownListEntity)
        {
            // result is the key text handed back. It is filled only from a fetched sequence value
            // or from EndInsert.
            var result = string.Empty;
            // A missing or zero SortCode is replaced by the table's next BaseClass.GetSequence
            // value before SetEntity writes it.
            if (cardWaitDownListEntity.SortCode == null || cardWaitDownListEntity.SortCode == 0)
            {
                cardWaitDownListEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // The flags given to the builder are the same ones used below to choose the key
            // strategy.
            var sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, CardWaitDownListEntity.FieldId);

            // 主键的生成方式
            if (Identity == false)
            {
                // Identity off means the caller-supplied Id is inserted unchanged.
                sqlBuilder.SetValue(CardWaitDownListEntity.FieldId, cardWaitDownListEntity.Id);
            }
            else
            {
                // Identity on Oracle or Dm without ReturnId lets the sequence fill Id inside the
                // insert, so result is never set on this path.
                if (ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named ab the Id expression becomes SEQ_AB.NEXTVAL, that is,
                        // SEQ_ plus the upper-cased table name.
                        sqlBuilder.SetFormula(CardWaitDownListEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        // Dm reads the same sequence with NEXT VALUE FOR syntax.
                        sqlBuilder.SetFormula(CardWaitDownListEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Applies when ReturnId is true or the database is not Oracle or Dm. Only
                    // Oracle and Dm set the key in this branch.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        // An existing Id on the entity is kept, and result then stays empty, so
                        // the caller gets an empty string rather than that Id.
                        if (cardWaitDownListEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                var baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                // The sequence manager returns the next key as text, which must be
                                // a valid int for the parse that follows.
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            cardWaitDownListEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(CardWaitDownListEntity.FieldId, cardWaitDownListEntity.Id);
                    }
                }
            }
            // Business columns come after the key, so the insert uses the same column list as the
            // update.
            SetEntity(sqlBuilder, cardWaitDownListEntity);

            // Creator columns are written only when UserInfo is set. CreateOn always takes the
            // database's current time.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardWaitDownListEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardWaitDownListEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardWaitDownListEntity.FieldCreateOn);
            // Modifier columns are filled on insert too, so a fresh row has both audit stamps.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardWaitDownListEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardWaitDownListEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardWaitDownListEntity.FieldModifiedOn);

            // On SQL Server and MySQL with Identity the generated key comes from EndInsert and is
            // kept as text. Other database types keep only what the Oracle/Dm branch stored.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            // With Identity false nothing is assigned to result, so the caller gets an empty
            // string.
            return result;
        }
        #endregion

        #region public int UpdateEntity(CardWaitDownListEntity cardWaitDownListEntity)
        /// <summary>
        /// 更新方法
        /// </summary>
        public int UpdateEntity(CardWaitDownListEntity cardWaitDownListEntity)
        {
            // The update needs no identity flags, because Id is only matched in the WHERE clause.
            var sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);

            // Every SetEntity column is rewritten from the entity, so callers should pass the
            // complete current record.
            SetEntity(sqlBuilder, cardWaitDownListEntity);

            // Creation stamps are kept as stored; only the modifier columns and ModifiedOn change.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardWaitDownListEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardWaitDownListEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardWaitDownListEntity.FieldModifiedOn);

            // Limits the update to the row with this entity's Id, and EndUpdate's result is
            // returned directly.
            sqlBuilder.SetWhere(CardWaitDownListEntity.FieldId, cardWaitDownListEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, CardWaitDownListEntity cardWaitDownListEntity)
        /// <summary>
        /// 执行方法（SQLBuilder）
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, CardWaitDownListEntity cardWaitDownListEntity)
        {
            // Called by both AddEntity and UpdateEntity, so the columns listed here are written
            // identically on insert and update.
            sqlBuilder.SetValue(CardWaitDownListEntity.FieldCode, cardWaitDownListEntity.Code);
            sqlBuilder.SetValue(CardWaitDownListEntity.FieldName, cardWaitDownListEntity.Name);
            sqlBuilder.SetValue(CardWaitDownListEntity.FieldCardno, cardWaitDownListEntity.Cardno);
            sqlBuilder.SetValue(CardWaitDownListEntity.FieldEquiID, cardWaitDownListEntity.EquiID);
            sqlBuilder.SetValue(CardWaitDownListEntity.FieldIsDown, cardWaitDownListEntity.IsDown);
            sqlBuilder.SetValue(CardWaitDownListEntity.FieldSortCode, cardWaitDownListEntity.SortCode);
            sqlBuilder.SetValue(CardWaitDownListEntity.FieldDeletionStateCode, cardWaitDownListEntity.DeletionStateCode);
            sqlBuilder.SetValue(CardWaitDownListEntity.FieldEnabled, cardWaitDownListEntity.Enabled);
            sqlBuilder.SetValue(CardWaitDownListEntity.FieldDescription, cardWaitDownListEntity.Description);
            sqlBuilder.SetValue(CardWaitDownListEntity.FieldDownLoadTimes, cardWaitDownListEntity.DownLoadTimes);
        }
        #endregion

        #region public int Delete(int id)
        /// <summary>
        /// 删除方法
        /// </summary>
        public int Delete(int id)
        {
            // Wraps the id as a single key/value condition on Id and passes it to the inherited
            // Delete.
            return Delete(new[] { new KeyValuePair<string, object>(CardWaitDownListEntity.FieldId, id) });
        }
        #endregion

        #region public string GetUpdateLog(CardWaitDownListEntity newEntity)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(CardWaitDownListEntity newEntity)
        {
            // newEntity.Id must be set. A null Id gives an empty string, which int.Parse in
            // GetEntity rejects.
            var oldEntity = GetEntity(newEntity.Id.ToString());
            var updateLog = new StringBuilder();
            // Change text is produced only if both objects have the exact same runtime type and
            // Equals says they differ. Otherwise the result is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // For each public property, BuildUpdateLog receives its name, its display name
                // from GetPropertyName, and the stored and new values.
                var propertyInfos = typeof(CardWaitDownListEntity).GetProperties();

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
            // Used only to resolve the display name for parameter.Key; it is never filled from the
            // database.
            var cardWaitDownListEntity = new CardWaitDownListEntity();
            
            // GetProperty reads the stored value by id and column name, so parameter.Key must be a
            // column of the table.
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, cardWaitDownListEntity.GetPropertyName(parameter.Key), oldValue, newValue);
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
            // The stored record is fetched once for all parameters. An empty list returns an empty
            // string.
            var oldEntity = GetEntity(id);
            var updateLog = new StringBuilder();

            foreach (var parameter in parameters)
            {
                // The key must exactly match a public property name. Type.GetProperty returns null
                // otherwise, and the GetValue call then throws.
                var oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                var newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
