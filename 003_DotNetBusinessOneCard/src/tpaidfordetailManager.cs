/*
 * Reads and writes rows of one table through BaseManager by turning a tpaidfordetailEntity into
 * SQLBuilder column assignments. The constructors set the table name, primary key, database helper
 * and current user. Add and Update pass to AddEntity and UpdateEntity, which both send the
 * entity's data columns through SetEntity and then stamp creator and modifier fields from
 * UserInfo. The Identity and ReturnId flags kept on the manager decide how AddEntity fills the Id
 * column and what it returns. The GetUpdateLog overloads load the stored values by id and hand old
 * and new values per property to BuildUpdateLog, joining the texts.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Data;
    using System.Text;
    using System.Reflection;
    using System.Collections.Generic;
    using DotNet.Business;

    /// <summary>
    /// tpaidfordetail
    /// 
    /// 修改记录
    /// 
    ///     版本：1.0 YYYY.MM.DD (2008-10-09 10:13:05) 创建
    /// </summary>
    public class tpaidfordetailManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public tpaidfordetailManager()
        {
            // The default table comes from the entity type, and PrimaryKey "Id" is set only in
            // this constructor, so only the constructors that chain to this() get it.
            this.CurrentTableName = tpaidfordetailEntity.TableName;
            this.PrimaryKey = "Id";
        }
		
		/// <summary>
		/// 数据表名构造函数
		/// </summary>
		/// <param name="tableName">数据表名</param>
		public tpaidfordetailManager(string tableName)
		{
			// Does not chain to the parameterless constructor, so only the given table name is
			// assigned here and PrimaryKey is left as the base has it.
			this.CurrentTableName = tableName;
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        public tpaidfordetailManager(IDbHelper dbHelper) : this()
        {
            // Runs this() first, so table and key are set before the helper. AddEntity reads
            // DbHelper.CurrentDbType whenever Identity is true, and both write paths give DbHelper
            // to SQLBuilder.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public tpaidfordetailManager(BaseUserInfo userInfo) : this()
        {
            // UserInfo is optional: when it is null, the insert and update paths leave out the
            // user id and name columns but still stamp the times.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public tpaidfordetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // The chain runs this(dbHelper) and then this(), so table, key and helper are all set
            // before the user.
            this.UserInfo = userInfo;
        }

		/// <summary>
		/// 构造函数
		/// </summary>
		public tpaidfordetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			// The chained constructor has already set the entity's default table; this one
			// replaces it, so SetEntity's columns are written to the given table instead.
			this.CurrentTableName = tableName;
		}
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public tpaidfordetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			// Same chain as the two-argument constructor, and the DataTable is also stored in the
			// base field dtOptionInfo.
			this.dtOptionInfo = dtOptionInfo;
		}

        #region 基本操作
        #region 公开方法
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="tpaidfordetailEntity">实体</param>
        /// <returns>主键Id</returns>
        public string Add(tpaidfordetailEntity tpaidfordetailEntity) 
        {
            return this.AddEntity(tpaidfordetailEntity);
        }
		
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="tpaidfordetailEntity">实体</param>
		/// <param name="identity">返回东东</param>
		/// <param name="returnId">是否需要返回</param>
		/// <returns>返回数值</returns>
		public string Add(tpaidfordetailEntity tpaidfordetailEntity, bool identity, bool returnId)
		{
			// Both flags stay on the manager after this call, so later Add calls on the same
			// instance use them too. Identity true means the database or a sequence supplies the
			// key. ReturnId switches Oracle and DB2 from an inline sequence formula to a value
			// fetched in advance.
			this.Identity = identity;
			this.ReturnId = returnId;
			return this.AddEntity(tpaidfordetailEntity);
		}

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="tpaidfordetailEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(tpaidfordetailEntity tpaidfordetailEntity) 
        {
            return this.UpdateEntity(tpaidfordetailEntity);
        }
		
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键值</param>
        public tpaidfordetailEntity GetEntity(string id) 
        {
            // int.Parse throws FormatException for text such as "abc" or "", and
            // ArgumentNullException for null, before any query runs.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键值</param>
        public tpaidfordetailEntity GetEntity(int id) 
        {
            // Asks the base GetDataTable for the rows whose Id column equals id and builds the
            // entity from that table. tpaidfordetailEntity.FieldId reaches the static field on the
            // type even though the local variable shares the type's name.
            tpaidfordetailEntity tpaidfordetailEntity = new tpaidfordetailEntity(this.GetDataTable(new KeyValuePair<string, object>(tpaidfordetailEntity.FieldId, id)));
            return tpaidfordetailEntity;
        }
		
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">代码</param>
        /// <returns>返回当期那实体</returns>
        public tpaidfordetailEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but filtered on the Code column.
            tpaidfordetailEntity tpaidfordetailEntity = new tpaidfordetailEntity(this.GetDataTable(new KeyValuePair<string, object>(tpaidfordetailEntity.FieldCode, code)));
            return tpaidfordetailEntity;
        }
        #endregion
		
        #region 基础方法
        #region 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="tpaidfordetailEntity">实体</param>
        /// <returns>主键Id</returns>
        public string AddEntity(tpaidfordetailEntity tpaidfordetailEntity) 
        {
            // This stays empty unless a key is fetched from BaseSequenceManager or returned by
            // EndInsert. It is returned empty when Identity is false, for Oracle or DB2 with
            // ReturnId false, for Oracle or DB2 when the entity already has an Id, and for any
            // other database type with Identity true.
            string identity = string.Empty;
            // A missing or zero SortCode is replaced by BaseClass.GetSequence for the table, while
            // a value such as 5 is kept. The entity passed in is changed, so the caller sees the
            // assigned SortCode afterwards.
            if(tpaidfordetailEntity.SortCode.HasValue == false || (tpaidfordetailEntity.SortCode.HasValue && tpaidfordetailEntity.SortCode == 0))
            {
                tpaidfordetailEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // The builder receives the manager's current Identity and ReturnId, the same values
            // the branches below test.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tpaidfordetailEntity.FieldId);
            // With Identity false, the caller's Id is written as given, so the entity must already
            // carry its key.
            if(this.Identity == false)
            {
                sqlBuilder.SetValue(tpaidfordetailEntity.FieldId, tpaidfordetailEntity.Id);
            }
            else
            {
                // For Oracle or DB2 without ReturnId, the key is computed inside the INSERT from a
                // sequence named after the upper-cased table. A table abc gives SEQ_ABC.NEXTVAL,
                // so there is no value to return.
                if(this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if(this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tpaidfordetailEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if(this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tpaidfordetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Identity is already true here, so this holds for Oracle or DB2 with ReturnId
                    // true. For other database types no Id column is set, and the database
                    // supplies the key.
                    if(this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // An Id already on the entity is kept. Otherwise the next value is fetched
                        // from BaseSequenceManager for the table, parsed into the entity's Id and
                        // also returned as text. int.Parse throws if that text is not a whole
                        // number.
                        if(tpaidfordetailEntity.Id.HasValue == false)
                        {
                            if(string.IsNullOrEmpty(identity))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                identity = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tpaidfordetailEntity.Id = int.Parse(identity);
                        }
                        sqlBuilder.SetValue(tpaidfordetailEntity.FieldId, tpaidfordetailEntity.Id);
                    }
                }
            }
            // SetEntity runs after the key is handled, so an insert carries the same data columns
            // as an update.
            this.SetEntity(sqlBuilder, tpaidfordetailEntity);
            // Creator id and name come only from UserInfo. Without a user, those columns are left
            // out of the INSERT.
            if(this.UserInfo != null)
            {
                sqlBuilder.SetValue(tpaidfordetailEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tpaidfordetailEntity.FieldCreateBy, this.UserInfo.RealName);
            }
			// Creation and modification times are set on every insert, with or without a user.
			sqlBuilder.SetDBNow(tpaidfordetailEntity.FieldCreateOn);
            if(this.UserInfo != null)
            {
                sqlBuilder.SetValue(tpaidfordetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tpaidfordetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(tpaidfordetailEntity.FieldModifiedOn);
			// Only SQL Server or Access with Identity true take the key from EndInsert's result.
			// Every other insert discards it.
			if(this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				identity = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
            return identity;
        }
        #endregion
		
        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="tpaidfordetailEntity">实体</param>
        /// <returns>受影响的行数</returns>
        public int UpdateEntity(tpaidfordetailEntity tpaidfordetailEntity)
        {
            // Built without the Identity and ReturnId flags, because an update never creates a
            // key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // The UPDATE includes every column SetEntity lists, with the entity's current values.
            // A caller changing only a few fields should start from an entity loaded with
            // GetEntity.
            this.SetEntity(sqlBuilder, tpaidfordetailEntity);
            // Creator fields are not written here, so the creator and creation time keep their
            // insert values; only the modifier fields and time change.
            if(this.UserInfo != null)
            {
                sqlBuilder.SetValue(tpaidfordetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tpaidfordetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tpaidfordetailEntity.FieldModifiedOn);
            // The row is chosen by the entity's Id, and the returned count is what EndUpdate
            // gives.
            sqlBuilder.SetWhere(tpaidfordetailEntity.FieldId, tpaidfordetailEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion
        
        #region 实体赋值
        /// <summary>
        /// 实体赋值
        /// </summary>
        /// <param name="sqlBuilder">SQL生成器实例</param>
        private void SetEntity(SQLBuilder sqlBuilder, tpaidfordetailEntity tpaidfordetailEntity)
        {
            // Shared column map for insert and update, so a new column must be added here to be
            // saved. Id, creator and modifier columns are not set here; AddEntity and UpdateEntity
            // handle them.
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldCode, tpaidfordetailEntity.Code);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldName, tpaidfordetailEntity.Name);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldParentid, tpaidfordetailEntity.Parentid);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldCardno, tpaidfordetailEntity.Cardno);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldKind_no, tpaidfordetailEntity.Kind_no);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldPrice, tpaidfordetailEntity.Price);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldPrice2, tpaidfordetailEntity.Price2);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldPayInfoID, tpaidfordetailEntity.PayInfoID);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldVipStaffID, tpaidfordetailEntity.VipStaffID);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldPaidtype, tpaidfordetailEntity.Paidtype);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldSortCode, tpaidfordetailEntity.SortCode);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldDeletionStateCode, tpaidfordetailEntity.DeletionStateCode);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldEnabled, tpaidfordetailEntity.Enabled);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldDescription, tpaidfordetailEntity.Description);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldChongZhi, tpaidfordetailEntity.ChongZhi);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldIsWrite, tpaidfordetailEntity.IsWrite);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldSaletimes, tpaidfordetailEntity.Saletimes);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldCZFTMoney, tpaidfordetailEntity.CZFTMoney);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldZLFTMoney, tpaidfordetailEntity.ZLFTMoney);
            sqlBuilder.SetValue(tpaidfordetailEntity.FieldCardStatus, tpaidfordetailEntity.CardStatus);
        }
        #endregion
        
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">主键Id</param>
        public int Delete(int id) 
		{
            // Passes an Id column-value pair to the base Delete overload and returns its result.
            return this.Delete(new KeyValuePair<string, object>(tpaidfordetailEntity.FieldId, id));
		}
        #endregion
		
        #region 记录变更日志 - 方便使用的扩展方法
        /// <summary>
        /// 记录变更日志
        /// </summary>
        /// <param name="newEntity">编辑提交的新实体</param>
        public string GetUpdateLog(tpaidfordetailEntity newEntity)
        {
            // Compares the submitted entity with the row now stored under its Id. Call it before
            // UpdateEntity, or the stored row already holds the new values.
            var log = new StringBuilder();
            // Id is nullable: a null Id becomes an empty string, and int.Parse in
            // GetEntity(string) then throws.
            tpaidfordetailEntity entity = this.GetEntity(newEntity.Id.ToString());
            // When Equals reports the two entities alike, no property is compared and an empty
            // string is returned.
            if (entity.GetType() == newEntity.GetType() && !entity.Equals(newEntity))
            {
                // For each public property of the type, the old value, new value and display name
                // from GetPropertyName go to BuildUpdateLog. Each result is appended in the order
                // reflection lists the properties.
                var properties = (typeof (tpaidfordetailEntity)).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object valueOld = properties[i].GetValue(entity, null);
                    object valueNew = properties[i].GetValue(newEntity, null);
                    log.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), valueOld, valueNew));
                }
            }
            return log.ToString();
        }

        /// <summary>
        /// 编辑一个字段时记录变更日志
        /// </summary>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank instance is used only for GetPropertyName. The old value comes from the
            // base GetProperty for this id and key, one lookup per call.
            tpaidfordetailEntity entity = new tpaidfordetailEntity();
            object valueOld = this.GetProperty(id, parameter.Key);
            object valueNew = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), valueOld, valueNew);
        }

        /// <summary>
        /// 编辑多个字段时记录变更日志
        /// </summary>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
           // Loads the whole row once and reads every old value from it by reflection, unlike the
           // single-field overload.
           tpaidfordetailEntity entity = GetEntity(id);
            var log = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // Each key must be a property name of the entity type. For an unknown name
                // GetProperty returns null, and the GetValue call then throws
                // NullReferenceException.
                object valueOld = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                object valueNew = parameter.Value;
                log.Append(this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), valueOld, valueNew));
            }
            return log.ToString();
        }
        #endregion
        #endregion
        #endregion
    }
}
