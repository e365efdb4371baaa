/*
 * Reads and writes rows of one table as CardPreMakeRecordEntity objects through the inherited
 * BaseManager members. The constructors set CurrentTableName, PrimaryKey, DbHelper and UserInfo on
 * the manager, and the later calls read those values rather than taking them as arguments. Add and
 * Update forward to AddEntity and UpdateEntity. Each of those opens an SQLBuilder statement, lets
 * the private SetEntity write the business columns, and then adds audit columns before ending the
 * statement. The GetUpdateLog overloads compare stored values with incoming ones and join the text
 * that BuildUpdateLog returns for each property.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 预制卡记录管理。
    /// </summary>
    public class CardPreMakeRecordManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 预制卡记录管理
        /// </summary>
        public CardPreMakeRecordManager()
        {
            // The dbHelper and userInfo overloads chain back to this constructor, so each of them
            // starts from this default table and the Id primary key.
            CurrentTableName = CardPreMakeRecordEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 表名实体。
        /// </summary>
        /// <param name="tableName">表名</param>
        public CardPreMakeRecordManager(string tableName)
        {
            // This overload does not chain to the parameterless constructor, so PrimaryKey is not
            // assigned here and only the table name is set.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 数据库连接。
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        public CardPreMakeRecordManager(IDbHelper dbHelper) : this()
        {
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 预制卡记录管理。
        /// </summary>
        /// <param name="userInfo">用户实体</param>
        public CardPreMakeRecordManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 数据库连接实例。
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        /// <param name="userInfo">用户实体</param>
        public CardPreMakeRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // Runs after this(dbHelper), which itself runs this(). The instance therefore ends up
            // with the default table, the Id key, the given helper and this user.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 数据库连接实例
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        /// <param name="tableName">表名实体(一次性)</param>
        /// <param name="userInfo">用户实体</param>
        public CardPreMakeRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Assigned after the whole chain has run, so it replaces the default table name set by
            // the parameterless constructor.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 数据库操作对象。
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        /// <param name="userInfo">用户实体</param>
        /// <param name="dtOptionInfo">权限所有该表的信息</param>
        public CardPreMakeRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, System.Data.DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            // Stored on the manager after the dbHelper and userInfo chain has run; no method in
            // this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion // 构造函数

        #region 操作数据库


        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="cardPreMakeRecordEntity">预制卡记录实体</param>
        /// <returns>大于0代表成功</returns>
		public string Add(CardPreMakeRecordEntity cardPreMakeRecordEntity)
        {
            // Takes no id options, so AddEntity works with whatever Identity and ReturnId this
            // instance currently holds.
            return this.AddEntity(cardPreMakeRecordEntity);
        }

        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="cardPreMakeRecordEntity">预制卡记录实体</param>
        /// <param name="identity">自动增长</param>
        /// <param name="returnId">返回Id</param>
        /// <returns>大于0代表成功</returns>                
        public string Add(CardPreMakeRecordEntity cardPreMakeRecordEntity, bool identity, bool returnId)
        {
            // Written onto the manager rather than passed along, because AddEntity reads Identity
            // and ReturnId from the instance.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(cardPreMakeRecordEntity);
        }


        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="cardPreMakeRecordEntity">预制卡记录实体</param>
        /// <returns>受影响的行数</returns>
        public int Update(CardPreMakeRecordEntity cardPreMakeRecordEntity)
        {
            // Returns the count reported by UpdateEntity, whose statement targets the row with the
            // entity's Id.
            return this.UpdateEntity(cardPreMakeRecordEntity);
        }



        /// <summary>
        /// 获取实体对象。
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>预制卡记录实体</returns>
        public CardPreMakeRecordEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for text that is not an integer and
            // ArgumentNullException for null, so callers must pass a numeric Id.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体对象。
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>预制卡记录实体</returns>
        public CardPreMakeRecordEntity GetEntity(int id)
        {
            // Queries the table with a single Id = id condition and hands the resulting DataTable
            // to the entity constructor, which builds the returned object.
            CardPreMakeRecordEntity cardPreMakeRecordEntity = new CardPreMakeRecordEntity(this.GetDataTable(
            new KeyValuePair<string, object>(CardPreMakeRecordEntity.FieldId, id)));
            return cardPreMakeRecordEntity;
        }


        /// <summary>
        /// 获取实体对象。
        /// </summary>
        /// <param name="code">预制卡记录编码</param>
        /// <returns>预制卡记录实体</returns>
        public CardPreMakeRecordEntity GetEntityByCode(string code)
        {
            // Works like GetEntity, but filters on the Code column instead of the key.
            CardPreMakeRecordEntity cardPreMakeRecordEntity = new CardPreMakeRecordEntity(this.GetDataTable(
            new KeyValuePair<string, object>(CardPreMakeRecordEntity.FieldCode, code)));
            return cardPreMakeRecordEntity;
        }



        
        /// <summary>
        /// 添加预制卡记录实体
        /// </summary>
        /// <param name="cardPreMakeRecordEntity">预制卡记录实体</param>
        /// <returns>返回结果</returns>
        public string AddEntity(CardPreMakeRecordEntity cardPreMakeRecordEntity)
        {
            // Keeps its starting value unless the Oracle/DB2 sequence path or the SQL
            // Server/Access identity path fills it. Whatever it holds at the end is what the
            // caller gets back.
            string returnValue = string.Empty;
            // A missing or zero sort code is replaced before the insert. For example, an entity
            // with SortCode 0 is stored with the value BaseClass.GetSequence returns for this
            // table, not with 0.
            if (cardPreMakeRecordEntity.SortCode == null || cardPreMakeRecordEntity.SortCode == 0)
            {
                cardPreMakeRecordEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, CardPreMakeRecordEntity.FieldId);
            // Without Identity the caller owns the key, and the entity's Id is written exactly as
            // given.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldId, cardPreMakeRecordEntity.Id);
            }
            else
            {
                // With Identity on Oracle or DB2 but no ReturnId, the database supplies the key
                // through a sequence expression inside the INSERT, so no id reaches returnValue.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    //如果是Oracle数据库,主键,且不用返回主键，那么就自动，若主键是自动增加还需要进一步考虑。
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // The sequence name is built from the upper-cased table name. For a table
                        // named abc this writes SEQ_ABC.NEXTVAL into the Id column.
                        sqlBuilder.SetFormula(CardPreMakeRecordEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // DB2 uses its own syntax for the same sequence, for example NEXT VALUE
                        // FOR SEQ_ABC for a table named abc.
                        sqlBuilder.SetFormula(CardPreMakeRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached with Identity set and either ReturnId set or a database other than
                    // Oracle and DB2. On Oracle or DB2 the key is fetched before the insert so
                    // that it can be returned.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // A preset Id is written unchanged, and returnValue then keeps its
                        // starting value. Only a null Id fetches a new sequence value.
                        if (cardPreMakeRecordEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager baseSequence = new BaseSequenceManager(this.DbHelper, this.Identity);
                                returnValue = baseSequence.GetSequence(this.CurrentTableName);
                            }
                            // The sequence arrives as text and is parsed into the entity, so the
                            // same number is both inserted and returned.
                            cardPreMakeRecordEntity.Id = int.Parse(returnValue);
                        }
                        sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldId, cardPreMakeRecordEntity.Id);
                    }
                }
            }
            // Runs once the key is settled and before the audit columns, and fills the business
            // columns it shares with UpdateEntity.
            SetEntity(sqlBuilder, cardPreMakeRecordEntity);
            // The creator columns are written only when a user is attached; the creation time
            // comes from the database clock either way.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardPreMakeRecordEntity.FieldCreateOn);
            // On insert the modified columns are filled from the same user and the same database
            // clock as the created ones.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardPreMakeRecordEntity.FieldModifiedOn);
            // Only SQL Server and Access with Identity take the key from the result of EndInsert.
            // On other databases that result is discarded, and returnValue is whatever the earlier
            // branches set.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return returnValue;
        }



        /// <summary>
        /// 修改预制卡记录实体。
        /// </summary>
        /// <param name="cardPreMakeRecordEntity">预制卡记录实体</param>
        /// <returns>被修改的记录数</returns>
        public int UpdateEntity(CardPreMakeRecordEntity cardPreMakeRecordEntity)
        {
            // Unlike AddEntity, the builder gets no Identity or ReturnId, because here the key is
            // used only in the WHERE clause.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // The create columns are not written on update, so the stored creator and creation
            // time are left as they are.
            SetEntity(sqlBuilder, cardPreMakeRecordEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardPreMakeRecordEntity.FieldModifiedOn);
            // Only the row whose Id matches the entity is changed. The Id column itself is never
            // part of the SET list.
            sqlBuilder.SetWhere(CardPreMakeRecordEntity.FieldId, cardPreMakeRecordEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Lists the business columns written by both AddEntity and UpdateEntity. A column added
        /// here reaches both statements, while the key and audit columns stay with the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, CardPreMakeRecordEntity cardPreMakeRecordEntity)
        {
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldCode, cardPreMakeRecordEntity.Code);
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldName, cardPreMakeRecordEntity.Name);
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldCardNo, cardPreMakeRecordEntity.CardNo);
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldKindno, cardPreMakeRecordEntity.Kindno);
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldKindNM, cardPreMakeRecordEntity.KindNM);
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldPreOrderno, cardPreMakeRecordEntity.PreOrderno);
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldSGUID, cardPreMakeRecordEntity.SGUID);
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldMediumType, cardPreMakeRecordEntity.MediumType);
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldEnabled, cardPreMakeRecordEntity.Enabled);
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldDeletionStateCode, cardPreMakeRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldSortCode, cardPreMakeRecordEntity.SortCode);
            sqlBuilder.SetValue(CardPreMakeRecordEntity.FieldDescription, cardPreMakeRecordEntity.Description);
        }


        /// <summary>
        /// 删除预制卡记录。
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Deletes through the inherited key/value Delete, matching on the Id column, and
            // returns its row count.
            return this.Delete(new KeyValuePair<string, object>(CardPreMakeRecordEntity.FieldId, id));
        }

        /// <summary>
        /// 记录更改日志。
        /// </summary>
        /// <param name="newEntity">更新的实体</param>
        /// <returns>日志</returns>
        public string GetUpdateLog(CardPreMakeRecordEntity newEntity)
        {
            // Reloads the stored row through the string overload. Id is turned into text and
            // parsed back, so an Id without a value fails to parse and throws.
            CardPreMakeRecordEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder();
            // The log is built only when both objects have the same runtime type and Equals
            // reports them as different; otherwise nothing is appended.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                System.Reflection.PropertyInfo[] myPropertyInfo;
                // Visits every public property of the entity type. For each one, BuildUpdateLog
                // receives the property name, its display name from GetPropertyName, and the
                // stored and new values.
                myPropertyInfo = typeof(CardPreMakeRecordEntity).GetProperties();
                for (var i = 0; i < myPropertyInfo.Length; i++)
                {
                    object oldValue = myPropertyInfo[i].GetValue(oldEntity, null);
                    object newValue = myPropertyInfo[i].GetValue(newEntity, null);
                    result.Append(this.BuildUpdateLog(myPropertyInfo[i].Name, newEntity.GetPropertyName(myPropertyInfo[i].Name), oldValue, newValue));
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 获取更新日志(一个属性)
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameter">参数</param>
        /// <returns>日志内容</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This fresh instance is used only to look up the display name; the stored value comes
            // from GetProperty for this id and key.
            CardPreMakeRecordEntity oldEntity = new CardPreMakeRecordEntity();
            // parameter.Key serves both as the column name for GetProperty and as the property
            // name for GetPropertyName, so it must be valid as both.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志(多个属性)
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>日志内容</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored row once, and every key in the list is then read from that single
            // entity.
            CardPreMakeRecordEntity oldEntity = this.GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> keyValue in parameters)
            {
                // Each key must be an exact public property name. Type.GetProperty returns null
                // for an unknown name, and the following GetValue call then throws
                // NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(keyValue.Key).GetValue(oldEntity, null);
                object newValue = keyValue.Value;
                // Entries are appended in list order, and an empty list appends nothing.
                result.Append(this.BuildUpdateLog(keyValue.Key, oldEntity.GetPropertyName(keyValue.Key), oldValue, newValue));
            }
            return result.ToString();
        }
        #endregion
    }
}
