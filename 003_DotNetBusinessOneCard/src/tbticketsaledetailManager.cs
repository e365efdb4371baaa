/*
 * Reads and writes tbticketsaledetailEntity rows through the shared BaseManager machinery. The
 * constructors fix the table name, the key column "Id" and the identity flag, and later calls
 * depend on these instance settings. Add and Update forward to AddEntity and UpdateEntity. Both
 * build a statement with SQLBuilder, let SetEntity copy the long list of detail columns, stamp
 * audit columns from UserInfo and the database clock, and then execute. Reads filter GetDataTable
 * on Id or Code and wrap the result in a new entity, while the GetUpdateLog overloads compare
 * stored and new values and join the strings BuildUpdateLog returns.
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
    public class tbticketsaledetailManager: BaseManager,IBaseManager   
    {
        /// <summary>
        /// Sets the defaults that all other constructors inherit by chaining here: the entity's own
        /// table name, "Id" as the key and the entity's keyIsIdentity flag.
        /// </summary>
        public tbticketsaledetailManager()
        {
        	base.CurrentTableName = tbticketsaledetailEntity.TableName;
            this.PrimaryKey = "Id";
			this.Identity = tbticketsaledetailEntity.keyIsIdentity;
        }
        /// <summary>
        /// The given table name is applied after this() has run, so it wins over the entity's
        /// default name. The key and identity settings are assigned the same values again.
        /// </summary>
        public tbticketsaledetailManager(string tableName):this()
        {
        	base.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
			this.Identity = tbticketsaledetailEntity.keyIsIdentity;
        }
        /// <summary>
        /// The helper is stored after the defaults are set. AddEntity later reads its CurrentDbType
        /// to choose how the key is produced.
        /// </summary>
        public tbticketsaledetailManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }
        /// <summary>
        /// Stores the user whose Id and RealName fill the creator and modifier columns. Without a
        /// user those columns are not written.
        /// </summary>
        public tbticketsaledetailManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }
        public tbticketsaledetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// The table name is set last in the chain, so rows go to that table instead of the
        /// entity's default table.
        /// </summary>
        public tbticketsaledetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName):this(dbHelper, userInfo)
        {
        	base.CurrentTableName = tableName;
        }
        /// <summary>
        /// The option table is kept on the base field dtOptionInfo. Nothing in this class reads it.
        /// </summary>
        public tbticketsaledetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo):this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        public string Add(tbticketsaledetailEntity tbticketsaledetailEntity)
        {
            return this.AddEntity(tbticketsaledetailEntity);
        }
        /// <summary>
        /// Identity and ReturnId are changed on the manager itself, so later plain Add calls keep
        /// using these values until they are set again.
        /// </summary>
        public string Add(tbticketsaledetailEntity tbticketsaledetailEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tbticketsaledetailEntity);
        }
        public int Update(tbticketsaledetailEntity tbticketsaledetailEntity)
        {
            return this.UpdateEntity(tbticketsaledetailEntity);
        }
        /// <summary>
        /// The id text is parsed as an int first, so null, "" or non-numeric text throws before any
        /// query is sent.
        /// </summary>
        public tbticketsaledetailEntity GetEntity(string id)
        {
            return this.GetEntity(int.Parse(id));
        }
		
		public tbticketsaledetailEntity GetEntity(int id)
        {
			tbticketsaledetailEntity entity = new tbticketsaledetailEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsaledetailEntity.FieldId, id)));
			return entity;
        }
        
		/// <summary>
		/// Filters on the Code column instead of the key. The entity is built from whatever table
		/// GetDataTable returns for that code.
		/// </summary>
		public tbticketsaledetailEntity GetEntityByCode(string code)
        {
			tbticketsaledetailEntity entity = new tbticketsaledetailEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsaledetailEntity.FieldCode, code)));
			return entity;
        }
		/// <summary>
		/// Produces the return value as follows. With Identity on under SQL Server or MySQL, it is
		/// EndInsert's result as text. With Identity and ReturnId on under Oracle or OleDb and no
		/// preset Id, it is the fetched sequence value. Otherwise it is an empty string, even
		/// though a row was inserted.
		/// </summary>
		public string AddEntity(tbticketsaledetailEntity tbticketsaledetailEntity)
        {
            string res = string.Empty;
            // A missing or zero SortCode is filled from BaseClass.GetSequence for this table
            // before the insert is built, so the SortCode column written below is never left at 0
            // by this path.
            if (tbticketsaledetailEntity.SortCode == null || (tbticketsaledetailEntity.SortCode.HasValue && tbticketsaledetailEntity.SortCode.Value == 0))
            {
                tbticketsaledetailEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // The builder receives Identity and ReturnId along with the helper, and the key column
            // is named when the insert begins.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, DotNet.Business.OneCard.tbticketsaledetailEntity.FieldId);
            
            // With a non-identity key the caller's Id is written as given, and nothing here
            // generates one.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldId, tbticketsaledetailEntity.Id);
            }
            else
            {
                // Oracle or OleDb without ReturnId let the database fill the key through a
                // sequence formula. A table named "tb" yields "SEQ_TB.NEXTVAL " on Oracle and
                // "NEXT VALUE FOR SEQ_TB" on OleDb.
                if (!this.ReturnId
                 && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle
                 || this.DbHelper.CurrentDbType == CurrentDbType.OleDb))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.OleDb)
                    {
                        sqlBuilder.SetFormula(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper() + "");
                    }                    
                }
                else
                {
                    // Inside this else, Identity is already true, so the test narrows to the
                    // database type. Under SQL Server or MySQL no key value is set and the
                    // identity column supplies it.
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle|| this.DbHelper.CurrentDbType == CurrentDbType.OleDb))
                    {
                        // A caller-supplied Id is kept and written unchanged. Only a missing Id
                        // triggers the sequence lookup.
                        if (!tbticketsaledetailEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(res))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                // The value returned by BaseSequenceManager is both the method's
                                // return value and, once parsed as an int, the entity's new Id. A
                                // non-numeric value therefore throws at int.Parse.
                                res = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tbticketsaledetailEntity.Id = int.Parse(res);
                        }
                        sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldId, tbticketsaledetailEntity.Id);
                    }
                }

            }
            // Business columns are added after the key. The audit columns follow, with CreateOn
            // and ModifiedOn always set to database time even when no user is known.
            this.SetEntity(sqlBuilder, tbticketsaledetailEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldModifiedOn);
            // Only here does EndInsert return the identity generated by the database. In the other
            // branch its result is discarded and res keeps any sequence value found earlier.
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
        /// Rewrites all columns from SetEntity plus the modifier columns for the row whose Id
        /// matches the entity's. The creation columns stay as inserted, and the count or result
        /// from EndUpdate is passed back.
        /// </summary>
        public int UpdateEntity(tbticketsaledetailEntity tbticketsaledetailEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, tbticketsaledetailEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldId, tbticketsaledetailEntity.Id);

            return sqlBuilder.EndUpdate();
            
        }

        /// <summary>
        /// Holds the one column list used by both insert and update. It excludes Id and the create
        /// and modify audit columns, so a new detail column needs a line here to be saved.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tbticketsaledetailEntity tbticketsaledetailEntity)
        {
            // Each SetValue pairs a column-name constant from the entity with the matching
            // property, so column order here has no effect beyond the order in which the builder
            // receives the values.
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldCode, tbticketsaledetailEntity.Code);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldName, tbticketsaledetailEntity.Name);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldTb_ticketsale_detail_id, tbticketsaledetailEntity.Tb_ticketsale_detail_id);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldTb_ticketsale_id, tbticketsaledetailEntity.Tb_ticketsale_id);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldZuid, tbticketsaledetailEntity.Zuid);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldGoodscode, tbticketsaledetailEntity.Goodscode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldGoodsName, tbticketsaledetailEntity.GoodsName);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldDailiProId, tbticketsaledetailEntity.DailiProId);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldPrice, tbticketsaledetailEntity.Price);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldJiesuanprice, tbticketsaledetailEntity.Jiesuanprice);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldSalenum, tbticketsaledetailEntity.Salenum);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldGetNum, tbticketsaledetailEntity.GetNum);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldChenkedNum, tbticketsaledetailEntity.ChenkedNum);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldReturnnum, tbticketsaledetailEntity.Returnnum);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldCurrentNum, tbticketsaledetailEntity.CurrentNum);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldCurrentCheckNum, tbticketsaledetailEntity.CurrentCheckNum);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldReturnDate, tbticketsaledetailEntity.ReturnDate);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldIsUpload, tbticketsaledetailEntity.IsUpload);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldUsedate, tbticketsaledetailEntity.Usedate);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldUsestate, tbticketsaledetailEntity.Usestate);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldBdate, tbticketsaledetailEntity.Bdate);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldEdate, tbticketsaledetailEntity.Edate);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldBodate, tbticketsaledetailEntity.Bodate);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldZfnum, tbticketsaledetailEntity.Zfnum);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldPtype, tbticketsaledetailEntity.Ptype);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldCscode, tbticketsaledetailEntity.Cscode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldTotalaccount, tbticketsaledetailEntity.Totalaccount);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldTotalnum, tbticketsaledetailEntity.Totalnum);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldActivitySessionID, tbticketsaledetailEntity.ActivitySessionID);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldActivitySessionName, tbticketsaledetailEntity.ActivitySessionName);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldPersontypeid, tbticketsaledetailEntity.Persontypeid);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldPricegroup, tbticketsaledetailEntity.Pricegroup);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldArea, tbticketsaledetailEntity.Area);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldRow, tbticketsaledetailEntity.Row);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldCol, tbticketsaledetailEntity.Col);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldSortCode, tbticketsaledetailEntity.SortCode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldDeletionStateCode, tbticketsaledetailEntity.DeletionStateCode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldEnabled, tbticketsaledetailEntity.Enabled);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldDescription, tbticketsaledetailEntity.Description);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldCheckedTerminal, tbticketsaledetailEntity.CheckedTerminal);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldOperateid, tbticketsaledetailEntity.Operateid);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldCheckOperateid, tbticketsaledetailEntity.CheckOperateid);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldOrdertype, tbticketsaledetailEntity.Ordertype);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldSellWithId, tbticketsaledetailEntity.SellWithId);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tbticketsaledetailEntity.FieldStockatype, tbticketsaledetailEntity.Stockatype);
        }

        /// <summary>
        /// Deletes by key through the base Delete with a single Id condition. The int result comes
        /// straight from that call.
        /// </summary>
        public int Delete(int id)
        {
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tbticketsaledetailEntity.FieldId, id)});
        }
		
		/// <summary>
		/// Loads the stored row using newEntity.Id as text, so a null Id becomes "" and int.Parse
		/// throws. Comparison runs only when the runtime types match and Equals reports a
		/// difference, and then every public property, found by reflection, is passed with its old
		/// and new value to BuildUpdateLog.
		/// </summary>
		public string GetUpdateLog(tbticketsaledetailEntity newEntity)
        {
			tbticketsaledetailEntity preEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder sb = new StringBuilder();
            if (preEntity.GetType() == newEntity.GetType() && !preEntity.Equals(newEntity))
            {
                System.Reflection.PropertyInfo[] properties = typeof(tbticketsaledetailEntity).GetProperties();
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
		/// Fetches just the stored value for one key through GetProperty. The empty entity is
		/// created only to resolve the key's display name.
		/// </summary>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
			tbticketsaledetailEntity preEntity = new tbticketsaledetailEntity();
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, preEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        
		/// <summary>
		/// Loads the full stored entity once and then reads each key as a property by reflection. A
		/// key that is not a property name gives a null PropertyInfo, and GetValue then throws.
		/// </summary>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
			tbticketsaledetailEntity preEntity = this.GetEntity(id);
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
