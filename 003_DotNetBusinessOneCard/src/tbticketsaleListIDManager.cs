/*
 * Reads and writes tbticketsaleListIDEntity rows through the shared BaseManager machinery. The
 * constructors fix the table name, the primary key column "Id" and whether that key is an
 * identity, and every later call relies on these instance settings. Add and Update forward to
 * AddEntity and UpdateEntity. Both open an SQLBuilder statement, let SetEntity copy the business
 * columns, stamp audit columns from UserInfo and the database clock, and then execute. Reads
 * filter GetDataTable on a single column and wrap the result in a new entity, while the
 * GetUpdateLog overloads pair stored values with new ones and join the strings BuildUpdateLog
 * returns.
 */
namespace DotNet.Business.OneCard 
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using DotNet.Utilities;
    public class tbticketsaleListIDManager: BaseManager,IBaseManager   
    {
        /// <summary>
        /// Takes the table name and the key's identity flag from the entity's static members, so
        /// every other constructor that chains here starts from those defaults.
        /// </summary>
        public tbticketsaleListIDManager()
        {
        	base.CurrentTableName = tbticketsaleListIDEntity.TableName;
            this.PrimaryKey = "Id";
			this.Identity = tbticketsaleListIDEntity.keyIsIdentity;
        }
        /// <summary>
        /// this() runs first, so the given table name replaces the entity's default name;
        /// PrimaryKey and Identity are assigned the same values this() already set.
        /// </summary>
        public tbticketsaleListIDManager(string tableName):this()
        {
        	base.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
			this.Identity = tbticketsaleListIDEntity.keyIsIdentity;
        }
        /// <summary>
        /// Chains to the default constructor so the table name, key and identity flag are in place
        /// before the database helper is stored.
        /// </summary>
        public tbticketsaleListIDManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }
        public tbticketsaleListIDManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }
        public tbticketsaleListIDManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// The table name is assigned after both chained constructors have run, so it overrides the
        /// entity's default name.
        /// </summary>
        public tbticketsaleListIDManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName):this(dbHelper, userInfo)
        {
        	base.CurrentTableName = tableName;
        }
        public tbticketsaleListIDManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo):this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        public string Add(tbticketsaleListIDEntity tbticketsaleListIDEntity)
        {
            return this.AddEntity(tbticketsaleListIDEntity);
        }
        /// <summary>
        /// Identity and ReturnId are instance fields, so the values passed here stay in force for
        /// every later Add on the same manager, not just this call.
        /// </summary>
        public string Add(tbticketsaleListIDEntity tbticketsaleListIDEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tbticketsaleListIDEntity);
        }
        public int Update(tbticketsaleListIDEntity tbticketsaleListIDEntity)
        {
            return this.UpdateEntity(tbticketsaleListIDEntity);
        }
        /// <summary>
        /// int.Parse throws a FormatException for text such as "" or "abc" and an
        /// ArgumentNullException for null, before any query runs.
        /// </summary>
        public tbticketsaleListIDEntity GetEntity(string id)
        {
            return this.GetEntity(int.Parse(id));
        }
		
		public tbticketsaleListIDEntity GetEntity(int id)
        {
			tbticketsaleListIDEntity entity = new tbticketsaleListIDEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsaleListIDEntity.FieldId, id)));
			return entity;
        }
        
		public tbticketsaleListIDEntity GetEntityByCode(string code)
        {
			tbticketsaleListIDEntity entity = new tbticketsaleListIDEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsaleListIDEntity.FieldCode, code)));
			return entity;
        }
		/// <summary>
		/// Returns a new key only in two cases: on SQL Server or MySQL with Identity on, it returns
		/// EndInsert's result as text; on Oracle or OleDb with Identity and ReturnId both on and no
		/// Id supplied, it returns the sequence value it fetched. In every other case, including
		/// Identity off, it returns an empty string.
		/// </summary>
		public string AddEntity(tbticketsaleListIDEntity tbticketsaleListIDEntity)
        {
            string res = string.Empty;
            // A SortCode of null or 0 is replaced by the next value of the table's sequence; for
            // example 0 becomes that value, while 5 is kept.
            if (tbticketsaleListIDEntity.SortCode == null || (tbticketsaleListIDEntity.SortCode.HasValue && tbticketsaleListIDEntity.SortCode.Value == 0))
            {
                tbticketsaleListIDEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldId);
            
            // With Identity off the key is not generated, so the caller must already have set Id
            // on the entity.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldId, tbticketsaleListIDEntity.Id);
            }
            else
            {
                // With ReturnId off on Oracle or OleDb, the id is produced inside the INSERT by a
                // sequence expression. For a table named "tb", Oracle gets "SEQ_TB.NEXTVAL " and
                // OleDb gets "NEXT VALUE FOR SEQ_TB", and the caller never learns the new id.
                if (!this.ReturnId
                 && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle
                 || this.DbHelper.CurrentDbType == CurrentDbType.OleDb))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.OleDb)
                    {
                        sqlBuilder.SetFormula(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper() + "");
                    }                    
                }
                else
                {
                    // On SQL Server or MySQL no Id value is set here, so the key is left to the
                    // database identity column. Oracle and OleDb instead fetch the key ahead of
                    // time so it can be returned.
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle|| this.DbHelper.CurrentDbType == CurrentDbType.OleDb))
                    {
                        if (!tbticketsaleListIDEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(res))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                // The sequence value comes back as text and int.Parse converts it,
                                // so a non-numeric value throws. Because the entity's Id is
                                // assigned in place, the caller's object also carries the new key.
                                res = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tbticketsaleListIDEntity.Id = int.Parse(res);
                        }
                        sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldId, tbticketsaleListIDEntity.Id);
                    }
                }

            }
            this.SetEntity(sqlBuilder, tbticketsaleListIDEntity);
            // The creator columns are written only when a UserInfo was supplied, but CreateOn is
            // always stamped from the database clock.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldModifiedOn);
            // This condition matches the cases in which EndInsert's result is the generated key.
            // In all other cases that result is discarded.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                res = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return res;
        }
    
        /// <summary>
        /// Every column listed in SetEntity is overwritten from the entity, not only the changed
        /// ones. The creation columns are left alone, the row is chosen by Id, and EndUpdate's
        /// result is returned as is.
        /// </summary>
        public int UpdateEntity(tbticketsaleListIDEntity tbticketsaleListIDEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, tbticketsaleListIDEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldId, tbticketsaleListIDEntity.Id);

            return sqlBuilder.EndUpdate();
            
        }

        /// <summary>
        /// Holds the single column list shared by inserts and updates. It leaves out Id and the
        /// audit columns, which the callers set themselves, so a new column must be added here to
        /// reach both statements.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tbticketsaleListIDEntity tbticketsaleListIDEntity)
        {
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldCode, tbticketsaleListIDEntity.Code);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldName, tbticketsaleListIDEntity.Name);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldTb_ticketsale_List_id, tbticketsaleListIDEntity.Tb_ticketsale_List_id);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldTb_ticketsale_id, tbticketsaleListIDEntity.Tb_ticketsale_id);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldIdtype, tbticketsaleListIDEntity.Idtype);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldIdname, tbticketsaleListIDEntity.Idname);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldIdname2, tbticketsaleListIDEntity.Idname2);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldIdno2, tbticketsaleListIDEntity.Idno2);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldIdtype2, tbticketsaleListIDEntity.Idtype2);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldPhone, tbticketsaleListIDEntity.Phone);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldIdno, tbticketsaleListIDEntity.Idno);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldSortCode, tbticketsaleListIDEntity.SortCode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldDeletionStateCode, tbticketsaleListIDEntity.DeletionStateCode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldEnabled, tbticketsaleListIDEntity.Enabled);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaleListIDEntity.FieldDescription, tbticketsaleListIDEntity.Description);
        }

        public int Delete(int id)
        {
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tbticketsaleListIDEntity.FieldId, id)});
        }
		
		/// <summary>
		/// Reloads the stored row by newEntity.Id. A null Id turns into "" and makes int.Parse
		/// throw, and no log text is built unless both runtime types match and Equals reports a
		/// difference. Each public property is then passed to BuildUpdateLog with its old and new
		/// value.
		/// </summary>
		public string GetUpdateLog(tbticketsaleListIDEntity newEntity)
        {
			tbticketsaleListIDEntity preEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder sb = new StringBuilder();
            if (preEntity.GetType() == newEntity.GetType() && !preEntity.Equals(newEntity))
            {
                System.Reflection.PropertyInfo[] properties = typeof(tbticketsaleListIDEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(preEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    sb.Append(BuildUpdateLog(properties[i].Name,newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return sb.ToString();
        }
        
		/// <summary>
		/// Reads only the one stored value through GetProperty, without loading the whole entity.
		/// The fresh entity serves only to look up the display name for the key.
		/// </summary>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
			tbticketsaleListIDEntity preEntity = new tbticketsaleListIDEntity();
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, preEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        
		/// <summary>
		/// Each key is looked up as a property of the entity. A key that names no property makes
		/// GetProperty return null, and the GetValue call that follows then throws.
		/// </summary>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
			tbticketsaleListIDEntity preEntity = this.GetEntity(id);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = preEntity.GetType().GetProperty(parameter.Key).GetValue(preEntity, null);
                object newValue = parameter.Value;
                sb.Append(BuildUpdateLog(parameter.Key,preEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return sb.ToString();
        }        
    }
}
