/*
 * Stores and loads rows of one table through BaseManager by mapping a tpaidforlistEntity onto
 * SQLBuilder column assignments. The constructors set the table, primary key, database helper and
 * current user. Add and Update pass to AddEntity and UpdateEntity, which both send the data
 * columns through SetEntity and then set creator and modifier columns from UserInfo. The Identity
 * and ReturnId flags kept on the instance choose how AddEntity fills the Id column and what text
 * it returns. The GetUpdateLog overloads read stored values by id and pass old and new values per
 * property to BuildUpdateLog, concatenating the results.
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
    /// tpaidforlist
    /// 
    /// 修改记录
    /// 
    ///     版本：1.0 YYYY.MM.DD (2008-10-09 10:13:05) 创建
    /// </summary>
    public class tpaidforlistManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public tpaidforlistManager()
        {
            // The entity type supplies the default table, and PrimaryKey "Id" is set only in this
            // constructor, so only the constructors that chain to this() have it.
            this.CurrentTableName = tpaidforlistEntity.TableName;
            this.PrimaryKey = "Id";
        }
		
		/// <summary>
		/// 数据表名构造函数
		/// </summary>
		/// <param name="tableName">数据表名</param>
		public tpaidforlistManager(string tableName)
		{
			// Does not chain to this(), so only the given table name is assigned here and
			// PrimaryKey is left as the base has it.
			this.CurrentTableName = tableName;
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        public tpaidforlistManager(IDbHelper dbHelper) : this()
        {
            // this() runs first and sets table and key. AddEntity reads DbHelper.CurrentDbType
            // whenever Identity is true, and both write paths pass DbHelper to SQLBuilder.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public tpaidforlistManager(BaseUserInfo userInfo) : this()
        {
            // A null user is accepted: the write paths then skip the user id and name columns but
            // still set the times.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public tpaidforlistManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // The chain runs this(dbHelper) and then this(), so table, key and helper are all set
            // before the user.
            this.UserInfo = userInfo;
        }

		/// <summary>
		/// 构造函数
		/// </summary>
		public tpaidforlistManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			// Replaces the entity's default table, which the chained constructor has already set,
			// so SetEntity's columns go to the given table.
			this.CurrentTableName = tableName;
		}
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public tpaidforlistManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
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
        /// <param name="tpaidforlistEntity">实体</param>
        /// <returns>主键Id</returns>
        public string Add(tpaidforlistEntity tpaidforlistEntity) 
        {
            return this.AddEntity(tpaidforlistEntity);
        }
		
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="tpaidforlistEntity">实体</param>
		/// <param name="identity">返回东东</param>
		/// <param name="returnId">是否需要返回</param>
		/// <returns>返回数值</returns>
		public string Add(tpaidforlistEntity tpaidforlistEntity, bool identity, bool returnId)
		{
			// These flags remain on the instance, so every later Add on this manager uses them
			// too. Identity true means the key is not taken from the entity except on the Oracle
			// and DB2 pre-fetch path. ReturnId chooses between an inline sequence formula and a
			// pre-fetched value on Oracle and DB2.
			this.Identity = identity;
			this.ReturnId = returnId;
			return this.AddEntity(tpaidforlistEntity);
		}

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="tpaidforlistEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(tpaidforlistEntity tpaidforlistEntity) 
        {
            return this.UpdateEntity(tpaidforlistEntity);
        }
		
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键值</param>
        public tpaidforlistEntity GetEntity(string id) 
        {
            // int.Parse throws FormatException on text such as "" or "x1", and
            // ArgumentNullException on null, before the query.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键值</param>
        public tpaidforlistEntity GetEntity(int id) 
        {
            // Builds the entity from the base GetDataTable filtered on the Id column.
            // tpaidforlistEntity.FieldId reaches the static member of the type even though the
            // local variable has the same name.
            tpaidforlistEntity tpaidforlistEntity = new tpaidforlistEntity(this.GetDataTable(new KeyValuePair<string, object>(tpaidforlistEntity.FieldId, id)));
            return tpaidforlistEntity;
        }
		
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">代码</param>
        /// <returns>返回当期那实体</returns>
        public tpaidforlistEntity GetEntityByCode(string code)
        {
            // Same as GetEntity(int), but the filter is on the Code column.
            tpaidforlistEntity tpaidforlistEntity = new tpaidforlistEntity(this.GetDataTable(new KeyValuePair<string, object>(tpaidforlistEntity.FieldCode, code)));
            return tpaidforlistEntity;
        }
        #endregion
		
        #region 基础方法
        #region 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="tpaidforlistEntity">实体</param>
        /// <returns>主键Id</returns>
        public string AddEntity(tpaidforlistEntity tpaidforlistEntity) 
        {
            // Filled only from BaseSequenceManager or from EndInsert's result. Every other
            // combination of flags and database type returns an empty string, including an Oracle
            // or DB2 insert where the entity already has an Id.
            string identity = string.Empty;
            // A null or zero SortCode is replaced by BaseClass.GetSequence for the table, while a
            // value such as 3 is kept. The caller's entity is modified in place.
            if(tpaidforlistEntity.SortCode.HasValue == false || (tpaidforlistEntity.SortCode.HasValue && tpaidforlistEntity.SortCode == 0))
            {
                tpaidforlistEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // The builder is created with the manager's current Identity and ReturnId, the same
            // values the branches below test.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tpaidforlistEntity.FieldId);
            // With Identity false, the key written is exactly the entity's Id.
            if(this.Identity == false)
            {
                sqlBuilder.SetValue(tpaidforlistEntity.FieldId, tpaidforlistEntity.Id);
            }
            else
            {
                // For Oracle or DB2 without ReturnId, the key comes from a sequence evaluated
                // inside the INSERT, so nothing can be returned. On DB2 a table abc gives NEXT
                // VALUE FOR SEQ_ABC; Oracle uses SEQ_ABC.NEXTVAL.
                if(this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if(this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tpaidforlistEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if(this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tpaidforlistEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Identity is already true here, so this means Oracle or DB2 with ReturnId
                    // true. Other databases get no Id column and generate the key themselves.
                    if(this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // A preset Id is used as is. Otherwise BaseSequenceManager's next value
                        // for the table is parsed into the entity's Id and also kept as the return
                        // text, and int.Parse throws if that text is not numeric.
                        if(tpaidforlistEntity.Id.HasValue == false)
                        {
                            if(string.IsNullOrEmpty(identity))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                identity = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tpaidforlistEntity.Id = int.Parse(identity);
                        }
                        sqlBuilder.SetValue(tpaidforlistEntity.FieldId, tpaidforlistEntity.Id);
                    }
                }
            }
            // Data columns are added after the key, the same set UpdateEntity writes.
            this.SetEntity(sqlBuilder, tpaidforlistEntity);
            // Creator id and name appear only when a user is set; otherwise those columns are
            // omitted from the INSERT.
            if(this.UserInfo != null)
            {
                sqlBuilder.SetValue(tpaidforlistEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tpaidforlistEntity.FieldCreateBy, this.UserInfo.RealName);
            }
			// Both timestamps are set on every insert, user or not.
			sqlBuilder.SetDBNow(tpaidforlistEntity.FieldCreateOn);
            if(this.UserInfo != null)
            {
                sqlBuilder.SetValue(tpaidforlistEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tpaidforlistEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(tpaidforlistEntity.FieldModifiedOn);
			// The result of EndInsert is returned only for SQL Server or Access with Identity
			// true. Every other insert ignores it.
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
        /// <param name="tpaidforlistEntity">实体</param>
        /// <returns>受影响的行数</returns>
        public int UpdateEntity(tpaidforlistEntity tpaidforlistEntity)
        {
            // No Identity or ReturnId flags are passed, because updating never creates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // All columns in SetEntity are included with the entity's current values, so an entity
            // loaded through GetEntity is the starting point when only some fields change.
            this.SetEntity(sqlBuilder, tpaidforlistEntity);
            // Creator columns are left alone, so they keep their insert values; only the modifier
            // columns and time are refreshed.
            if(this.UserInfo != null)
            {
                sqlBuilder.SetValue(tpaidforlistEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tpaidforlistEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tpaidforlistEntity.FieldModifiedOn);
            // The WHERE clause matches on the entity's Id, and EndUpdate's count is returned.
            sqlBuilder.SetWhere(tpaidforlistEntity.FieldId, tpaidforlistEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion
        
        #region 实体赋值
        /// <summary>
        /// 实体赋值
        /// </summary>
        /// <param name="sqlBuilder">SQL生成器实例</param>
        private void SetEntity(SQLBuilder sqlBuilder, tpaidforlistEntity tpaidforlistEntity)
        {
            // The fully qualified type name makes clear that the Field constants are read from the
            // type rather than from the parameter with the same name. This list is the single
            // column map for both insert and update, so a new column must be added here, while Id,
            // creator and modifier columns are left to the callers.
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldCode, tpaidforlistEntity.Code);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldName, tpaidforlistEntity.Name);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldOrderno, tpaidforlistEntity.Orderno);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldKindNM, tpaidforlistEntity.KindNM);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldPrice, tpaidforlistEntity.Price);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldSalePrice, tpaidforlistEntity.SalePrice);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldSaleCount, tpaidforlistEntity.SaleCount);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldTicketCount, tpaidforlistEntity.TicketCount);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldOneTicketInAll, tpaidforlistEntity.OneTicketInAll);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldTotalMoney, tpaidforlistEntity.TotalMoney);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldTotalMoney2, tpaidforlistEntity.TotalMoney2);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldIDCount, tpaidforlistEntity.IDCount);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldKindno, tpaidforlistEntity.Kindno);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldEnabled, tpaidforlistEntity.Enabled);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldDeletionStateCode, tpaidforlistEntity.DeletionStateCode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldSortCode, tpaidforlistEntity.SortCode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldDescription, tpaidforlistEntity.Description);
            sqlBuilder.SetValue(DotNet.Business.OneCard.tpaidforlistEntity.FieldSaleDate, tpaidforlistEntity.SaleDate);
        }
        #endregion
        
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">主键Id</param>
        public int Delete(int id) 
		{
            // Builds an Id column-value pair and returns the result of the base Delete overload.
            return this.Delete(new KeyValuePair<string, object>(tpaidforlistEntity.FieldId, id));
		}
        #endregion
		
        #region 记录变更日志 - 方便使用的扩展方法
        /// <summary>
        /// 记录变更日志
        /// </summary>
        /// <param name="newEntity">编辑提交的新实体</param>
        public string GetUpdateLog(tpaidforlistEntity newEntity)
        {
            // Compares the submitted entity with what is now stored for its Id. Call it before
            // UpdateEntity, or both sides hold the same values.
            var log = new StringBuilder();
            // A null Id turns into an empty string here, and int.Parse in GetEntity(string) then
            // throws.
            tpaidforlistEntity entity = this.GetEntity(newEntity.Id.ToString());
            // If Equals reports the entities alike, nothing is compared and the result is an empty
            // string.
            if (entity.GetType() == newEntity.GetType() && !entity.Equals(newEntity))
            {
                // Every public property is handed to BuildUpdateLog with its stored value,
                // submitted value and GetPropertyName label. The results are appended in the order
                // reflection lists the properties.
                var properties = (typeof (tpaidforlistEntity)).GetProperties();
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
            // This empty entity only provides GetPropertyName. The stored value is fetched through
            // the base GetProperty for this id and key, one lookup per field.
            tpaidforlistEntity entity = new tpaidforlistEntity();
            object valueOld = this.GetProperty(id, parameter.Key);
            object valueNew = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), valueOld, valueNew);
        }

        /// <summary>
        /// 编辑多个字段时记录变更日志
        /// </summary>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
           // Loads the full row once, then takes each old value from it by reflection instead of
           // querying per field.
           tpaidforlistEntity entity = GetEntity(id);
            var log = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // Keys must be property names of the entity type. An unknown name makes
                // GetProperty return null, and GetValue then throws NullReferenceException.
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
