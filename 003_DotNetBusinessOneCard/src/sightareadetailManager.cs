/*
 * Maps the scenic-area product table to sightareadetailEntity objects and back, through the
 * inherited BaseManager plumbing. The constructors fix the table name, the "Id" key and the
 * identity mode. Inserts and updates then build SQL through SQLBuilder, and both share SetEntity
 * for the business columns. The Identity and ReturnId settings stored on the manager decide how
 * AddEntity fills the key. The GetUpdateLog overloads read the stored row and hand each old/new
 * value pair to the inherited BuildUpdateLog to produce a change log.
 */
using System;
using System.Text;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// sightareadetailManager
	/// 景区产品
	/// </summary>
	public class sightareadetailManager : BaseManager, IBaseManager
	{
		#region  构造函数
		public sightareadetailManager()
		{
			// Defaults come from the entity class, so every other constructor that chains to
			// this() starts from this table, the "Id" key and the entity's identity flag.
			this.CurrentTableName = sightareadetailEntity.TableName;
			this.PrimaryKey = "Id";
			this.Identity = sightareadetailEntity.keyIsIdentity;
		}

		public sightareadetailManager(string tableName)
		{
			// Same defaults as the parameterless constructor, except that the caller's table name
			// is used instead of the entity's.
			this.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			this.Identity = sightareadetailEntity.keyIsIdentity;
		}

		public sightareadetailManager(IDbHelper dbHelper) : this()
		{
			// The call to this() runs first, so the table name, key and identity mode are already
			// set when the database helper is attached.
			this.DbHelper = dbHelper;
		}

        public sightareadetailManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

		public sightareadetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
		{
			this.UserInfo = userInfo;
		}

		public sightareadetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			// Runs after the chained constructors, so the given name replaces the default table
			// name they set.
			this.CurrentTableName = tableName;
		}

		public sightareadetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			// Only stores the option table on the manager; nothing else in this class reads it.
			this.dtOptionInfo = dtOptionInfo;
		}

        #endregion
		
		#region public string Add(sightareadetailEntity sightareadetailEntity)
		
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sightareadetailEntity">sightareadetailEntity</param>
        /// <returns>主键</returns>
		public string Add(sightareadetailEntity sightareadetailEntity)
		{
			return this.AddEntity(sightareadetailEntity);
		}
		
		#endregion
		
		#region public string Add(sightareadetailEntity sightareadetailEntity, bool identity, bool returnId)
		
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sightareadetailEntity">sightareadetailEntity</param>
        /// <param name="identity">返回主键</param>
        /// <param name="returnId">返回ID</param>
        /// <returns>主键</returns>
		public string Add(sightareadetailEntity sightareadetailEntity, bool identity, bool returnId)
		{
            // These values stay set on the manager, so later calls to Add(entity) on the same
            // instance also use them.
            this.Identity = identity;
			this.ReturnId = returnId;
			return this.AddEntity(sightareadetailEntity);
		}
		
		#endregion
		
		#region public int Update(sightareadetailEntity sightareadetailEntity)
		
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sightareadetailEntity">sightareadetailEntity</param>
        /// <returns>int</returns>
		public int Update(sightareadetailEntity sightareadetailEntity)
		{
			return this.UpdateEntity(sightareadetailEntity);
		}
		
		#endregion
		
		// 根据主键获取数据实体
		#region public sightareadetailEntity GetEntity(string id)
		
        /// <param name="id">key</param>
        /// <returns>sightareadetailEntity</returns>
		public sightareadetailEntity GetEntity(string id)
		{
			// int.Parse throws for null, empty or non-numeric text, so callers must pass a numeric
			// key string.
			return this.GetEntity(int.Parse(id));
		}
		
		#endregion
		
		#region public sightareadetailEntity GetEntity(int id)
		
        /// <param name="id">key</param>
        /// <returns>sightareadetailEntity</returns>
		public sightareadetailEntity GetEntity(int id)
		{
			// Queries by the Id column and lets the entity constructor read the returned
			// DataTable.
			sightareadetailEntity entity = new sightareadetailEntity(this.GetDataTable(new KeyValuePair<string, object>(sightareadetailEntity.FieldId, id)));
            return entity;
		}
		
		#endregion
		
		#region public sightareadetailEntity GetEntityByCode(string code)
		
        /// <param name="code">code</param>
        /// <returns>sightareadetailEntity</returns>
		public sightareadetailEntity GetEntityByCode(string code)
		{
			// Same lookup as GetEntity(int), but filtered on the Code column.
			sightareadetailEntity entity = new sightareadetailEntity(this.GetDataTable(new KeyValuePair<string, object>(sightareadetailEntity.FieldCode, code)));
            return entity;
		}
		
		#endregion
		
		#region public string AddEntity(sightareadetailEntity sightareadetailEntity)
		
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sightareadetailEntity">sightareadetailEntity</param>
        /// <returns>主键</returns>
		public string AddEntity(sightareadetailEntity sightareadetailEntity)
		{
		    // Stays empty unless one of the key paths below fills it, so the caller gets an empty
		    // string whenever the key is neither fetched nor generated here.
		    string identityId = string.Empty;

			// A SortCode of null or 0 is treated as unset and replaced with the next sequence
			// value for this table, which also writes it back onto the caller's entity.
			if (sightareadetailEntity.SortCode == null || sightareadetailEntity.SortCode == 0)
			{
		        sightareadetailEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}

			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, sightareadetailEntity.FieldId);

			// With Identity off, the caller supplies the key and it is written as is.
			if (!this.Identity)
			{
				sqlBuilder.SetValue(sightareadetailEntity.FieldId, sightareadetailEntity.Id);
			}
			else
			{
				// 在返回主键ID,或其它情况下,不支持Oracle,Access的Sequence
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Access))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						// For a table named T_DEMO this produces the formula "SEQ_T_DEMO.NEXTVAL
						// ", so the database fills the key inside the insert itself.
						sqlBuilder.SetFormula(sightareadetailEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}

					if (this.DbHelper.CurrentDbType == CurrentDbType.Access)
					{
						sqlBuilder.SetFormula(sightareadetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
					}
				}
				else
				{
					// 为了兼容各种数据库
		            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Access))
		            {
		                // identityId is still empty at this point, so a sequence value is always
		                // fetched when Id is null. For example, a value of "105" sets Id to 105,
		                // and "105" is returned.
		                if (sightareadetailEntity.Id == null)
		                {
		                    if (string.IsNullOrEmpty(identityId))
		                    {
		                        BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
		                        identityId = sequenceManager.GetSequence(this.CurrentTableName);
		                    }

		                    sightareadetailEntity.Id = int.Parse(identityId);
		                }

		                // If the caller had already set Id, that key is written and identityId
		                // stays empty.
		                sqlBuilder.SetValue(sightareadetailEntity.FieldId, sightareadetailEntity.Id);
		            }
				}
			}

            // Business columns are added after the key, so the key handling above does not depend
            // on them.
            this.SetEntity(sqlBuilder, sightareadetailEntity);


            // Without UserInfo the user columns are left out, but the database-time columns below
            // are still set.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(sightareadetailEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(sightareadetailEntity.FieldCreateBy, this.UserInfo.RealName);
            }
		    sqlBuilder.SetDBNow(sightareadetailEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(sightareadetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(sightareadetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
		    sqlBuilder.SetDBNow(sightareadetailEntity.FieldModifiedOn);

		    // On SqlServer and MySql with Identity on, no key was set above, so the value
		    // EndInsert returns is taken as the new key.
		    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
		    {
		        identityId = sqlBuilder.EndInsert().ToString();
		    }
		    else
		    {
		        sqlBuilder.EndInsert();
		    }

		    return identityId;
		}
		
		#endregion
		
		#region public int UpdateEntity(sightareadetailEntity sightareadetailEntity)
		
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sightareadetailEntity">sightareadetailEntity</param>
        /// <returns>int</returns>
		public int UpdateEntity(sightareadetailEntity sightareadetailEntity)
		{
			// Unlike AddEntity, this builder gets no identity or return-id settings because the
			// key is only used in the WHERE clause.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);

            // Every column in SetEntity is written from the entity, so a caller changing one field
            // must pass a fully loaded entity or the other columns are overwritten.
            this.SetEntity(sqlBuilder, sightareadetailEntity);

            // Only the Modified columns are touched, so the creation user and time recorded by
            // AddEntity are kept.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(sightareadetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(sightareadetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
		    sqlBuilder.SetDBNow(sightareadetailEntity.FieldModifiedOn);

			// The row is matched on Id, so the entity's Id must identify the stored row.
			sqlBuilder.SetWhere(sightareadetailEntity.FieldId, sightareadetailEntity.Id);

			return sqlBuilder.EndUpdate();
		}
		
		#endregion
		
		#region private void SetEntity(SQLBuilder sqlBuilder, sightareadetailEntity sightareadetailEntity)
		
        /// <param name="sqlBuilder">sqlBuilder</param>
        /// <param name="sightareadetailEntity">sightareadetailEntity</param>
		private void SetEntity(SQLBuilder sqlBuilder, sightareadetailEntity sightareadetailEntity)
		{
			// Shared by insert and update; the key and audit columns are set by the callers, so a
			// new business column only needs adding here to reach both paths.
			sqlBuilder.SetValue(sightareadetailEntity.FieldCode, sightareadetailEntity.Code);
			sqlBuilder.SetValue(sightareadetailEntity.FieldName, sightareadetailEntity.Name);
			sqlBuilder.SetValue(sightareadetailEntity.FieldParentID, sightareadetailEntity.ParentID);
			sqlBuilder.SetValue(sightareadetailEntity.FieldPosItem, sightareadetailEntity.PosItem);
			sqlBuilder.SetValue(sightareadetailEntity.FieldRebate, sightareadetailEntity.Rebate);
			sqlBuilder.SetValue(sightareadetailEntity.FieldAllowtimes, sightareadetailEntity.Allowtimes);
			sqlBuilder.SetValue(sightareadetailEntity.FieldSortCode, sightareadetailEntity.SortCode);
			sqlBuilder.SetValue(sightareadetailEntity.FieldDeletionStateCode, sightareadetailEntity.DeletionStateCode);
			sqlBuilder.SetValue(sightareadetailEntity.FieldEnabled, sightareadetailEntity.Enabled);
			sqlBuilder.SetValue(sightareadetailEntity.FieldDescription, sightareadetailEntity.Description);
			sqlBuilder.SetValue(sightareadetailEntity.FieldNInOne, sightareadetailEntity.NInOne);
			sqlBuilder.SetValue(sightareadetailEntity.FieldCheckTicketType, sightareadetailEntity.CheckTicketType);
			sqlBuilder.SetValue(sightareadetailEntity.FieldPassType, sightareadetailEntity.PassType);
			sqlBuilder.SetValue(sightareadetailEntity.FieldSightarea_ZuHeID, sightareadetailEntity.Sightarea_ZuHeID);
			sqlBuilder.SetValue(sightareadetailEntity.FieldPrice, sightareadetailEntity.Price);
			sqlBuilder.SetValue(sightareadetailEntity.FieldAllowTimesType, sightareadetailEntity.AllowTimesType);
			sqlBuilder.SetValue(sightareadetailEntity.FieldFtType, sightareadetailEntity.FtType);
			sqlBuilder.SetValue(sightareadetailEntity.FieldEquipmentID, sightareadetailEntity.EquipmentID);
			sqlBuilder.SetValue(sightareadetailEntity.FieldKind_No, sightareadetailEntity.Kind_No);
			sqlBuilder.SetValue(sightareadetailEntity.FieldSale_TC, sightareadetailEntity.Sale_TC);
			sqlBuilder.SetValue(sightareadetailEntity.FieldUsetype, sightareadetailEntity.Usetype);
			sqlBuilder.SetValue(sightareadetailEntity.FieldCheckTicketTimeBegin, sightareadetailEntity.CheckTicketTimeBegin);
			sqlBuilder.SetValue(sightareadetailEntity.FieldCheckTicketTimeEnd, sightareadetailEntity.CheckTicketTimeEnd);
			sqlBuilder.SetValue(sightareadetailEntity.FieldUseIdRule, sightareadetailEntity.UseIdRule);
			sqlBuilder.SetValue(sightareadetailEntity.FieldPreCondtion, sightareadetailEntity.PreCondtion);
		}
		
		#endregion
		
		#region public int Delete(int id)
		
		/// <summary>
        /// 删除一个实体
		/// </summary>
		/// <param name="id">key</param>
        /// <returns>int</returns>
		public int Delete(int id)
		{
			// Passes the key as a column/value pair to the inherited Delete.
			return this.Delete(new KeyValuePair<string, object>(sightareadetailEntity.FieldId, id));
		}
		
		#endregion
        
		#region public string GetUpdateLog(sightareadetailEntity newEntity)
		
        /// <summary>
        /// 取得更新日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(sightareadetailEntity newEntity)
        {
            // Reloads the stored row through GetEntity(string), so newEntity.Id must be set; a
            // null Id becomes "" and int.Parse throws.
            sightareadetailEntity oldEntity = this.GetEntity(newEntity.Id.ToString());

            StringBuilder updateLog = new StringBuilder();

            // The log is built only when the two objects are the same type and Equals reports them
            // different; otherwise the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && oldEntity.Equals(newEntity) == false)
            {
                // Every public property of the entity type is compared, and BuildUpdateLog
                // receives each old/new pair along with the display name from GetPropertyName.
                PropertyInfo[] myPropertyInfo = typeof(sightareadetailEntity).GetProperties();

                for (int i = 0; i < myPropertyInfo.Length; i++)
                {
                    // 前值
                    object oldValue = myPropertyInfo[i].GetValue(oldEntity, null);
                    // 后值
                    object newValue = myPropertyInfo[i].GetValue(newEntity, null);
                    updateLog.Append(this.BuildUpdateLog(myPropertyInfo[i].Name, newEntity.GetPropertyName(myPropertyInfo[i].Name), oldValue, newValue));
                }
            }

            return updateLog.ToString();
        }
		
		#endregion
		
        #region public string GetUpdateLog(id, parameter) 取得更新时同级不同值的实体差异
        /// <summary>
        /// 取得更新时同级不同值的实体差异
        /// </summary>
        /// <param name="parameter">parameter</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            sightareadetailEntity entity = new sightareadetailEntity();

            // The old value comes from the inherited GetProperty by row key and field name; the
            // new entity exists only to look up the display name.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;

            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion
        
        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 取得更新时同级不同值的实体差异
        /// <summary>
        /// 取得更新时同级不同值的实体差异
        /// </summary>
        /// <param name="parameters">parameters</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            sightareadetailEntity oldEntity = this.GetEntity(id);

            StringBuilder updateLog = new StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key is used as a .NET property name via reflection; a name with no matching
                // property makes GetProperty return null and the following GetValue call throw.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }

            return updateLog.ToString();
        }
        #endregion
        
    }
}
