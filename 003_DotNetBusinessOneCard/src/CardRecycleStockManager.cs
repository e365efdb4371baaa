/*
 * Maps rows of one table to CardRecycleStockEntity objects using the query and delete helpers
 * inherited from BaseManager. Constructors leave the table name, key column, database helper and
 * current user on the instance, and the CRUD methods read them from there. AddEntity decides how
 * the key is produced for the database type and the Identity/ReturnId flags, and UpdateEntity
 * matches on Id. Both call the private SetEntity for the business columns before writing audit
 * columns. The GetUpdateLog overloads pair stored and new values and concatenate what
 * BuildUpdateLog returns for each.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡回收物资表管理。
    /// </summary>
    public class CardRecycleStockManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 卡回收物资表管理
        /// </summary>
        public CardRecycleStockManager()
        {
            // The default table and Id key are set here; the dbHelper and userInfo overloads all
            // pass through this constructor.
            CurrentTableName = CardRecycleStockEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 表名实体。
        /// </summary>
        /// <param name="tableName">表名</param>
        public CardRecycleStockManager(string tableName)
        {
            // Skips the parameterless constructor, so this instance gets the given table but no
            // PrimaryKey from this class.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 数据库连接。
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        public CardRecycleStockManager(IDbHelper dbHelper) : this()
        {
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 卡回收物资表管理。
        /// </summary>
        /// <param name="userInfo">用户实体</param>
        public CardRecycleStockManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 数据库连接实例。
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        /// <param name="userInfo">用户实体</param>
        public CardRecycleStockManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // By the time this runs, this() and this(dbHelper) have already set the table, key and
            // helper.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 数据库连接实例
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        /// <param name="tableName">表名实体(一次性)</param>
        /// <param name="userInfo">用户实体</param>
        public CardRecycleStockManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Runs after the chain, so the passed table replaces the default one.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 数据库操作对象。
        /// </summary>
        /// <param name="dbHelper">公用的数据库</param>
        /// <param name="userInfo">用户实体</param>
        /// <param name="dtOptionInfo">权限所有该表的信息</param>
        public CardRecycleStockManager(IDbHelper dbHelper, BaseUserInfo userInfo, System.Data.DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            // Kept on the instance; none of the methods below use it.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion // 构造函数

        #region 操作数据库


        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="cardRecycleStockEntity">卡回收物资表实体</param>
        /// <returns>大于0代表成功</returns>
		public string Add(CardRecycleStockEntity cardRecycleStockEntity)
        {
            // AddEntity uses the Identity and ReturnId currently held by this manager.
            return this.AddEntity(cardRecycleStockEntity);
        }

        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="cardRecycleStockEntity">卡回收物资表实体</param>
        /// <param name="identity">自动增长</param>
        /// <param name="returnId">返回Id</param>
        /// <returns>大于0代表成功</returns>                
        public string Add(CardRecycleStockEntity cardRecycleStockEntity, bool identity, bool returnId)
        {
            // Set on the instance because AddEntity reads them from there, not from its arguments.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(cardRecycleStockEntity);
        }


        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="cardRecycleStockEntity">卡回收物资表实体</param>
        /// <returns>受影响的行数</returns>
        public int Update(CardRecycleStockEntity cardRecycleStockEntity)
        {
            return this.UpdateEntity(cardRecycleStockEntity);
        }



        /// <summary>
        /// 获取实体对象。
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>卡回收物资表实体</returns>
        public CardRecycleStockEntity GetEntity(string id)
        {
            // Non-numeric text makes int.Parse throw FormatException, and null throws
            // ArgumentNullException.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体对象。
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>卡回收物资表实体</returns>
        public CardRecycleStockEntity GetEntity(int id)
        {
            // Looks up rows where Id equals id and constructs the entity from the returned
            // DataTable.
            CardRecycleStockEntity cardRecycleStockEntity = new CardRecycleStockEntity(this.GetDataTable(
            new KeyValuePair<string, object>(CardRecycleStockEntity.FieldId, id)));
            return cardRecycleStockEntity;
        }


        /// <summary>
        /// 获取实体对象。
        /// </summary>
        /// <param name="code">卡回收物资表编码</param>
        /// <returns>卡回收物资表实体</returns>
        public CardRecycleStockEntity GetEntityByCode(string code)
        {
            // Same pattern as GetEntity, filtered on the Code column.
            CardRecycleStockEntity cardRecycleStockEntity = new CardRecycleStockEntity(this.GetDataTable(
            new KeyValuePair<string, object>(CardRecycleStockEntity.FieldCode, code)));
            return cardRecycleStockEntity;
        }



        
        /// <summary>
        /// 添加卡回收物资表实体
        /// </summary>
        /// <param name="cardRecycleStockEntity">卡回收物资表实体</param>
        /// <returns>返回结果</returns>
        public string AddEntity(CardRecycleStockEntity cardRecycleStockEntity)
        {
            // Set only by the Oracle/DB2 pre-insert sequence or by the SQL Server/Access identity
            // result; in every other case it is returned as initialized.
            string returnValue = string.Empty;
            // A SortCode of null or 0 is replaced by BaseClass.GetSequence for the current table
            // before anything is built.
            if (cardRecycleStockEntity.SortCode == null || cardRecycleStockEntity.SortCode == 0)
            {
                cardRecycleStockEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, CardRecycleStockEntity.FieldId);
            // Without Identity, the Id on the entity is inserted as the caller set it.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(CardRecycleStockEntity.FieldId, cardRecycleStockEntity.Id);
            }
            else
            {
                // With Identity but no ReturnId on Oracle or DB2, the key is generated by a
                // sequence expression inside the INSERT and is not reported back.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    //如果是Oracle数据库,主键,且不用返回主键，那么就自动，若主键是自动增加还需要进一步考虑。
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // Uses the upper-cased table name; for table abc the Id column gets
                        // SEQ_ABC.NEXTVAL.
                        sqlBuilder.SetFormula(CardRecycleStockEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // DB2 syntax for the same sequence, for example NEXT VALUE FOR SEQ_ABC.
                        sqlBuilder.SetFormula(CardRecycleStockEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With ReturnId on Oracle or DB2, the key is obtained before the insert so
                    // that it can be returned. SQL Server and Access skip this block and are
                    // handled after the insert.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // A caller-supplied Id is kept and nothing is returned for it. A null Id
                        // is filled from BaseSequenceManager.
                        if (cardRecycleStockEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager baseSequence = new BaseSequenceManager(this.DbHelper, this.Identity);
                                returnValue = baseSequence.GetSequence(this.CurrentTableName);
                            }
                            // The sequence text is parsed into the entity so the inserted Id
                            // equals the returned value.
                            cardRecycleStockEntity.Id = int.Parse(returnValue);
                        }
                        sqlBuilder.SetValue(CardRecycleStockEntity.FieldId, cardRecycleStockEntity.Id);
                    }
                }
            }
            // The business columns are added once the key handling is done.
            SetEntity(sqlBuilder, cardRecycleStockEntity);
            // The creator id and name depend on UserInfo being set, while the creation time always
            // comes from the database clock.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CardRecycleStockEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CardRecycleStockEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardRecycleStockEntity.FieldCreateOn);
            // On insert the modified fields take the same user and database time as the created
            // fields.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CardRecycleStockEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CardRecycleStockEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardRecycleStockEntity.FieldModifiedOn);
            // SQL Server and Access with Identity return the new key from EndInsert; for all other
            // cases the insert result is dropped.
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
        /// 修改卡回收物资表实体。
        /// </summary>
        /// <param name="cardRecycleStockEntity">卡回收物资表实体</param>
        /// <returns>被修改的记录数</returns>
        public int UpdateEntity(CardRecycleStockEntity cardRecycleStockEntity)
        {
            // Built without the identity flags, since the key only appears in the WHERE clause.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Create fields are not written here, so an update leaves the original creator and
            // creation time in place.
            SetEntity(sqlBuilder, cardRecycleStockEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CardRecycleStockEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CardRecycleStockEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardRecycleStockEntity.FieldModifiedOn);
            // Only the row with the entity's Id is updated; the Id itself is never in the SET
            // list.
            sqlBuilder.SetWhere(CardRecycleStockEntity.FieldId, cardRecycleStockEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Columns common to insert and update, including BuildDate and BuildUserID. Key and audit
        /// columns are left to AddEntity and UpdateEntity.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, CardRecycleStockEntity cardRecycleStockEntity)
        {
            sqlBuilder.SetValue(CardRecycleStockEntity.FieldCode, cardRecycleStockEntity.Code);
            sqlBuilder.SetValue(CardRecycleStockEntity.FieldName, cardRecycleStockEntity.Name);
            sqlBuilder.SetValue(CardRecycleStockEntity.FieldCardno, cardRecycleStockEntity.Cardno);
            sqlBuilder.SetValue(CardRecycleStockEntity.FieldKind_no, cardRecycleStockEntity.Kind_no);
            sqlBuilder.SetValue(CardRecycleStockEntity.FieldBuildDate, cardRecycleStockEntity.BuildDate);
            sqlBuilder.SetValue(CardRecycleStockEntity.FieldBuildUserID, cardRecycleStockEntity.BuildUserID);
            sqlBuilder.SetValue(CardRecycleStockEntity.FieldSortCode, cardRecycleStockEntity.SortCode);
            sqlBuilder.SetValue(CardRecycleStockEntity.FieldDeletionStateCode, cardRecycleStockEntity.DeletionStateCode);
            sqlBuilder.SetValue(CardRecycleStockEntity.FieldEnabled, cardRecycleStockEntity.Enabled);
            sqlBuilder.SetValue(CardRecycleStockEntity.FieldDescription, cardRecycleStockEntity.Description);
        }


        /// <summary>
        /// 删除卡回收物资表。
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Deletes by matching the Id column through the inherited Delete, returning its count.
            return this.Delete(new KeyValuePair<string, object>(CardRecycleStockEntity.FieldId, id));
        }

        /// <summary>
        /// 记录更改日志。
        /// </summary>
        /// <param name="newEntity">更新的实体</param>
        /// <returns>日志</returns>
        public string GetUpdateLog(CardRecycleStockEntity newEntity)
        {
            // Id is converted to text and parsed again, so an Id without a value throws before any
            // comparison.
            CardRecycleStockEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder();
            // Nothing is logged unless the runtime types match and Equals says the objects differ.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                System.Reflection.PropertyInfo[] myPropertyInfo;
                // Walks every public property and passes its name, display name and old and new
                // values to BuildUpdateLog.
                myPropertyInfo = typeof(CardRecycleStockEntity).GetProperties();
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
            // Exists only to supply GetPropertyName; the old value is read by GetProperty for this
            // id and key.
            CardRecycleStockEntity oldEntity = new CardRecycleStockEntity();
            // The same key must name a column for GetProperty and a property for GetPropertyName.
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
            // Reads the stored row once and takes every requested value from that single entity.
            CardRecycleStockEntity oldEntity = this.GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> keyValue in parameters)
            {
                // An unknown key makes Type.GetProperty return null, and GetValue then throws
                // NullReferenceException, so keys must be exact property names.
                object oldValue = oldEntity.GetType().GetProperty(keyValue.Key).GetValue(oldEntity, null);
                object newValue = keyValue.Value;
                // Fragments are appended in list order; an empty list appends nothing.
                result.Append(this.BuildUpdateLog(keyValue.Key, oldEntity.GetPropertyName(keyValue.Key), oldValue, newValue));
            }
            return result.ToString();
        }
        #endregion
    }
}
