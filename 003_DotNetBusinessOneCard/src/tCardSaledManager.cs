/*
 * Reads and writes tcardsaledEntity rows through BaseManager and SQLBuilder, with the same insert
 * and update flow as tCardResCountManager but its own column list. Add forwards to AddEntity.
 * AddEntity fills a missing SortCode, decides how Id is filled from Identity, ReturnId and the
 * database type, writes the business columns through SetEntity, then adds audit columns and
 * database-time stamps. UpdateEntity reuses SetEntity and targets a single Id. GetEntity results
 * feed the GetUpdateLog overloads, and deletes go through the base Delete keyed on either Id or
 * Cardno.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tcardsaledManager
    /// 卡片销售信息
    /// </summary>
    public class tcardsaledManager: BaseManager, IBaseManager
    {
		/// <summary>
		/// Sets the entity's table name and an Id primary key; Identity is not assigned here, so
		/// inserts use the inherited value until the three-argument Add sets it.
		/// </summary>
		public tcardsaledManager()
        {
			this.CurrentTableName = tcardsaledEntity.TableName;
            this.PrimaryKey = "Id";
        }
		/// <summary>
		/// Assigns the given table name without chaining to the default constructor.
		/// </summary>
		public tcardsaledManager(string tableName)
		{
			this.CurrentTableName = tableName;
		}
        /// <summary>
        /// Chains to the default constructor first, so the default table name and key are set
        /// before DbHelper is stored.
        /// </summary>
        public tcardsaledManager(IDbHelper dbHelper):this()
        {
            this.DbHelper = dbHelper;
        }
        public tcardsaledManager(BaseUserInfo userInfo):this()
        {
            this.UserInfo = userInfo;
        }
        public tcardsaledManager(IDbHelper dbHelper, BaseUserInfo userInfo):this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// The given table name is assigned last and so overrides the default from the chain.
        /// </summary>
        public tcardsaledManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }
        public tcardsaledManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// tcardsaledManager  添加
        /// </summary>
        /// <returns>返回id编号</returns>
        public string Add(tcardsaledEntity tcardsaledEntity)
        {
            return this.AddEntity(tcardsaledEntity);
        }
        /// <summary>
        /// Both flags are stored on the manager, so they also govern any later Add(entity) call on
        /// the same instance.
        /// </summary>
        public string Add(tcardsaledEntity tcardsaledEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tcardsaledEntity);
        }

        /// <summary>
        /// tcardsaledManager 更新
        /// </summary>
        public int Update(tcardsaledEntity tcardsaledEntity)
        {
            return this.UpdateEntity(tcardsaledEntity);
        }
        /// <summary>
        /// tcardsaledManager 实体
        /// </summary>
        public tcardsaledEntity GetEntity(string id)
        {
            // A non-numeric or out-of-range id string throws from int.Parse before the database is
            // queried.
            return GetEntity(int.Parse(id));
        }
        /// <summary>
        /// tcardsaledManager 实体
        /// </summary>
        public tcardsaledEntity GetEntity(int id)
        {
            // Looks up by the Id column alone and builds the entity from the table GetDataTable
            // returns.
            tcardsaledEntity tcardsaledEntity = new tcardsaledEntity(this.GetDataTable(new KeyValuePair<string, object>(tcardsaledEntity.FieldId, id)));
            return tcardsaledEntity;
        }
        public tcardsaledEntity GetEntityByCode(string code)
        {
            // Same kind of lookup, on the Code column.
            tcardsaledEntity tcardsaledEntity = new tcardsaledEntity(this.GetDataTable(new KeyValuePair<string, object>(tcardsaledEntity.FieldCode, code)));
            return tcardsaledEntity;
        }

        /// <summary>
        /// tcardsaledManager  添加
        /// </summary>
        /// <returns>返回id编号</returns>
        public string AddEntity(tcardsaledEntity tcardsaledEntity)
        {
            string result = string.Empty;
            // A SortCode of null or 0 is drawn from BaseClass.GetSequence for the current table
            // before SetEntity copies it into the insert.
            if(tcardsaledEntity.SortCode == null || tcardsaledEntity.SortCode == 0)
            {
                tcardsaledEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper,this.Identity,this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tcardsaledEntity.FieldId);
            // With Identity off, the caller's Id goes into the insert unchanged, and the method
            // ends up returning string.Empty.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tcardsaledEntity.FieldId, tcardsaledEntity.Id);
            }
            else if(!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Oracle_Odp))
            {
                //Oracle自增
                if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // The sequence name is built from the upper-cased table name, so tcardsaled
                    // becomes SEQ_TCARDSALED.NEXTVAL; on this path the new Id stays in the
                    // database and the return value is empty.
                    sqlBuilder.SetFormula(tcardsaledEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle_Odp)
                {
                    sqlBuilder.SetFormula(tcardsaledEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                }
            }
            else
            {
                // Only Oracle with ReturnId on does work here; SqlServer, MySql and other types
                // with Identity on add no Id column at all.
                if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Oracle_Odp))
                {
                    // A preset Id is used as is; a null one is fetched from BaseSequenceManager,
                    // and that string is both parsed into Id and returned.
                    if (tcardsaledEntity.Id == null)
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper,this.Identity);
                            result = baseSequenceManager.GetSequence(this.CurrentTableName);
                        }
                        tcardsaledEntity.Id = int.Parse(result);
                    }
                    sqlBuilder.SetValue(tcardsaledEntity.FieldId, tcardsaledEntity.Id);
                }
            }


            // Order within the statement: the Id choice first, then the business fields, then the
            // audit fields.
            this.SetEntity(sqlBuilder, tcardsaledEntity);

            // Creator and modifier columns get the current user only when one is present, while
            // the two time columns get database time in every case.
            if (this.UserInfo != null )
            {
                sqlBuilder.SetValue(tcardsaledEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tcardsaledEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tcardsaledEntity.FieldCreateOn);
            if (this.UserInfo != null )
            {
                sqlBuilder.SetValue(tcardsaledEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tcardsaledEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tcardsaledEntity.FieldModifiedOn);

            // The key from EndInsert is kept only for SqlServer and MySql identity inserts; for
            // example, an insert whose EndInsert yields 120 makes the method return "120".
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// tcardsaledManager 更新
        /// </summary>
        public int UpdateEntity(tcardsaledEntity tcardsaledEntity)
        {
            // The builder here is built from DbHelper alone, so Identity and ReturnId play no part
            // in updates.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, tcardsaledEntity);
            // Only the modifier columns and the modify time change; the create columns keep their
            // stored values.
            if (this.UserInfo != null )
            {
                sqlBuilder.SetValue(tcardsaledEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tcardsaledEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tcardsaledEntity.FieldModifiedOn);
            // A single Id goes into the WHERE clause, and EndUpdate's result is returned as is.
            sqlBuilder.SetWhere(tcardsaledEntity.FieldId, tcardsaledEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        /// <summary>
        /// SetEntity
        /// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tcardsaledEntity tcardsaledEntity)
        {
            // This is the one column map for both insert and update; Price, Price2, Rebate and the
            // ticket fields are written exactly as they sit on the entity, with no checks here.
            sqlBuilder.SetValue(tcardsaledEntity.FieldCode, tcardsaledEntity.Code);
            sqlBuilder.SetValue(tcardsaledEntity.FieldName, tcardsaledEntity.Name);
            sqlBuilder.SetValue(tcardsaledEntity.FieldCardno, tcardsaledEntity.Cardno);
            sqlBuilder.SetValue(tcardsaledEntity.FieldLogiccardno, tcardsaledEntity.Logiccardno);
            sqlBuilder.SetValue(tcardsaledEntity.FieldStarttime, tcardsaledEntity.Starttime);
            sqlBuilder.SetValue(tcardsaledEntity.FieldEndtime, tcardsaledEntity.Endtime);
            sqlBuilder.SetValue(tcardsaledEntity.FieldKind_no, tcardsaledEntity.Kind_no);
            sqlBuilder.SetValue(tcardsaledEntity.FieldEquip_group, tcardsaledEntity.Equip_group);
            sqlBuilder.SetValue(tcardsaledEntity.FieldAllowtimes, tcardsaledEntity.Allowtimes);
            sqlBuilder.SetValue(tcardsaledEntity.FieldCondition, tcardsaledEntity.Condition);
            sqlBuilder.SetValue(tcardsaledEntity.FieldMakeuser, tcardsaledEntity.Makeuser);
            sqlBuilder.SetValue(tcardsaledEntity.FieldPrice, tcardsaledEntity.Price);
            sqlBuilder.SetValue(tcardsaledEntity.FieldOrderno, tcardsaledEntity.Orderno);
            sqlBuilder.SetValue(tcardsaledEntity.FieldSortCode, tcardsaledEntity.SortCode);
            sqlBuilder.SetValue(tcardsaledEntity.FieldDeletionStateCode, tcardsaledEntity.DeletionStateCode);
            sqlBuilder.SetValue(tcardsaledEntity.FieldEnabled, tcardsaledEntity.Enabled);
            sqlBuilder.SetValue(tcardsaledEntity.FieldDescription, tcardsaledEntity.Description);
            sqlBuilder.SetValue(tcardsaledEntity.FieldCheckTicketType, tcardsaledEntity.CheckTicketType);
            sqlBuilder.SetValue(tcardsaledEntity.FieldAllowTimesType, tcardsaledEntity.AllowTimesType);
            sqlBuilder.SetValue(tcardsaledEntity.FieldUseTimes, tcardsaledEntity.UseTimes);
            sqlBuilder.SetValue(tcardsaledEntity.FieldCheckTicketDate, tcardsaledEntity.CheckTicketDate);
            sqlBuilder.SetValue(tcardsaledEntity.FieldSightarea_ZuHeID, tcardsaledEntity.Sightarea_ZuHeID);
            sqlBuilder.SetValue(tcardsaledEntity.FieldPassType, tcardsaledEntity.PassType);
            sqlBuilder.SetValue(tcardsaledEntity.FieldSale_TC, tcardsaledEntity.Sale_TC);
            sqlBuilder.SetValue(tcardsaledEntity.FieldRebate, tcardsaledEntity.Rebate);
            sqlBuilder.SetValue(tcardsaledEntity.FieldOperateID, tcardsaledEntity.OperateID);
            sqlBuilder.SetValue(tcardsaledEntity.FieldPrice2, tcardsaledEntity.Price2);
            sqlBuilder.SetValue(tcardsaledEntity.FieldRectype, tcardsaledEntity.Rectype);
            sqlBuilder.SetValue(tcardsaledEntity.FieldSaleDate, tcardsaledEntity.SaleDate);
		}
        /// <summary>
        /// tcardsaledManager 删除
        /// </summary>
        public int Delete(int id)
        {
            // Deletes through the base method keyed on the Id column.
            return this.Delete(new KeyValuePair<string, object>(tcardsaledEntity.FieldId, id));
        }
        /// <summary>
        /// 获取变更字段和名称
        /// </summary>
        /// <returns>字段和名称字符串</returns>
        public string GetUpdateLog(tcardsaledEntity newEntity)
        {
            // The stored row is fetched by newEntity.Id, which therefore must not be null.
            tcardsaledEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // Nothing is logged when the types differ or when Equals reports the two entities as
            // equal.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                System.Reflection.PropertyInfo[] properties = typeof(tcardsaledEntity).GetProperties();
                // Each public property goes to BuildUpdateLog with its display name from
                // GetPropertyName, and the returned pieces are appended in reflection order.
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(base.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }
        /// <summary>
        /// 获取变更字段和名称
        /// </summary> 
        /// <returns>字段和名称字符串</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tcardsaledEntity tcardsaledEntity = new tcardsaledEntity();
            // The old value is fetched through GetProperty for this id and key; the empty entity
            // only supplies the display name.
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, tcardsaledEntity.GetPropertyName(parameter.Key), oldValue, newValue);

        }
        /// <summary>
        /// 获取变更字段和名称
        /// </summary> 
        /// <returns>字段和名称字符串</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The row is read once, then each parameter's old value is taken from it.
            tcardsaledEntity tcardsaledEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys must be exact public property names; an unknown key gives a null
                // PropertyInfo and a NullReferenceException.
                var oldValue = tcardsaledEntity.GetType().GetProperty(parameter.Key).GetValue(tcardsaledEntity, null);
                var newValue = parameter.Value;
                updateLog.Append(base.BuildUpdateLog(parameter.Key, tcardsaledEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        /// <summary>
        /// 按卡号删除
        /// </summary>
        /// <param name="cardno">卡号</param>
        /// <returns>影响的行数</returns>
        	public int SetDeletedByCardno(string cardno)
		{
			// Goes through the base Delete with the Cardno column instead of Id and returns its
			// result.
			return Delete(new KeyValuePair<string, object>(tcardsaledEntity.FieldCardno, cardno));
		}
    }
}
