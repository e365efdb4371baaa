/*
 * Maps tbticketsaleListEntity objects to rows of a database table through SQLBuilder, covering
 * insert, update, lookup by Id or Code, delete by Id and change-log text. The constructors fix the
 * table name, the key column "Id" and whether that key is generated. Add and AddEntity insert
 * rows, and UpdateEntity rewrites a row keyed by Id. Both share SetEntity for the data columns and
 * stamp the modifier fields themselves. The Identity and ReturnId flags live on the instance, so
 * the Add overload that sets them also changes every later insert made through the same manager.
 * The GetUpdateLog overloads read the stored values and pass old/new pairs to BuildUpdateLog.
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
	/// <summary>
	/// tbticketsaleListManager
	/// 车票列表
	/// </summary>
	public class tbticketsaleListManager : BaseManager, IBaseManager
	{   
        #region 构造函数
		/// <summary>
		/// Default mapping: the entity's own table, key column "Id", and the entity's
		/// key-generation flag.
		/// </summary>
		public tbticketsaleListManager()
		{
			this.CurrentTableName = tbticketsaleListEntity.TableName;
			this.PrimaryKey = "Id";
			this.Identity = tbticketsaleListEntity.keyIsIdentity;
		}
		
		/// <summary>
		/// Same mapping as the default constructor but aimed at another table name, so any table
		/// with the same columns can be used.
		/// </summary>
		public tbticketsaleListManager(string tableName)
		{
			this.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			this.Identity = tbticketsaleListEntity.keyIsIdentity;
		}
		
		/// <summary>
		/// Chains to the default constructor first, so the table name, key and identity flag are
		/// set before the helper is stored.
		/// </summary>
		public tbticketsaleListManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}
		
		public tbticketsaleListManager(BaseUserInfo userInfo) : this()
		{
			this.UserInfo = userInfo;
		}
		
		/// <summary>
		/// The chain runs this() and then this(dbHelper), so all defaults are set before the user
		/// is stored.
		/// </summary>
		public tbticketsaleListManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
		{
			this.UserInfo = userInfo;
		}
		
		/// <summary>
		/// The table name given here replaces the default one set earlier in the constructor chain.
		/// </summary>
		public tbticketsaleListManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			this.CurrentTableName = tableName;
		}
		
		/// <summary>
		/// Stores the option table on the instance; the table name keeps its default value.
		/// </summary>
		public tbticketsaleListManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
            this.dtOptionInfo = dtOptionInfo;
		}
        #endregion

        #region 增加
        /// <summary>
		/// 增加tbticketsaleList
		/// </summary>
		public string Add(tbticketsaleListEntity tbticketsaleListEntity)
		{
			// Uses whatever Identity and ReturnId the instance currently holds, including values
			// left by an earlier call to the three-argument overload.
			return this.AddEntity(tbticketsaleListEntity);
		}
		
		/// <summary>
		/// 增加tbticketsaleList
		/// </summary>
		public string Add(tbticketsaleListEntity tbticketsaleListEntity, bool identity, bool returnId)
		{
			// These assignments persist on the manager, not just for this call.
			this.Identity = identity;
			this.ReturnId = returnId;
			return this.AddEntity(tbticketsaleListEntity);
		}
		/// <summary>
		/// 更新实体
		/// </summary>
		public int Update(tbticketsaleListEntity tbticketsaleListEntity)
		{
			return UpdateEntity(tbticketsaleListEntity);
		}
        #endregion

        #region GetEntity
        public tbticketsaleListEntity GetEntity(string id)
        {
            // int.Parse throws on null, non-numeric or out-of-range text, so the id must be a
            // valid decimal integer string.
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region 主键查询实体
        /// <summary>
		/// 通过主键获得车票列表
		/// </summary>
		public tbticketsaleListEntity GetEntity(int id)
		{
			// Reads the rows whose Id column equals the key and builds the entity from that table.
			return new tbticketsaleListEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsaleListEntity.FieldId, id)));
		}
        #endregion

        #region 按照编号查询
        /// <summary>
		/// 通过编号获得车票列表
		/// </summary>
		public tbticketsaleListEntity GetEntityByCode(string code)
		{
			// Same lookup as GetEntity, but filtered on the Code column instead of Id.
			return new tbticketsaleListEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsaleListEntity.FieldCode, code)));
		}
        #endregion

        #region 增加或修改列表实体，区分增加与修改

        /// <summary>
		/// 增加车票列表
		/// </summary>
		public string AddEntity(tbticketsaleListEntity tbticketsaleListEntity)
		{
            // Stays empty unless the key is produced below, so on most paths the method returns an
            // empty string.
            string sequenceId = string.Empty;
		
			// A SortCode of 0 counts as unset, so a caller cannot store 0 on insert; it is
			// replaced by the table's next sequence value.
			if (tbticketsaleListEntity.SortCode == null || tbticketsaleListEntity.SortCode == 0)
			{
				tbticketsaleListEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}

            // The builder receives the identity and return-id flags so that EndInsert can hand
            // back a generated key when asked.
            SQLBuilder sqlHelper = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlHelper.BeginInsert(this.CurrentTableName, tbticketsaleListEntity.FieldId);
			//非自增ID直接设置值
			if (!this.Identity)
			{
				// With Identity off, the caller must supply Id, because the key is written exactly
				// as given.
				sqlHelper.SetValue(tbticketsaleListEntity.FieldId, tbticketsaleListEntity.Id);
			}
			else
			{
				//Oracle和DB2不需要返回ID时使用序列
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // Example: for table name "tb_x" the key column gets the formula
                        // SEQ_TB_X.NEXTVAL, so Oracle fills the key itself and no id is returned.
                        sqlHelper.SetFormula(tbticketsaleListEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    else if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                       // The DB2 form of the same sequence call; the sequence name is upper-cased
                       // in the same way.
                       sqlHelper.SetFormula(tbticketsaleListEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    //Oracle和DB2需要返回ID时先取序列再设置ID
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // An Id the caller already set is kept, and the sequence is read only when
                        // Id is null.
                        if (tbticketsaleListEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(sequenceId))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                sequenceId = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // The sequence text must parse as an int or int.Parse throws. The key
                            // is set on the entity before the insert so the caller can read it
                            // there.
                            tbticketsaleListEntity.Id = int.Parse(sequenceId);
                        }
                        // On Oracle/DB2 with ReturnId, the key is written as a plain value rather
                        // than a sequence formula.
                        sqlHelper.SetValue(tbticketsaleListEntity.FieldId, tbticketsaleListEntity.Id);
                    }
                }
			}
            // Data columns are added after the key and before the audit columns; the builder
            // gathers them into one INSERT.
            SetEntity(sqlHelper, tbticketsaleListEntity);
			//带登录信息的操作时设置
			if (this.UserInfo != null)
			{
				// Creator id and name are written only when a user is attached, but the creation
				// time at 174 is always stamped.
				sqlHelper.SetValue(tbticketsaleListEntity.FieldCreateUserId, UserInfo.Id);
                sqlHelper.SetValue(tbticketsaleListEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlHelper.SetDBNow(tbticketsaleListEntity.FieldCreateOn);
			//带登录信息的操作时设置
			if (this.UserInfo != null)
			{
				sqlHelper.SetValue(tbticketsaleListEntity.FieldModifiedUserId, UserInfo.Id);
                sqlHelper.SetValue(tbticketsaleListEntity.FieldModifiedBy, UserInfo.RealName);
			}
			// On insert, the modified fields copy the creation stamp, so a new row starts with
			// equal created and modified values.
			sqlHelper.SetDBNow(tbticketsaleListEntity.FieldModifiedOn);
			
			//SqlServer和Access可以同时返回ID
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				// Only SqlServer or Access with Identity on return the generated key from the
				// insert itself. Example: Identity on, SqlServer, so the return is EndInsert's
				// value as text.
				sequenceId = sqlHelper.EndInsert().ToString();
			}
			else
			{
				// On other databases the insert result is discarded, and the method returns either
				// the sequence id fetched above or an empty string.
				sqlHelper.EndInsert();
			}
            return sequenceId;
		}
		
		/// <summary>
		/// 修改车票列表
		/// </summary>
		public int UpdateEntity(tbticketsaleListEntity tbticketsaleListEntity)
		{
			// Built without identity flags because an update never produces a key.
			SQLBuilder sqlHelper = new SQLBuilder(this.DbHelper);
			sqlHelper.BeginUpdate(this.CurrentTableName);
			// Creator fields are not set on update, so the original creator and creation time are
			// kept.
			SetEntity(sqlHelper, tbticketsaleListEntity);
			
			//带登录用户的设置修改者
			if (this.UserInfo != null)
			{
				sqlHelper.SetValue(tbticketsaleListEntity.FieldModifiedUserId, UserInfo.Id);
                sqlHelper.SetValue(tbticketsaleListEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlHelper.SetDBNow(tbticketsaleListEntity.FieldModifiedOn);
			
			
			// The row is matched only on Id, so the entity's Id must hold the stored key.
			sqlHelper.SetWhere(tbticketsaleListEntity.FieldId,  tbticketsaleListEntity.Id);
			// Returns whatever EndUpdate reports for the statement.
			return sqlHelper.EndUpdate();
		}

        /// <summary>
        /// 设置车票列表
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tbticketsaleListEntity tbticketsaleListEntity)
        {
            // Insert and update both use this list, so a column left out here is not saved by
            // either. Id and the create/modify audit columns are handled by the callers instead.
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldCode, tbticketsaleListEntity.Code);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldName, tbticketsaleListEntity.Name);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldTb_ticketsale_List_id, tbticketsaleListEntity.Tb_ticketsale_List_id);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldTb_ticketsale_id, tbticketsaleListEntity.Tb_ticketsale_id);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldIdnum, tbticketsaleListEntity.Idnum);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldGoodscode, tbticketsaleListEntity.Goodscode);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldTicketno, tbticketsaleListEntity.Ticketno);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldTicketprice, tbticketsaleListEntity.Ticketprice);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldTicketrealprice, tbticketsaleListEntity.Ticketrealprice);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldSalenum, tbticketsaleListEntity.Salenum);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldBdate, tbticketsaleListEntity.Bdate);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldEdate, tbticketsaleListEntity.Edate);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldCheckdate, tbticketsaleListEntity.Checkdate);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldCheckId, tbticketsaleListEntity.CheckId);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldOrderno, tbticketsaleListEntity.Orderno);
            // On insert this holds the sequence value assigned in AddEntity; on update it is
            // written exactly as the caller left it.
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldSortCode, tbticketsaleListEntity.SortCode);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldDeletionStateCode, tbticketsaleListEntity.DeletionStateCode);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldEnabled, tbticketsaleListEntity.Enabled);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldDescription, tbticketsaleListEntity.Description);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldOperTimeInMM, tbticketsaleListEntity.OperTimeInMM);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldIdtype, tbticketsaleListEntity.Idtype);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldIdname, tbticketsaleListEntity.Idname);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldIdno, tbticketsaleListEntity.Idno);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldActivitySessionID, tbticketsaleListEntity.ActivitySessionID);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldActivitySessionName, tbticketsaleListEntity.ActivitySessionName);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldPlaceID, tbticketsaleListEntity.PlaceID);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldPlaceAreaID, tbticketsaleListEntity.PlaceAreaID);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldIsUseSeat, tbticketsaleListEntity.IsUseSeat);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldSeatCount, tbticketsaleListEntity.SeatCount);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldSeatId, tbticketsaleListEntity.SeatId);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldArea, tbticketsaleListEntity.Area);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldPricegroup, tbticketsaleListEntity.Pricegroup);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldRowIndex, tbticketsaleListEntity.RowIndex);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldColumnIndex, tbticketsaleListEntity.ColumnIndex);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldSText, tbticketsaleListEntity.SText);
            sqlBuilder.SetValue(tbticketsaleListEntity.Fieldpersontypeid, tbticketsaleListEntity.persontypeid);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldRstate, tbticketsaleListEntity.Rstate);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldOfflinereturnId, tbticketsaleListEntity.OfflinereturnId);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldOnlinereturnId, tbticketsaleListEntity.OnlinereturnId);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldSellWithId, tbticketsaleListEntity.SellWithId);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldPtype, tbticketsaleListEntity.Ptype);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldUseUser, tbticketsaleListEntity.UseUser);
            sqlBuilder.SetValue(tbticketsaleListEntity.FieldIszuhe, tbticketsaleListEntity.Iszuhe);
        }
		#endregion

        #region 删除车票列表

		/// <summary>
		///  删除车票列表
		/// </summary>
		public int Delete(int id)
		{
			// Deletes by key through the base Delete with the Id column and value.
			return this.Delete(new KeyValuePair<string, object>(tbticketsaleListEntity.FieldId, id));
		}
        #endregion

        #region 日志

        /// 获得车票列表修改日志
        public string GetUpdateLog(tbticketsaleListEntity newEntity)
        {
            // Loads the stored row with the new entity's Id. A null Id turns into empty text, and
            // GetEntity then throws while parsing it.
            tbticketsaleListEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // The log is built only when Equals reports a difference; otherwise the method returns
            // an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && oldEntity.Equals(newEntity) == false)
            {
                // Every public property of the entity type is compared. Each old/new pair goes
                // through BuildUpdateLog, and the pieces are appended in reflection order.
                PropertyInfo[] newEntityPropertyinfos = typeof(tbticketsaleListEntity).GetProperties();
                for (int i = 0; i < newEntityPropertyinfos.Length; i++)
                {
                    object value = newEntityPropertyinfos[i].GetValue(oldEntity, null);
                    object newValue = newEntityPropertyinfos[i].GetValue(newEntity, null);
                    // GetPropertyName supplies the display name shown in the log next to the
                    // property name.
                    updateLog.Append(BuildUpdateLog(newEntityPropertyinfos[i].Name, newEntity.GetPropertyName(newEntityPropertyinfos[i].Name), value, newValue));
                }
            }
            return updateLog.ToString();
        }

        /// <summary>
		/// 获得车票列表修改日志
		/// </summary>
		/// <param name="id">车票列表Id</param>
		/// <param name="parameter">要修改的参数</param>
		/// <returns>操作日志</returns>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
            // A blank entity is made only to reach GetPropertyName; its own values are never read.
            tbticketsaleListEntity newEntity = new tbticketsaleListEntity();
            // The old value is read from the store by id, with the parameter key used as the
            // column name.
            object value = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), value, newValue);
		}
		
		/// <summary>
		/// 获得车票列表修改日志
		/// </summary>
		/// <param name="id">车票列表Id</param>
		/// <param name="parameters">要修改的参数集合</param>
		/// <returns>操作日志</returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// The whole row is loaded once, and every listed parameter is compared against it.
			tbticketsaleListEntity tbticketsaleListEntity = this.GetEntity(id);
			StringBuilder updateLog = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// The key must match a public property name exactly, since GetProperty returns
				// null for an unknown name and the GetValue call then throws.
				object value = tbticketsaleListEntity.GetType().GetProperty(parameter.Key).GetValue(tbticketsaleListEntity, null);
				object newValue = parameter.Value;
				updateLog.Append(BuildUpdateLog(parameter.Key, tbticketsaleListEntity.GetPropertyName(parameter.Key), value, newValue));
			}
			return updateLog.ToString();
		}
        #endregion
	}
}
