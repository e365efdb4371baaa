/*
 * Reads and writes tbticketsalepayEntity rows through the BaseManager data layer. Constructors set
 * the table name, the Id key column and whether that key is generated. Add and Update call
 * AddEntity and UpdateEntity, which build an insert or update with SQLBuilder, fill the business
 * columns through SetEntity and add the audit columns. GetEntity, GetEntityByCode and Delete each
 * work on one column, and the GetUpdateLog overloads join the BuildUpdateLog text for stored and
 * new values. Identity and ReturnId are manager state, so the flagged Add changes later inserts on
 * the same instance.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;

    /// <summary>
    /// 本部销售收款信息
    /// </summary>
    public class tbticketsalepayManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 缺省构造器  
        /// </summary>
        public tbticketsalepayManager() : base()
        {
            // The table name and Identity start from the entity type's own settings; AddEntity
            // reads Identity to choose how Id is filled.
            this.CurrentTableName = tbticketsalepayEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tbticketsalepayEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="tableName">表名</param>
        public tbticketsalepayManager(string tableName) : base()
        {
            // Only the table differs from the default, and AddEntity builds its sequence names
            // from this name.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tbticketsalepayEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        public tbticketsalepayManager(IDbHelper dbHelper) : this()
        {
            // this() runs first, so the defaults exist before the helper used for SQL and for the
            // database type checks is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public tbticketsalepayManager(BaseUserInfo userInfo) : this()
        {
            // When UserInfo is null, the creator and modifier id and name are skipped and only the
            // timestamps are written.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        public tbticketsalepayManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
        public tbticketsalepayManager(IDbHelper dbHelper, BaseUserInfo userInfo,string tableName) : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so it replaces the default table name.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">模块选项</param>
        public tbticketsalepayManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tbticketsalepayEntity">本部销售收款信息</param>
        public string Add(tbticketsalepayEntity tbticketsalepayEntity)
        {
            // Uses the manager's current Identity and ReturnId, which an earlier flagged Add may
            // have changed.
            return this.AddEntity(tbticketsalepayEntity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tbticketsalepayEntity">本部销售收款信息</param>
        /// <param name="identity">序号是否自增</param>
        /// <param name="returnId">是否返回自增序号</param>
        public string Add(tbticketsalepayEntity tbticketsalepayEntity, bool identity, bool returnId)
        {
            // These flags are stored on the manager and stay in force for later inserts through
            // this instance.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tbticketsalepayEntity);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tbticketsalepayEntity">本部销售收款信息</param>
        public int Update(tbticketsalepayEntity tbticketsalepayEntity)
        {
            return this.UpdateEntity(tbticketsalepayEntity);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public tbticketsalepayEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id before any query runs.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public tbticketsalepayEntity GetEntity(int id)
        {
            tbticketsalepayEntity tbticketsalepayEntity =
            new tbticketsalepayEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsalepayEntity.FieldId, id)));
            return tbticketsalepayEntity;
        }


        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编号</param>
        public tbticketsalepayEntity GetEntityByCode(string code)
        {
            tbticketsalepayEntity tbticketsalepayEntity =
            new tbticketsalepayEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsalepayEntity.FieldCode,code)));
            return tbticketsalepayEntity;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tbticketsalepayEntity">本部销售收款信息</param>
        public string AddEntity(tbticketsalepayEntity tbticketsalepayEntity)
        {
            string id = string.Empty;
            // A missing or zero SortCode is taken from BaseClass.GetSequence for this table and
            // written back to the caller's entity.
            if (!tbticketsalepayEntity.SortCode.HasValue || tbticketsalepayEntity.SortCode == 0)
            {
                tbticketsalepayEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tbticketsalepayEntity.FieldId);
            if (!this.Identity)
            {
                // Without a generated key, the Id already on the entity is inserted as given.
                sqlBuilder.SetValue(tbticketsalepayEntity.FieldId, tbticketsalepayEntity.Id);
            }
            else
            {
                // For Oracle or SQL Server with no id needed back, the database fills Id from SEQ_
                // plus the upper-cased table name; a table called pay gives SEQ_PAY.NEXTVAL on
                // Oracle and NEXT VALUE FOR SEQ_PAY on SQL Server.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tbticketsalepayEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tbticketsalepayEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Only Oracle and SQL Server set Id here; for any other database with a
                    // generated key, Id is left to the database.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {   
                        // A missing Id is fetched from BaseSequenceManager, because id is still
                        // empty, and is kept in id so that it is returned.
                        if (!tbticketsalepayEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // int.Parse throws FormatException if the sequence value is not an
                            // integer.
                            tbticketsalepayEntity.Id = int.Parse(id);
                        }
                        sqlBuilder.SetValue(tbticketsalepayEntity.FieldId, tbticketsalepayEntity.Id);
                    }
                }
            }
            this.SetEntity(sqlBuilder, tbticketsalepayEntity);
            
            // User columns need a known user, but the creation and modification times are always
            // taken from the database clock.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tbticketsalepayEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tbticketsalepayEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbticketsalepayEntity.FieldCreateOn);
            
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tbticketsalepayEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tbticketsalepayEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbticketsalepayEntity.FieldModifiedOn);

            // Only MySQL and SQLite with a generated key return EndInsert's result; in the
            // remaining cases the method returns the sequence value fetched above or an empty
            // string.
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
        /// <param name="tbticketsalepayEntity">本部销售收款信息</param>
        public int UpdateEntity(tbticketsalepayEntity tbticketsalepayEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every SetEntity column is sent, so the entity should be fully loaded before
            // updating.
            this.SetEntity(sqlBuilder,tbticketsalepayEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tbticketsalepayEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tbticketsalepayEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbticketsalepayEntity.FieldModifiedOn);
            // Matched on Id alone, so Id must be filled, while the creator columns stay unchanged.
            sqlBuilder.SetWhere(tbticketsalepayEntity.FieldId, tbticketsalepayEntity.Id);
            return sqlBuilder.EndUpdate();
        }

		/// <summary>
		/// Maps each business property to its column for both the insert and the update; Id and the
		/// audit columns are set by the callers, so a new column must be added here to be written
		/// at all.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder,tbticketsalepayEntity tbticketsalepayEntity)
		{
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldName, tbticketsalepayEntity.Name);
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldCode, tbticketsalepayEntity.Code);
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldTb_ticketsale_id, tbticketsalepayEntity.Tb_ticketsale_id);
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldTradeid, tbticketsalepayEntity.Tradeid);
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldPayid, tbticketsalepayEntity.Payid);
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldPaydate, tbticketsalepayEntity.Paydate);
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldPaymoney, tbticketsalepayEntity.Paymoney);
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldSvpaymoney, tbticketsalepayEntity.Svpaymoney);
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldSvgivemoney, tbticketsalepayEntity.Svgivemoney);
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldSvorderid, tbticketsalepayEntity.Svorderid);
	        sqlBuilder.SetValue(tbticketsalepayEntity.FieldEnabled, tbticketsalepayEntity.Enabled);
	        sqlBuilder.SetValue(tbticketsalepayEntity.FieldDeletionStateCode, tbticketsalepayEntity.DeletionStateCode);
	        sqlBuilder.SetValue(tbticketsalepayEntity.FieldSortCode, tbticketsalepayEntity.SortCode);
	        sqlBuilder.SetValue(tbticketsalepayEntity.FieldDescription, tbticketsalepayEntity.Description);
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldMoneyAccount, tbticketsalepayEntity.MoneyAccount);
            sqlBuilder.SetValue(tbticketsalepayEntity.FieldAppAuthToken, tbticketsalepayEntity.AppAuthToken);

		}

		/// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id">主键</param>
        public int Delete(int id)
        {
            // Deletes by the Id column through the base Delete.
            return this.Delete(new KeyValuePair<string, object>(tbticketsalepayEntity.FieldId, id));
        }

        /// <summary>
        /// 记录更新日志
        /// </summary>
        public string GetUpdateLog(tbticketsalepayEntity newEntity)
        {
            // A missing Id makes ToString return an empty string, so int.Parse throws before any
            // comparison.
            tbticketsalepayEntity oldEntity = this.GetEntity(newEntity.Id.ToString());

            StringBuilder result = new StringBuilder();

            // Logs only when both objects share a runtime type and Equals reports a difference;
            // then every public property pair goes to BuildUpdateLog.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                System.Reflection.PropertyInfo[] aryPropertyInfo = typeof(tbticketsalepayEntity).GetProperties();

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
            // Used only for the display name; the old value is read through GetProperty.
            tbticketsalepayEntity tbticketsalepayEntity = new tbticketsalepayEntity();

            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, tbticketsalepayEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 记录更新日志
        /// </summary>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Each key must be an exact property name, or GetProperty returns null and GetValue
            // throws; an empty list returns an empty string.
            tbticketsalepayEntity tbticketsalepayEntity = this.GetEntity(id);

            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = tbticketsalepayEntity.GetType().GetProperty(parameter.Key).GetValue(tbticketsalepayEntity, null);
                object newValue = parameter.Value;
                result.Append(this.BuildUpdateLog(parameter.Key, tbticketsalepayEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return result.ToString();
        }
    }
}
