/*
 * Maps tCardResCountEntity objects to table rows and back through BaseManager and SQLBuilder. Add
 * and Update forward to AddEntity and UpdateEntity. Each of those opens a SQLBuilder statement,
 * lets SetEntity copy the business columns, then appends audit columns from UserInfo and
 * database-time stamps before ending the statement. AddEntity also chooses how the Id column is
 * filled from the shared Identity and ReturnId flags and the database type, so the three-argument
 * Add changes later inserts on the same instance. Reads go through GetEntity, whose result also
 * feeds the GetUpdateLog overloads that build change text with BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardResCountManager
    /// 读者统计报表
    /// </summary>
    public class tCardResCountManager: BaseManager, IBaseManager
    {
		/// <summary>
		/// Defaults to the entity's table name, an Id primary key and the entity's keyIsIdentity
		/// flag; the constructors taking a helper or a user chain through here first.
		/// </summary>
		public tCardResCountManager()
        {
			this.CurrentTableName = tCardResCountEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tCardResCountEntity.keyIsIdentity;
        }
		/// <summary>
		/// Same setup as the default constructor but on the given table, which must carry the
		/// column names that SetEntity writes.
		/// </summary>
		public tCardResCountManager(string tableName)
		{
			this.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
            this.Identity = tCardResCountEntity.keyIsIdentity;
		}
        /// <summary>
        /// Chains to the default constructor, so the table, key and identity settings are in place
        /// before DbHelper is stored.
        /// </summary>
        public tCardResCountManager(IDbHelper dbHelper):this()
        {
            this.DbHelper = dbHelper;
        }
        public tCardResCountManager(BaseUserInfo userInfo):this()
        {
            this.UserInfo = userInfo;
        }
        public tCardResCountManager(IDbHelper dbHelper, BaseUserInfo userInfo):this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// CurrentTableName is assigned after the chained constructors run, so the given name
        /// replaces the default one.
        /// </summary>
        public tCardResCountManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }
        public tCardResCountManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// tCardResCountManager  添加
        /// </summary>
        /// <returns>返回id编号</returns>
        public string Add(tCardResCountEntity tCardResCountEntity)
        {
            return this.AddEntity(tCardResCountEntity);
        }
        /// <summary>
        /// Identity and ReturnId are written to the instance and stay in effect for every later
        /// AddEntity call on this manager, not just this one.
        /// </summary>
        public string Add(tCardResCountEntity tCardResCountEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tCardResCountEntity);
        }

        /// <summary>
        /// tCardResCountManager 更新
        /// </summary>
        public int Update(tCardResCountEntity tCardResCountEntity)
        {
            return this.UpdateEntity(tCardResCountEntity);
        }
        /// <summary>
        /// tCardResCountManager 实体
        /// </summary>
        public tCardResCountEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for text that is not a whole number and
            // OverflowException beyond Int32 range, so a bad id fails before any query.
            return GetEntity(int.Parse(id));
        }
        /// <summary>
        /// tCardResCountManager 实体
        /// </summary>
        public tCardResCountEntity GetEntity(int id)
        {
            // Passes a single Id column/value pair to GetDataTable and lets the entity constructor
            // read the returned table.
            tCardResCountEntity tCardResCountEntity = new tCardResCountEntity(this.GetDataTable(new KeyValuePair<string, object>(tCardResCountEntity.FieldId, id)));
            return tCardResCountEntity;
        }
        public tCardResCountEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but keyed on the Code column instead of Id.
            tCardResCountEntity tCardResCountEntity = new tCardResCountEntity(this.GetDataTable(new KeyValuePair<string, object>(tCardResCountEntity.FieldCode, code)));
            return tCardResCountEntity;
        }

        /// <summary>
        /// tCardResCountManager  添加
        /// </summary>
        /// <returns>返回id编号</returns>
        public string AddEntity(tCardResCountEntity tCardResCountEntity)
        {
            string result = string.Empty;
            // A null or zero SortCode is replaced with the value BaseClass.GetSequence gives for
            // this table; this has to run before SetEntity, which copies SortCode into the insert.
            if(tCardResCountEntity.SortCode == null || tCardResCountEntity.SortCode == 0)
            {
                tCardResCountEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // The builder also gets Identity and ReturnId. The branches below decide the Id
            // column: the entity's Id is written when Identity is false, a sequence expression is
            // used for Oracle when ReturnId is false, and a fetched sequence value is used for
            // Oracle when ReturnId is true. The column is left out for other databases.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper,this.Identity,this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tCardResCountEntity.FieldId);
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tCardResCountEntity.FieldId, tCardResCountEntity.Id);
            }
            else if(!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Oracle_Odp))
            {
                //Oracle自增
                if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // Example: a CurrentTableName of tcardrescount gives
                    // SEQ_TCARDRESCOUNT.NEXTVAL, so a sequence named that way must exist; the
                    // method then returns an empty string.
                    sqlBuilder.SetFormula(tCardResCountEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle_Odp)
                {
                    // The ODP driver type gets the NEXT VALUE FOR form of the same upper-cased
                    // sequence name instead of NEXTVAL.
                    sqlBuilder.SetFormula(tCardResCountEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                }
            }
            else
            {
                // Reached with Identity true on any database, but only Oracle types do work here,
                // and only with ReturnId true, since ReturnId false on Oracle took the branch
                // above.
                if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Oracle_Odp))
                {
                    // An Id already on the entity is kept; otherwise BaseSequenceManager supplies
                    // one, and result keeps that text as the method's return value.
                    if (tCardResCountEntity.Id == null)
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper,this.Identity);
                            result = baseSequenceManager.GetSequence(this.CurrentTableName);
                        }
                        // The sequence text must parse as an int; for example "57" sets Id to 57,
                        // and the method later returns "57".
                        tCardResCountEntity.Id = int.Parse(result);
                    }
                    sqlBuilder.SetValue(tCardResCountEntity.FieldId, tCardResCountEntity.Id);
                }
            }


            // Business columns go in after the Id choice and before the audit columns.
            this.SetEntity(sqlBuilder, tCardResCountEntity);

            // Without UserInfo the creator and modifier id and name columns are left out, but both
            // time columns are still set from database time.
            if (this.UserInfo != null )
            {
                sqlBuilder.SetValue(tCardResCountEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tCardResCountEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCardResCountEntity.FieldCreateOn);
            if (this.UserInfo != null )
            {
                sqlBuilder.SetValue(tCardResCountEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tCardResCountEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCardResCountEntity.FieldModifiedOn);

            // Only SqlServer and MySql with Identity on take the new key from EndInsert's result;
            // every other path returns result as it stands, which is string.Empty unless the
            // Oracle ReturnId path filled it.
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
        /// tCardResCountManager 更新
        /// </summary>
        public int UpdateEntity(tCardResCountEntity tCardResCountEntity)
        {
            // Builds an UPDATE that rewrites every column SetEntity lists, so fields left unset on
            // the entity are written as they are rather than skipped; the create columns are not
            // touched.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, tCardResCountEntity);
            if (this.UserInfo != null )
            {
                sqlBuilder.SetValue(tCardResCountEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tCardResCountEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCardResCountEntity.FieldModifiedOn);
            // The WHERE clause matches on Id alone, so the entity must carry the Id of the row to
            // change; EndUpdate's result is returned unchanged.
            sqlBuilder.SetWhere(tCardResCountEntity.FieldId, tCardResCountEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        /// <summary>
        /// SetEntity
        /// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tCardResCountEntity tCardResCountEntity)
        {
            // This column list is shared by insert and update, so a property added to the entity
            // is saved only once it is added here.
            sqlBuilder.SetValue(tCardResCountEntity.FieldCode, tCardResCountEntity.Code);
            sqlBuilder.SetValue(tCardResCountEntity.FieldName, tCardResCountEntity.Name);
            sqlBuilder.SetValue(tCardResCountEntity.FieldCardno, tCardResCountEntity.Cardno);
            sqlBuilder.SetValue(tCardResCountEntity.FieldKindNo, tCardResCountEntity.KindNo);
            sqlBuilder.SetValue(tCardResCountEntity.FieldOrderno, tCardResCountEntity.Orderno);
            sqlBuilder.SetValue(tCardResCountEntity.FieldVoucher, tCardResCountEntity.Voucher);
            sqlBuilder.SetValue(tCardResCountEntity.FieldIDNumber, tCardResCountEntity.IDNumber);
            sqlBuilder.SetValue(tCardResCountEntity.FieldValidDateTimeBegin, tCardResCountEntity.ValidDateTimeBegin);
            sqlBuilder.SetValue(tCardResCountEntity.FieldValidDateTimeEnd, tCardResCountEntity.ValidDateTimeEnd);
            sqlBuilder.SetValue(tCardResCountEntity.FieldAllowTimes1, tCardResCountEntity.AllowTimes1);
            sqlBuilder.SetValue(tCardResCountEntity.FieldAllowTimes2, tCardResCountEntity.AllowTimes2);
            sqlBuilder.SetValue(tCardResCountEntity.FieldDayConsumeTimes, tCardResCountEntity.DayConsumeTimes);
            sqlBuilder.SetValue(tCardResCountEntity.FieldAllowMoney1, tCardResCountEntity.AllowMoney1);
            sqlBuilder.SetValue(tCardResCountEntity.FieldAllowMoney2, tCardResCountEntity.AllowMoney2);
            sqlBuilder.SetValue(tCardResCountEntity.FieldCardPosItemID, tCardResCountEntity.CardPosItemID);
            sqlBuilder.SetValue(tCardResCountEntity.FieldAllowTimesNinOne, tCardResCountEntity.AllowTimesNinOne);
            sqlBuilder.SetValue(tCardResCountEntity.FieldT_AccountID, tCardResCountEntity.T_AccountID);
            sqlBuilder.SetValue(tCardResCountEntity.FieldCardStatus, tCardResCountEntity.CardStatus);
            sqlBuilder.SetValue(tCardResCountEntity.FieldLastConsumeTime, tCardResCountEntity.LastConsumeTime);
            sqlBuilder.SetValue(tCardResCountEntity.FieldSortCode, tCardResCountEntity.SortCode);
            sqlBuilder.SetValue(tCardResCountEntity.FieldDeletionStateCode, tCardResCountEntity.DeletionStateCode);
            sqlBuilder.SetValue(tCardResCountEntity.FieldEnabled, tCardResCountEntity.Enabled);
            sqlBuilder.SetValue(tCardResCountEntity.FieldDescription, tCardResCountEntity.Description);
            sqlBuilder.SetValue(tCardResCountEntity.FieldIdnamelist, tCardResCountEntity.Idnamelist);
            sqlBuilder.SetValue(tCardResCountEntity.FieldIdnolist, tCardResCountEntity.Idnolist);
            sqlBuilder.SetValue(tCardResCountEntity.FieldTActivitySessionId, tCardResCountEntity.TActivitySessionId);
            sqlBuilder.SetValue(tCardResCountEntity.FieldJsbdate, tCardResCountEntity.Jsbdate);
            sqlBuilder.SetValue(tCardResCountEntity.FieldJsedate, tCardResCountEntity.Jsedate);
            sqlBuilder.SetValue(tCardResCountEntity.FieldInNum, tCardResCountEntity.InNum);
            sqlBuilder.SetValue(tCardResCountEntity.FieldOutNum, tCardResCountEntity.OutNum);
            sqlBuilder.SetValue(tCardResCountEntity.FieldPreCondtion, tCardResCountEntity.PreCondtion);
            sqlBuilder.SetValue(tCardResCountEntity.FieldCcode, tCardResCountEntity.Ccode);
            sqlBuilder.SetValue(tCardResCountEntity.FieldIdcard, tCardResCountEntity.Idcard);
		}
        /// <summary>
        /// tCardResCountManager 删除
        /// </summary>
        public int Delete(int id)
        {
            // Hands the Id column and value to the base Delete and returns its result.
            return this.Delete(new KeyValuePair<string, object>(tCardResCountEntity.FieldId, id));
        }
        /// <summary>
        /// 获取变更字段和名称
        /// </summary>
        /// <returns>字段和名称字符串</returns>
        public string GetUpdateLog(tCardResCountEntity newEntity)
        {
            // newEntity.Id must be set: a null Id becomes an empty string, which int.Parse in
            // GetEntity rejects.
            tCardResCountEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // When the runtime types differ (for instance a subclass instance) or Equals reports
            // the two as equal, no property is compared and an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Walks every public property of the entity type, passing its name, the entity's
                // display name for it and both values to BuildUpdateLog, then concatenates the
                // pieces.
                System.Reflection.PropertyInfo[] properties = typeof(tCardResCountEntity).GetProperties();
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
            // A fresh entity is created only to look up the display name; the old value comes from
            // GetProperty for this id and key.
            tCardResCountEntity tCardResCountEntity = new tCardResCountEntity();
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, tCardResCountEntity.GetPropertyName(parameter.Key), oldValue, newValue);

        }
        /// <summary>
        /// 获取变更字段和名称
        /// </summary> 
        /// <returns>字段和名称字符串</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the row once, then reads each old value from it by reflection.
            tCardResCountEntity tCardResCountEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key must match a public property name exactly, including case;
                // otherwise GetProperty returns null and GetValue throws NullReferenceException.
                var oldValue = tCardResCountEntity.GetType().GetProperty(parameter.Key).GetValue(tCardResCountEntity, null);
                var newValue = parameter.Value;
                updateLog.Append(base.BuildUpdateLog(parameter.Key, tCardResCountEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
    }
}
