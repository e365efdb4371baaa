/*
 * Reads and writes tbticketsaleEntity rows through the BaseManager data layer. Constructors fix
 * the table name, the Id key column and whether that key is generated. Add and Update hand off to
 * AddEntity and UpdateEntity, which build an insert or update with SQLBuilder, fill the business
 * columns through the shared SetEntity and add creator and modifier columns. GetEntity,
 * GetEntityByCode and Delete each filter on one column. The GetUpdateLog overloads pair stored
 * values with new ones and join the text BuildUpdateLog returns for each pair. Identity and
 * ReturnId are kept on the manager, so an Add call with flags also changes how later inserts on
 * the same instance get their Id.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;

    /// <summary>
    /// 本部销售主数据
    /// </summary>
    public class tbticketsaleManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 缺省构造器  
        /// </summary>
        public tbticketsaleManager() : base()
        {
            // The default table name comes from the entity type, and Identity starts from the
            // entity's keyIsIdentity flag; AddEntity later reads Identity to decide how the Id
            // column gets its value.
            this.CurrentTableName = tbticketsaleEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tbticketsaleEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="tableName">表名</param>
        public tbticketsaleManager(string tableName) : base()
        {
            // Same settings as the default constructor except for the table, so rows go to the
            // given table; AddEntity also builds its sequence names from this name.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tbticketsaleEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        public tbticketsaleManager(IDbHelper dbHelper) : this()
        {
            // this() runs first, so the table name, key and Identity are already set when the
            // helper is stored; AddEntity and UpdateEntity use this helper both for the SQL and
            // for the database type checks.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public tbticketsaleManager(BaseUserInfo userInfo) : this()
        {
            // UserInfo supplies the creator and modifier id and name; when it is left null,
            // AddEntity and UpdateEntity skip those columns and write only the timestamps.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        public tbticketsaleManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // Chains through the helper constructor, so all defaults and the helper are in place
            // before the user is stored.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
        public tbticketsaleManager(IDbHelper dbHelper, BaseUserInfo userInfo,string tableName) : this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors run, so it replaces the entity's default
            // table name they set.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">模块选项</param>
        public tbticketsaleManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tbticketsaleEntity">本部销售主数据</param>
        public string Add(tbticketsaleEntity tbticketsaleEntity)
        {
            // Uses whatever Identity and ReturnId the manager currently holds, including values
            // left behind by an earlier call to the three-argument Add.
            return this.AddEntity(tbticketsaleEntity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tbticketsaleEntity">本部销售主数据</param>
        /// <param name="identity">序号是否自增</param>
        /// <param name="returnId">是否返回自增序号</param>
        public string Add(tbticketsaleEntity tbticketsaleEntity, bool identity, bool returnId)
        {
            // These flags are written to the manager itself and are not restored afterwards, so
            // they also govern every later insert through this instance.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tbticketsaleEntity);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tbticketsaleEntity">本部销售主数据</param>
        public int Update(tbticketsaleEntity tbticketsaleEntity)
        {
            // Writes every SetEntity column plus the modifier columns to the row whose Id equals
            // the entity's Id.
            return this.UpdateEntity(tbticketsaleEntity);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public tbticketsaleEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id, for example "12a", before any query
            // runs.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public tbticketsaleEntity GetEntity(int id)
        {
            // GetDataTable is filtered on the Id column alone, and an entity is built from the
            // returned table whether or not a row matched.
            tbticketsaleEntity tbticketsaleEntity =
            new tbticketsaleEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsaleEntity.FieldId, id)));
            return tbticketsaleEntity;
        }


        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编号</param>
        public tbticketsaleEntity GetEntityByCode(string code)
        {
            // Same single-column lookup as GetEntity, but on the Code column, with the string
            // passed through unchanged.
            tbticketsaleEntity tbticketsaleEntity =
            new tbticketsaleEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsaleEntity.FieldCode, code)));
            return tbticketsaleEntity;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tbticketsaleEntity">本部销售主数据</param>
        public string AddEntity(tbticketsaleEntity tbticketsaleEntity)
        {
            // id stays empty unless a sequence or the insert itself supplies a value, so every
            // other path returns an empty string.
            string id = string.Empty;
            // A missing or zero SortCode is replaced by the next value from BaseClass.GetSequence
            // for this table, and the caller's entity is changed in place.
            if (!tbticketsaleEntity.SortCode.HasValue || tbticketsaleEntity.SortCode == 0)
            {
                tbticketsaleEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // The builder also receives Identity and ReturnId, and BeginInsert is told which
            // column is the key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tbticketsaleEntity.FieldId);
            // When the key is not generated, the caller must have filled Id, because it is written
            // exactly as given.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tbticketsaleEntity.FieldId, tbticketsaleEntity.Id);
            }
            else
            {
                // Generated key, no id needed back, and Oracle or SQL Server: the database fills
                // Id from a sequence named SEQ_ plus the upper-cased table name. For a table
                // called sales, Oracle gets SEQ_SALES.NEXTVAL and SQL Server gets NEXT VALUE FOR
                // SEQ_SALES.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tbticketsaleEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tbticketsaleEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached for a generated key when ReturnId is set or the database is neither
                    // Oracle nor SQL Server. Only Oracle and SQL Server get an explicit Id here;
                    // for any other database the Id column is left out of the insert.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {   
                        // An Id already on the entity is kept. Otherwise the next value comes from
                        // BaseSequenceManager and is stored both on the entity and in id, so this
                        // path returns it.
                        if (!tbticketsaleEntity.Id.HasValue)
                        {
                            // id has not been assigned since it was set empty, so the sequence is
                            // always read when Id is missing.
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // int.Parse throws FormatException if the sequence value is not a
                            // plain integer.
                            tbticketsaleEntity.Id = int.Parse(id);
                        }
                        sqlBuilder.SetValue(tbticketsaleEntity.FieldId, tbticketsaleEntity.Id);
                    }
                }
            }
            // All business columns come from the shared SetEntity, so an insert and an update
            // always write the same set of them.
            this.SetEntity(sqlBuilder, tbticketsaleEntity);
            
            // The creator id and name are written only when a user is known, but the creation time
            // below always comes from the database clock.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tbticketsaleEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tbticketsaleEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbticketsaleEntity.FieldCreateOn);
            
            // A new row also gets its modifier columns, set to the same user and database time, so
            // the modification time is filled from the first insert.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tbticketsaleEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tbticketsaleEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbticketsaleEntity.FieldModifiedOn);

            // Only MySQL and SQLite with a generated key take the id from EndInsert's result. For
            // example, with Identity on SQLite an insert yielding 42 returns "42", while Oracle or
            // SQL Server without ReturnId return an empty string.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return id;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tbticketsaleEntity">本部销售主数据</param>
        public int UpdateEntity(tbticketsaleEntity tbticketsaleEntity)
        {
            // Only the helper is passed, since an update does not assign a key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every SetEntity column is sent, including properties the caller left unset, so pass
            // a fully loaded entity such as one from GetEntity.
            this.SetEntity(sqlBuilder,tbticketsaleEntity);
            // The creator columns are left untouched; only the modifier id, name and database time
            // change.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tbticketsaleEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tbticketsaleEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbticketsaleEntity.FieldModifiedOn);
            // The row is matched on Id alone, so Id must be filled before calling.
            sqlBuilder.SetWhere(tbticketsaleEntity.FieldId, tbticketsaleEntity.Id);
            return sqlBuilder.EndUpdate();
        }

		/// <summary>
		/// Maps each business property to its column in one place for AddEntity and UpdateEntity.
		/// Id, creator and modifier columns are set by those callers instead, and a new column
		/// reaches both statements only once it is added here.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder,tbticketsaleEntity tbticketsaleEntity)
		{
            sqlBuilder.SetValue(tbticketsaleEntity.FieldCode, tbticketsaleEntity.Code);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldName, tbticketsaleEntity.Name);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldTb_ticketsale_id, tbticketsaleEntity.Tb_ticketsale_id);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldOrderCode, tbticketsaleEntity.OrderCode);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldThirdcode, tbticketsaleEntity.Thirdcode);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldPdate, tbticketsaleEntity.Pdate);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldOrdertype, tbticketsaleEntity.Ordertype);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldTotalnum, tbticketsaleEntity.Totalnum);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldTotalaccount, tbticketsaleEntity.Totalaccount);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldRealaccount, tbticketsaleEntity.Realaccount);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldCheckNum, tbticketsaleEntity.CheckNum);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldReturnNum, tbticketsaleEntity.ReturnNum);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldPayway, tbticketsaleEntity.Payway);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldLineRefundLock, tbticketsaleEntity.LineRefundLock);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldMobileno, tbticketsaleEntity.Mobileno);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldSaleno, tbticketsaleEntity.Saleno);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldPersonID, tbticketsaleEntity.PersonID);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldPersonname, tbticketsaleEntity.Personname);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldBodate, tbticketsaleEntity.Bodate);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldIfpay, tbticketsaleEntity.Ifpay);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldIfpay2, tbticketsaleEntity.Ifpay2);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldJitiaoname, tbticketsaleEntity.Jitiaoname);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldJitiaotel, tbticketsaleEntity.Jitiaotel);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldDaoyouname, tbticketsaleEntity.Daoyouname);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldDaoyoutel, tbticketsaleEntity.Daoyoutel);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldSocialman, tbticketsaleEntity.Socialman);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldSocialmantel, tbticketsaleEntity.Socialmantel);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldSocialno, tbticketsaleEntity.Socialno);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldSocialname, tbticketsaleEntity.Socialname);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldJingquCode, tbticketsaleEntity.JingquCode);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldJignquName, tbticketsaleEntity.JignquName);
	        // SortCode, DeletionStateCode, Enabled and Description are written on every update
	        // too, so an update can change the sort order and the deletion state.
	        sqlBuilder.SetValue(tbticketsaleEntity.FieldSortCode, tbticketsaleEntity.SortCode);
	        sqlBuilder.SetValue(tbticketsaleEntity.FieldDeletionStateCode, tbticketsaleEntity.DeletionStateCode);
	        sqlBuilder.SetValue(tbticketsaleEntity.FieldEnabled, tbticketsaleEntity.Enabled);
	        sqlBuilder.SetValue(tbticketsaleEntity.FieldDescription, tbticketsaleEntity.Description);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldDepositStatus, tbticketsaleEntity.DepositStatus);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldDepositStatusDes, tbticketsaleEntity.DepositStatusDes);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldDepositMoney, tbticketsaleEntity.DepositMoney);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldState, tbticketsaleEntity.State);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldDepositOperateid, tbticketsaleEntity.DepositOperateid);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldControlUserID, tbticketsaleEntity.ControlUserID);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldTpayway1, tbticketsaleEntity.Tpayway1);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldTpayway2, tbticketsaleEntity.Tpayway2);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldBdate, tbticketsaleEntity.Bdate);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldEdate, tbticketsaleEntity.Edate);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldOrderno, tbticketsaleEntity.Orderno);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldTicketPayWayID, tbticketsaleEntity.TicketPayWayID);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldTicketPayWayID2, tbticketsaleEntity.TicketPayWayID2);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldCheckOperateid, tbticketsaleEntity.CheckOperateid);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldMcid, tbticketsaleEntity.Mcid);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldGetTicketTime, tbticketsaleEntity.GetTicketTime);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldShopid, tbticketsaleEntity.Shopid);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldDeskid, tbticketsaleEntity.Deskid);
            sqlBuilder.SetValue(tbticketsaleEntity.FieldApplyTimes, tbticketsaleEntity.ApplyTimes);

		}

		/// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id">主键</param>
        public int Delete(int id)
        {
            // Deletes by the Id column through the base Delete and returns its integer result.
            return this.Delete(new KeyValuePair<string, object>(tbticketsaleEntity.FieldId, id));
        }

        /// <summary>
        /// 记录更新日志
        /// </summary>
        public string GetUpdateLog(tbticketsaleEntity newEntity)
        {
            // The stored row is loaded by the new entity's Id. If Id has no value, ToString gives
            // an empty string and int.Parse throws.
            tbticketsaleEntity oldEntity = this.GetEntity(newEntity.Id.ToString());

            StringBuilder result = new StringBuilder();

            // Nothing is logged unless both objects have the same runtime type and Equals reports
            // them different. In that case each public property goes to BuildUpdateLog with its
            // display name from GetPropertyName, and the texts are joined in the order
            // GetProperties returns them.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                System.Reflection.PropertyInfo[] aryPropertyInfo = typeof(tbticketsaleEntity).GetProperties();

                for (int i = 0; i < aryPropertyInfo.Length; i++)
                {
                    object oldValue = aryPropertyInfo[i].GetValue(oldEntity, null);
                    object newValue = aryPropertyInfo[i].GetValue(newEntity, null);
                    result.Append(this.BuildUpdateLog(aryPropertyInfo[i].Name, newEntity.GetPropertyName(aryPropertyInfo[i].Name), oldValue, newValue));
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// 记录更新日志
        /// </summary>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This fresh entity only supplies the display name; the old value is read by
            // GetProperty using the id and the key.
            tbticketsaleEntity tbticketsaleEntity = new tbticketsaleEntity();

            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, tbticketsaleEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 记录更新日志
        /// </summary>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The row is loaded once and each key is read from it by reflection, so keys must be
            // exact property names. A key with no matching property makes GetProperty return null,
            // and the GetValue call then throws. An empty list gives an empty string.
            tbticketsaleEntity tbticketsaleEntity = this.GetEntity(id);

            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = tbticketsaleEntity.GetType().GetProperty(parameter.Key).GetValue(tbticketsaleEntity, null);
                object newValue = parameter.Value;
                result.Append(this.BuildUpdateLog(parameter.Key, tbticketsaleEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return result.ToString();
        }
    }
}
