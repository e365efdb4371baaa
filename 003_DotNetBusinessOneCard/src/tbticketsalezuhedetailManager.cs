/*
 * Maps rows of one ticket-sale detail table to tbticketsalezuhedetailEntity objects: it inserts,
 * updates and deletes rows, loads one by Id or Code, and builds change-log text by comparing
 * stored values with new ones. Constructors set the table name, the "Id" key and the identity
 * flag; Add and Update hand off to AddEntity and UpdateEntity. Both of those build SQL through
 * SQLBuilder, fill the shared column list via SetEntity, then stamp the audit columns. Identity
 * and ReturnId are instance state, so an Add call with flags changes how later inserts on the same
 * manager pick and return the Id.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Tbticketsalezuhedetail
    ///</summary>
    public class tbticketsalezuhedetailManager : BaseManager, IBaseManager
    {
		#region 构造函数
        /// <summary>
        /// Every other constructor except the table-name one chains back here, so the table, key
        /// and identity defaults are set before anything else is assigned.
        /// </summary>
        public tbticketsalezuhedetailManager()
        {
			CurrentTableName = tbticketsalezuhedetailEntity.TableName;
			PrimaryKey = "Id";
			Identity = tbticketsalezuhedetailEntity.keyIsIdentity;
        }
        
        /// <summary>
        /// Sets the same key defaults for a caller-chosen table name but does not chain, so
        /// DbHelper and UserInfo stay unset until assigned.
        /// </summary>
        public tbticketsalezuhedetailManager(string tableName)
        {
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = tbticketsalezuhedetailEntity.keyIsIdentity;
        }


		/// <summary>
		/// Chains this() first, so the default table and key are already in place when the database
		/// helper is stored.
		/// </summary>
		public tbticketsalezuhedetailManager(IDbHelper dbHelper) : this()
        {
			this.DbHelper = dbHelper;
        }

        public tbticketsalezuhedetailManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        public tbticketsalezuhedetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

		/// <summary>
		/// The table name is assigned after the chained constructors run, so it overrides the
		/// entity's default table name.
		/// </summary>
		public tbticketsalezuhedetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }

        /// <summary>
        /// The chained constructors set the helper, the user and the defaults; this one only adds
        /// the option table.
        /// </summary>
        public tbticketsalezuhedetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
		#endregion

		#region 添加、更新
		/// <summary>
        /// 添加 
        /// </summary>
        public string Add(tbticketsalezuhedetailEntity tbticketsalezuhedetailEntity)
        {
            return AddEntity(tbticketsalezuhedetailEntity);
        }
        
        /// <summary>
        /// 添加 
        /// </summary>
        public string Add(tbticketsalezuhedetailEntity tbticketsalezuhedetailEntity, bool identity, bool returnId)
        {
            // These flags are stored on the instance rather than passed down, so they stay in
            // force for every later AddEntity call on this manager.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tbticketsalezuhedetailEntity);
        }

        /// <summary>
        /// 更新 
        /// </summary>
        public int Update(tbticketsalezuhedetailEntity tbticketsalezuhedetailEntity)
        {
            return UpdateEntity(tbticketsalezuhedetailEntity);
        }

        #endregion
       
		#region 基本数据实体

        /// <summary>
        /// 获取实体
        /// </summary>
        public tbticketsalezuhedetailEntity GetEntity(string id)
        {
            // The id must parse as an int: "abc" raises FormatException and null raises
            // ArgumentNullException before any query runs.
            return GetEntity(int.Parse(id));
        }
        
                
        /// <summary>
        /// 获取一个实体
        /// </summary>
        public tbticketsalezuhedetailEntity GetEntity(int id)
        {
            // Queries by the Id column and passes the resulting DataTable straight to the entity
            // constructor, which turns the row into properties.
            tbticketsalezuhedetailEntity tbticketsalezuhedetailEntity = new tbticketsalezuhedetailEntity(GetDataTable(new KeyValuePair<string, object>(tbticketsalezuhedetailEntity.FieldId, id)));
            return tbticketsalezuhedetailEntity;
        }

		/// <summary>
        /// 获取一个实体
        /// </summary>
        public tbticketsalezuhedetailEntity GetEntityByCode(string code)
        {
            // Same lookup as by Id, but the filter is the Code column with the string value as
            // given.
            tbticketsalezuhedetailEntity tbticketsalezuhedetailEntity = new tbticketsalezuhedetailEntity(GetDataTable(new KeyValuePair<string, object>(tbticketsalezuhedetailEntity.FieldCode, code)));
            return tbticketsalezuhedetailEntity;
        }          

        #endregion
        
        #region 添加实体

        public string AddEntity(tbticketsalezuhedetailEntity tbticketsalezuhedetailEntity)
        {
            // Holds the value AddEntity returns; it stays empty unless a branch below fills it.
            string sequence = string.Empty;
            // A null or zero SortCode is replaced with the next sequence value for this table, and
            // any other value is kept, so SetEntity later writes the derived number.
            if (tbticketsalezuhedetailEntity.SortCode == null || tbticketsalezuhedetailEntity.SortCode == 0)
            {
			    tbticketsalezuhedetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tbticketsalezuhedetailEntity.FieldId);
            // Without identity, the caller-supplied Id is written as an ordinary column value.
            if (Identity == false)
			{
    			sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldId, tbticketsalezuhedetailEntity.Id);
			}
			else
			{			        
			    // Identity on Oracle or DB2 without a returned Id lets the database fill the key
			    // from a sequence named SEQ_ plus the upper-cased table name. For example, table
			    // "tbticketsalezuhedetail" on Oracle becomes "SEQ_TBTICKETSALEZUHEDETAIL.NEXTVAL
			    // ". The method then returns an empty string.
			    if (ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
			    {
			        if (DbHelper.CurrentDbType == (CurrentDbType.Oracle))
			        {
                        sqlBuilder.SetFormula(tbticketsalezuhedetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
			        }
                    if (DbHelper.CurrentDbType == (CurrentDbType.DB2))
                    {
                        sqlBuilder.SetFormula(tbticketsalezuhedetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
			        }
			    }
			    else
			    {
			        // Only Oracle and DB2 get an explicit Id here; on SqlServer and Access no Id
			        // value is set, so the database assigns it.
			        if (Identity == true && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
			        {
			            // A null Id is filled from BaseSequenceManager and that value is returned.
			            // An Id the caller already set is kept and written, and the return stays
			            // empty.
			            if (tbticketsalezuhedetailEntity.Id == null)
				        {
					        if (string.IsNullOrEmpty(sequence))
					        {
					            BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
						        sequence = baseSequenceManager.GetSequence(CurrentTableName);
					        }
					        // The sequence text must be numeric, because int.Parse throws
					        // otherwise.
					        tbticketsalezuhedetailEntity.Id = int.Parse(sequence);
				        }
				        sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldId, tbticketsalezuhedetailEntity.Id);
			        }
			    }
			}
                        
			        
			// Writes the business columns after the key so insert and update share one column
			// list.
			SetEntity(sqlBuilder, tbticketsalezuhedetailEntity);
          			
            // The creator columns are written only when a user is attached, while the creation
            // time is always taken from the database clock.
            if (UserInfo != null)
            {
			    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldCreateUserId, UserInfo.Id);
			    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbticketsalezuhedetailEntity.FieldCreateOn);
            if (UserInfo != null)
            {
			    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldModifiedUserId, UserInfo.Id);
			    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbticketsalezuhedetailEntity.FieldModifiedOn);
			// Only SqlServer and Access with identity take the new key from EndInsert. Traced
			// outcomes: identity off gives "", Oracle/DB2 with a sequence formula gives "",
			// Oracle/DB2 with a generated Id gives that Id, and other database types give "".
			if (Identity == true && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
			{
			    sequence = sqlBuilder.EndInsert().ToString();
			}
			else
			{
			    sqlBuilder.EndInsert();
			}
		    return sequence;
		}


        /// <summary>
        /// 更新实体
        /// </summary>
        public int UpdateEntity(tbticketsalezuhedetailEntity tbticketsalezuhedetailEntity)
        {
            // Identity and ReturnId are not passed here, because an update never generates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every mapped column is written from the entity's current properties. If only a few
            // fields should change, load the row with GetEntity first and edit that object. The
            // creator columns are not touched.
            SetEntity(sqlBuilder, tbticketsalezuhedetailEntity);
            if (UserInfo != null)
            {
			    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldModifiedUserId, UserInfo.Id);
			    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbticketsalezuhedetailEntity.FieldModifiedOn);
            // The row is matched by the entity's Id, and the int from EndUpdate is returned
            // unchanged.
            sqlBuilder.SetWhere(tbticketsalezuhedetailEntity.FieldId, tbticketsalezuhedetailEntity.Id);
            return sqlBuilder.EndUpdate();
        }


        /// <summary>
        /// 设置实体信息
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tbticketsalezuhedetailEntity tbticketsalezuhedetailEntity)
        {					
				
		    // This is the column list shared by inserts and updates. Id and the create/modify
		    // audit columns are left to the callers. A new table column needs a line here to be
		    // saved by both paths.
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldCode, tbticketsalezuhedetailEntity.Code);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldName, tbticketsalezuhedetailEntity.Name);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldTb_ticketsale_detail_zuheid, tbticketsalezuhedetailEntity.Tb_ticketsale_detail_zuheid);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldTb_ticketsale_detail_id, tbticketsalezuhedetailEntity.Tb_ticketsale_detail_id);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldTb_ticketsale_id, tbticketsalezuhedetailEntity.Tb_ticketsale_id);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldZuid, tbticketsalezuhedetailEntity.Zuid);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldGoodscode, tbticketsalezuhedetailEntity.Goodscode);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldGoodsName, tbticketsalezuhedetailEntity.GoodsName);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldDailiProId, tbticketsalezuhedetailEntity.DailiProId);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldPrice, tbticketsalezuhedetailEntity.Price);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldJiesuanprice, tbticketsalezuhedetailEntity.Jiesuanprice);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldSalenum, tbticketsalezuhedetailEntity.Salenum);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldGetNum, tbticketsalezuhedetailEntity.GetNum);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldChenkedNum, tbticketsalezuhedetailEntity.ChenkedNum);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldReturnnum, tbticketsalezuhedetailEntity.Returnnum);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldCurrentNum, tbticketsalezuhedetailEntity.CurrentNum);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldCurrentCheckNum, tbticketsalezuhedetailEntity.CurrentCheckNum);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldReturnDate, tbticketsalezuhedetailEntity.ReturnDate);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldIsUpload, tbticketsalezuhedetailEntity.IsUpload);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldUsedate, tbticketsalezuhedetailEntity.Usedate);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldUsestate, tbticketsalezuhedetailEntity.Usestate);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldBdate, tbticketsalezuhedetailEntity.Bdate);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldEdate, tbticketsalezuhedetailEntity.Edate);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldBodate, tbticketsalezuhedetailEntity.Bodate);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldZfnum, tbticketsalezuhedetailEntity.Zfnum);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldPtype, tbticketsalezuhedetailEntity.Ptype);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldCscode, tbticketsalezuhedetailEntity.Cscode);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldTotalaccount, tbticketsalezuhedetailEntity.Totalaccount);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldTotalnum, tbticketsalezuhedetailEntity.Totalnum);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldActivitySessionID, tbticketsalezuhedetailEntity.ActivitySessionID);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldActivitySessionName, tbticketsalezuhedetailEntity.ActivitySessionName);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldPersontypeid, tbticketsalezuhedetailEntity.Persontypeid);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldRow, tbticketsalezuhedetailEntity.Row);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldPricegroup, tbticketsalezuhedetailEntity.Pricegroup);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldArea, tbticketsalezuhedetailEntity.Area);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldCol, tbticketsalezuhedetailEntity.Col);			
				
		    // On insert this already holds the value derived in AddEntity when the caller left
		    // SortCode null or zero.
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldSortCode, tbticketsalezuhedetailEntity.SortCode);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldDeletionStateCode, tbticketsalezuhedetailEntity.DeletionStateCode);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldEnabled, tbticketsalezuhedetailEntity.Enabled);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldDescription, tbticketsalezuhedetailEntity.Description);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldCheckedTerminal, tbticketsalezuhedetailEntity.CheckedTerminal);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldOperateid, tbticketsalezuhedetailEntity.Operateid);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldCheckOperateid, tbticketsalezuhedetailEntity.CheckOperateid);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldOrdertype, tbticketsalezuhedetailEntity.Ordertype);			
				
		    sqlBuilder.SetValue(tbticketsalezuhedetailEntity.FieldSellWithId, tbticketsalezuhedetailEntity.SellWithId);			
        }

        #endregion

	  #region 删除
	
        /// <summary>
        /// Deletes by matching the Id column through the inherited key-value Delete.
        /// </summary>
        public int Delete(int id)  
        {
            return Delete(new KeyValuePair<string, object>(tbticketsalezuhedetailEntity.FieldId, id));
        }

	    #endregion

        #region 日志相关
        public string GetUpdateLog(tbticketsalezuhedetailEntity newEntity)
        {
            // The stored row is reloaded through the string overload. An entity with a null Id
            // turns into an empty string here, and int.Parse throws on it.
            tbticketsalezuhedetailEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder();
            // An equal entity yields an empty string. Otherwise every property is compared.
            if (oldEntity.GetType() == newEntity.GetType() && oldEntity.Equals(newEntity) == false)
            {
                // Walks all public properties of the entity type and appends one BuildUpdateLog
                // fragment per property. BuildUpdateLog gets the property name, its display name
                // from GetPropertyName, and the old and new values.
                PropertyInfo[] properties = typeof(tbticketsalezuhedetailEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    result.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return result.ToString();
        }

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tbticketsalezuhedetailEntity tempEntity = new tbticketsalezuhedetailEntity();
            // The old value is read from the stored row by using the key as a column name, and the
            // same key is used to look up the display name.
            object oldValue = GetProperty(id, parameter.Key);
            object currentValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tempEntity.GetPropertyName(parameter.Key), oldValue, currentValue);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tbticketsalezuhedetailEntity oldEntity = GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be a public property name of the entity. An unknown name makes
                // GetProperty return null and the GetValue call throw.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object currentValue = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, currentValue));
            }
            return result.ToString();
        }
        #endregion		
    }
}
