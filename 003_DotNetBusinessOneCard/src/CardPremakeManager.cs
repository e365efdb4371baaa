/*
 * Stores and reads rows of one table as CardPremakeEntity objects using the members inherited from
 * BaseManager. The constructor chain fills in the table name, key column, database helper and
 * user, and the CRUD methods later read these from the instance. Inserts and updates both go
 * through SQLBuilder: the key is settled first, the private SetEntity then adds the business
 * columns, and the audit columns come last. The GetUpdateLog overloads load stored values and hand
 * old/new pairs to BuildUpdateLog, concatenating its output.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 门票预制卡管理。
    /// </summary>
    public class CardPremakeManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 门票预制卡管理
        /// </summary>
        public CardPremakeManager()
        {
            // The default table and the Id key set here are inherited by every overload that
            // chains through this().
            CurrentTableName = CardPremakeEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 表名实体。
        /// </summary>
        /// <param name="tableName">表名</param>
        public CardPremakeManager(string tableName)
        {
            // Does not call this(), so PrimaryKey is left unassigned by this constructor.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 数据库连接。
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        public CardPremakeManager(IDbHelper dbHelper) : this()
        {
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 门票预制卡管理。
        /// </summary>
        /// <param name="userInfo">用户实体</param>
        public CardPremakeManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 数据库连接实例。
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        /// <param name="userInfo">用户实体</param>
        public CardPremakeManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // The chain runs this() and then this(dbHelper) before this line, so the table, key
            // and helper are already set.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 数据库连接实例
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        /// <param name="tableName">表名实体(一次性)</param>
        /// <param name="userInfo">用户实体</param>
        public CardPremakeManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Set last in the chain, so it overrides the default table name assigned by the
            // parameterless constructor.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 数据库操作对象。
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        /// <param name="userInfo">用户实体</param>
        /// <param name="dtOptionInfo">权限所有该表的信息</param>
        public CardPremakeManager(IDbHelper dbHelper, BaseUserInfo userInfo, System.Data.DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            // Only stored on the instance; no method shown here reads it.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion // 构造函数

        #region 操作数据库


        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="cardPremakeEntity">门票预制卡实体</param>
        /// <returns>大于0代表成功</returns>
		public string Add(CardPremakeEntity cardPremakeEntity)
        {
            // No id options are passed, so AddEntity relies on the Identity and ReturnId values
            // already on this manager.
            return this.AddEntity(cardPremakeEntity);
        }

        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="cardPremakeEntity">门票预制卡实体</param>
        /// <param name="identity">自动增长</param>
        /// <param name="returnId">返回Id</param>
        /// <returns>大于0代表成功</returns>                
        public string Add(CardPremakeEntity cardPremakeEntity, bool identity, bool returnId)
        {
            // AddEntity reads these flags from the instance, so they are assigned here instead of
            // being passed as arguments.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(cardPremakeEntity);
        }


        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="cardPremakeEntity">门票预制卡实体</param>
        /// <returns>受影响的行数</returns>
        public int Update(CardPremakeEntity cardPremakeEntity)
        {
            return this.UpdateEntity(cardPremakeEntity);
        }



        /// <summary>
        /// 获取实体对象。
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>门票预制卡实体</returns>
        public CardPremakeEntity GetEntity(string id)
        {
            // Throws FormatException for non-numeric text and ArgumentNullException for null,
            // before any query runs.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体对象。
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>门票预制卡实体</returns>
        public CardPremakeEntity GetEntity(int id)
        {
            // Filters the table on Id = id and builds the entity from the returned DataTable.
            CardPremakeEntity cardPremakeEntity = new CardPremakeEntity(this.GetDataTable(
            new KeyValuePair<string, object>(CardPremakeEntity.FieldId, id)));
            return cardPremakeEntity;
        }


        /// <summary>
        /// 获取实体对象。
        /// </summary>
        /// <param name="code">门票预制卡编码</param>
        /// <returns>门票预制卡实体</returns>
        public CardPremakeEntity GetEntityByCode(string code)
        {
            // Uses the same lookup as GetEntity but matches the Code column.
            CardPremakeEntity cardPremakeEntity = new CardPremakeEntity(this.GetDataTable(
            new KeyValuePair<string, object>(CardPremakeEntity.FieldCode, code)));
            return cardPremakeEntity;
        }



        
        /// <summary>
        /// 添加门票预制卡实体
        /// </summary>
        /// <param name="cardPremakeEntity">门票预制卡实体</param>
        /// <returns>返回结果</returns>
        public string AddEntity(CardPremakeEntity cardPremakeEntity)
        {
            // Filled only by the Oracle/DB2 sequence fetch or by the SQL Server/Access identity
            // result; otherwise it is returned unchanged.
            string returnValue = string.Empty;
            // A SortCode of null or 0 is swapped for BaseClass.GetSequence of this table, so 0 is
            // never stored as a sort code by this method.
            if (cardPremakeEntity.SortCode == null || cardPremakeEntity.SortCode == 0)
            {
                cardPremakeEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, CardPremakeEntity.FieldId);
            // Without Identity, the Id already on the entity is inserted as supplied.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(CardPremakeEntity.FieldId, cardPremakeEntity.Id);
            }
            else
            {
                // With Identity and no ReturnId on Oracle or DB2, the database computes the key
                // inside the INSERT and nothing is returned.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    //如果是Oracle数据库,主键,且不用返回主键，那么就自动，若主键是自动增加还需要进一步考虑。
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // Builds the Oracle sequence reference from the upper-cased table name; a
                        // table named abc yields SEQ_ABC.NEXTVAL.
                        sqlBuilder.SetFormula(CardPremakeEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // DB2 form of the same sequence; table abc gives NEXT VALUE FOR SEQ_ABC.
                        sqlBuilder.SetFormula(CardPremakeEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // On Oracle or DB2 with ReturnId, the key is fetched before the insert so the
                    // caller can receive it; other databases skip this block.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // An Id supplied by the caller is kept, and returnValue stays unset. A
                        // null Id gets a value from BaseSequenceManager.
                        if (cardPremakeEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager baseSequence = new BaseSequenceManager(this.DbHelper, this.Identity);
                                returnValue = baseSequence.GetSequence(this.CurrentTableName);
                            }
                            // Parses the sequence text into the entity so the inserted Id and the
                            // returned value match.
                            cardPremakeEntity.Id = int.Parse(returnValue);
                        }
                        sqlBuilder.SetValue(CardPremakeEntity.FieldId, cardPremakeEntity.Id);
                    }
                }
            }
            // Fills the business columns after the key and before the audit fields.
            SetEntity(sqlBuilder, cardPremakeEntity);
            // The creator id and name are added only when UserInfo is present; the creation time
            // is always taken from the database.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CardPremakeEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CardPremakeEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardPremakeEntity.FieldCreateOn);
            // New rows get their modified fields from the same user and database time as the
            // created fields.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CardPremakeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CardPremakeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardPremakeEntity.FieldModifiedOn);
            // For SQL Server and Access with Identity, the key generated by the insert comes back
            // from EndInsert and becomes the return value. On other databases the insert result is
            // ignored.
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
        /// 修改门票预制卡实体。
        /// </summary>
        /// <param name="cardPremakeEntity">门票预制卡实体</param>
        /// <returns>被修改的记录数</returns>
        public int UpdateEntity(CardPremakeEntity cardPremakeEntity)
        {
            // No identity settings are needed here because the key only appears in the WHERE
            // clause.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Only the business and modified columns are set, so the stored create fields are not
            // changed by an update.
            SetEntity(sqlBuilder, cardPremakeEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CardPremakeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CardPremakeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardPremakeEntity.FieldModifiedOn);
            // Restricts the update to the row whose Id equals the entity's Id; the Id column is
            // not written.
            sqlBuilder.SetWhere(CardPremakeEntity.FieldId, cardPremakeEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared column list for insert and update. The key and audit columns are handled by the
        /// callers, so a new business column only needs adding here.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, CardPremakeEntity cardPremakeEntity)
        {
            sqlBuilder.SetValue(CardPremakeEntity.FieldCode, cardPremakeEntity.Code);
            sqlBuilder.SetValue(CardPremakeEntity.FieldName, cardPremakeEntity.Name);
            sqlBuilder.SetValue(CardPremakeEntity.FieldCardno, cardPremakeEntity.Cardno);
            sqlBuilder.SetValue(CardPremakeEntity.FieldTicketkindid, cardPremakeEntity.Ticketkindid);
            sqlBuilder.SetValue(CardPremakeEntity.FieldEnabled, cardPremakeEntity.Enabled);
            sqlBuilder.SetValue(CardPremakeEntity.FieldDeletionStateCode, cardPremakeEntity.DeletionStateCode);
            sqlBuilder.SetValue(CardPremakeEntity.FieldSortCode, cardPremakeEntity.SortCode);
            sqlBuilder.SetValue(CardPremakeEntity.FieldDescription, cardPremakeEntity.Description);
        }


        /// <summary>
        /// 删除门票预制卡。
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Removes rows matching the Id column through the inherited Delete and returns the
            // affected count.
            return this.Delete(new KeyValuePair<string, object>(CardPremakeEntity.FieldId, id));
        }

        /// <summary>
        /// 记录更改日志。
        /// </summary>
        /// <param name="newEntity">更新的实体</param>
        /// <returns>日志</returns>
        public string GetUpdateLog(CardPremakeEntity newEntity)
        {
            // Id goes through ToString and then int.Parse in the string overload, so an Id with no
            // value throws instead of loading a row.
            CardPremakeEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder();
            // Properties are compared only when the runtime types match and Equals reports a
            // difference; otherwise nothing is appended.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                System.Reflection.PropertyInfo[] myPropertyInfo;
                // Iterates all public properties of the entity type, passing each name, its
                // display name and the old and new values to BuildUpdateLog.
                myPropertyInfo = typeof(CardPremakeEntity).GetProperties();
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
            // Used only for GetPropertyName; the old value is fetched by GetProperty for this id
            // and key.
            CardPremakeEntity oldEntity = new CardPremakeEntity();
            // The key doubles as a column name here and as a property name on the next line, so it
            // must match both.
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
            // The stored row is loaded once, and each key is read from it by reflection.
            CardPremakeEntity oldEntity = this.GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> keyValue in parameters)
            {
                // A key that is not a public property name makes GetProperty return null, so the
                // GetValue call throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(keyValue.Key).GetValue(oldEntity, null);
                object newValue = keyValue.Value;
                // Appends one log fragment per entry in list order; an empty list appends nothing.
                result.Append(this.BuildUpdateLog(keyValue.Key, oldEntity.GetPropertyName(keyValue.Key), oldValue, newValue));
            }
            return result.ToString();
        }
        #endregion
    }
}
