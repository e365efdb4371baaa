/*
 * Stores and loads seat-type rows for a place, converting between tPlaceSeatTypeEntity objects and
 * the table in CurrentTableName. The constructors first fix the table, the Id key and the Identity
 * flag, and then layer on the database helper, the user and an option table. Inserts and updates
 * both take their business columns from SetEntity. AddEntity also supplies the key, the sort code
 * and the create and modify stamps, while UpdateEntity only restamps the modify columns. Each
 * GetUpdateLog overload fetches current stored values and turns every old and new pair into text
 * through BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 排座区域类型
	/// </summary>
	public class tPlaceSeatTypeManager : BaseManager, IBaseManager
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public tPlaceSeatTypeManager()
			: base()
		{
			// The default table comes from the entity type, the key column is always Id, and
			// Identity begins as the entity's keyIsIdentity value.
			this.CurrentTableName = tPlaceSeatTypeEntity.TableName;
			this.PrimaryKey = "Id";
			
			
			
						Identity = tPlaceSeatTypeEntity.keyIsIdentity;
		}
		/// <summary>
		/// 构造函数
		/// <param name="tableName">数据表名称</param>
		/// </summary>
		public tPlaceSeatTypeManager(string tableName)
		{
			// This differs from the parameterless constructor only in where the table name comes
			// from. The column names are still those of tPlaceSeatTypeEntity, so the named table
			// needs matching columns.
			this.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			
			
			
						Identity = tPlaceSeatTypeEntity.keyIsIdentity;
		}

		#region 构造函数
		public tPlaceSeatTypeManager(IDbHelper dbHelper)
			: this()
		{
			// this() has already set the table and key by the time the helper is stored.
			this.DbHelper = dbHelper;
		}

		public tPlaceSeatTypeManager(BaseUserInfo userInfo)
			: this()
		{
            this.UserInfo = userInfo;
		}

		public tPlaceSeatTypeManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
            // The helper is set through the chained constructor. This user is the one recorded in
            // the audit columns on insert and update.
            this.UserInfo = userInfo;
		}

		public tPlaceSeatTypeManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			// This overrides the entity's default table that the chain assigned earlier.
			this.CurrentTableName = tableName;
		}

        public tPlaceSeatTypeManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			// The option table only goes into the inherited dtOptionInfo field; this class never
			// reads it.
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		/// <summary>
		/// 添加
		/// </summary>
        /// <param name="tPlaceSeatTypeEntity"></param>
		/// <returns>影响行数或主字段</returns>
        public string Add(tPlaceSeatTypeEntity tPlaceSeatTypeEntity)
		{
			// The insert runs with the Identity and ReturnId values currently held by the
			// instance, and the result is the key string from AddEntity.
			return this.AddEntity(tPlaceSeatTypeEntity);
		}
		/// <summary>
		/// 添加
		/// </summary>
        /// <param name="tPlaceSeatTypeEntity"></param>
		/// <param name="identity">数据库自增长</param>
		/// <param name="returnId">返回主键值，否则返回影响行数</param>
		/// <returns>影响行数或主字段</returns>
        public string Add(tPlaceSeatTypeEntity tPlaceSeatTypeEntity, bool identity, bool returnId)
		{
			// The flags are written onto the instance, so ReturnId carries over to any later
			// insert through this manager.
			this.Identity = identity;
			this.ReturnId = returnId;
			return this.AddEntity(tPlaceSeatTypeEntity);
		}

		/// <summary>
		/// 更新
		/// </summary>
        /// <param name="tPlaceSeatTypeEntity"></param>
		/// <returns>影响行数</returns>
        public int Update(tPlaceSeatTypeEntity tPlaceSeatTypeEntity)
		{
			// The value passed back is the row count reported by UpdateEntity.
			return this.UpdateEntity(tPlaceSeatTypeEntity);
		}

		/// <summary>
		/// 根据Id获取实体
		/// </summary>
		/// <param name="id"></param>
		/// <returns>实体,未找到为null</returns>
        public tPlaceSeatTypeEntity GetEntity(string id)
		{
			// The Id column is filtered on the given id, and the returned DataTable is passed to
			// the entity constructor.
			tPlaceSeatTypeEntity tPlaceSeatTypeEntity = new tPlaceSeatTypeEntity(this.GetDataTable(new KeyValuePair<string, object>(tPlaceSeatTypeEntity.FieldId, id)));
			return tPlaceSeatTypeEntity;
		}

        public tPlaceSeatTypeEntity GetEntityByCode(string code)
		{
            // This works like GetEntity, except that the match is made on Code.
            tPlaceSeatTypeEntity tPlaceSeatTypeEntity = new tPlaceSeatTypeEntity(this.GetDataTable(new KeyValuePair<string, object>(tPlaceSeatTypeEntity.FieldCode, code)));
			return tPlaceSeatTypeEntity;
		}
		/// <summary>
		/// 插入实体
		/// </summary>
        /// <param name="tPlaceSeatTypeEntity"></param>
		/// <returns></returns>
        public string AddEntity(tPlaceSeatTypeEntity tPlaceSeatTypeEntity)
		{
             // This collects the key that the method returns. It stays empty until an Id is known
             // or generated.
             string returnValue = string.Empty;
			Identity = false;
			// When SortCode is null or 0, it is filled from BaseClass.GetSequence for the current
			// table. For example, a new type saved with SortCode 0 gets the sequence value instead
			// of 0.
			if (tPlaceSeatTypeEntity.SortCode == null || tPlaceSeatTypeEntity.SortCode == 0)
			{
					tPlaceSeatTypeEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}
            // A non-null Id is reused as the return value. An empty Id gets through this check,
            // but the GUID step below replaces it.
            if (tPlaceSeatTypeEntity.Id != null)
			{
                returnValue = tPlaceSeatTypeEntity.Id.ToString();
			}
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, tPlaceSeatTypeEntity.FieldId);
			#region 增加ID字段及值(不是数据库自增长）
			// Identity was just forced to false, so the key is taken from this branch. A missing
			// or empty Id gets a new GUID, which is written back to the entity and returned, and
			// that key value is then set on the insert.
			if (!this.Identity)
			{
				if (string.IsNullOrEmpty(tPlaceSeatTypeEntity.Id))
				{
					// UUID 方式获取
                    returnValue = BaseBusinessLogic.NewGuid();
					tPlaceSeatTypeEntity.Id = returnValue;
				}
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldId, tPlaceSeatTypeEntity.Id);
			}
			else
			{
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tPlaceSeatTypeEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tPlaceSeatTypeEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
					}
				}
				else
				{
					if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						if (string.IsNullOrEmpty(tPlaceSeatTypeEntity.Id))
						{
							if (string.IsNullOrEmpty(returnValue))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								returnValue = sequenceManager.GetSequence(this.CurrentTableName);
							}
							tPlaceSeatTypeEntity.Id = returnValue;
						}
						sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldId, tPlaceSeatTypeEntity.Id);
					}
				}
			}
			#endregion

            // SetEntity adds the business columns once the key column is settled.
            this.SetEntity(sqlBuilder, tPlaceSeatTypeEntity);

			// The creator columns are filled only when a user is present. The creation timestamp
			// is set through SetDBNow regardless.
			if (this.UserInfo != null)
			{
				// 可能是同步更新, useInfo 可能为null
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldCreateBy, this.UserInfo.RealName);
			}
            sqlBuilder.SetDBNow(tPlaceSeatTypeEntity.FieldCreateOn);
			//修改
			if (this.UserInfo != null)
			{
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
            // The modify columns on a fresh row repeat the creating user, so the first edit record
            // matches the creation.
            sqlBuilder.SetDBNow(tPlaceSeatTypeEntity.FieldModifiedOn);

			if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
			{
				returnValue = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
           
			// The result is the key string settled above.
			return returnValue;
		}

		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="tPlaceSeatTypeEntity"></param>
		/// <returns></returns>
        public int UpdateEntity(tPlaceSeatTypeEntity tPlaceSeatTypeEntity)
		{
			// Every column listed in SetEntity is overwritten, together with the modify audit
			// columns. The create audit columns are not part of the statement, so they keep their
			// original values.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, tPlaceSeatTypeEntity);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tPlaceSeatTypeEntity.FieldModifiedOn);
			// Only the entity's Id selects the row, so an entity without the right Id changes
			// nothing.
			sqlBuilder.SetWhere(tPlaceSeatTypeEntity.FieldId, tPlaceSeatTypeEntity.Id);
			return sqlBuilder.EndUpdate();
		}

        private void SetEntity(SQLBuilder sqlBuilder, tPlaceSeatTypeEntity tPlaceSeatTypeEntity)
		{
                // This is the column list used by both insert and update, so adding a field here
                // makes both paths write it. Key and audit columns are left to the callers.
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldName, tPlaceSeatTypeEntity.Name);
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldCode, tPlaceSeatTypeEntity.Code);
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldPlaceID, tPlaceSeatTypeEntity.PlaceID);
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldIsUseSeat, tPlaceSeatTypeEntity.IsUseSeat);
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldIColor, tPlaceSeatTypeEntity.IColor);
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldEnabled, tPlaceSeatTypeEntity.Enabled);
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldDeletionStateCode, tPlaceSeatTypeEntity.DeletionStateCode);
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldSortCode, tPlaceSeatTypeEntity.SortCode);
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldDescription, tPlaceSeatTypeEntity.Description);
                sqlBuilder.SetValue(tPlaceSeatTypeEntity.FieldSeatCount, tPlaceSeatTypeEntity.SeatCount);
		}


		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="id"></param>
		/// <returns>影响行数</returns>
		public int Delete(string id)
		{
            // The row whose Id column matches is removed through the base manager, and its
            // affected-row count is returned.
            return base.Delete(new KeyValuePair<string, object>(tPlaceSeatTypeEntity.FieldId, id));
		}

		/// <summary>
		/// 记录修改日志
		/// </summary>
		/// <param name="newEntity"></param>
		/// <returns>修改文本信息</returns>
            public string GetUpdateLog(tPlaceSeatTypeEntity newEntity)
		{
					    // The current stored row is fetched using newEntity.Id, so the Id must be
					    // non-null, because ToString on null throws.
					    tPlaceSeatTypeEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
					    System.Text.StringBuilder updateLog = new System.Text.StringBuilder();
					    // The log is built only when the types match and Equals says the entities
					    // differ; otherwise an empty string comes back.
					    if ( (oldEntity.GetType() == newEntity.GetType()) && !oldEntity.Equals(newEntity) )
					    {
									//遍历整个实体
									System.Reflection.PropertyInfo[] propertys = typeof(tPlaceSeatTypeEntity).GetProperties();
									// Every public property of the type is compared, and
									// BuildUpdateLog gets the name, the display name and the old
									// and new values for each.
									foreach ( System.Reflection.PropertyInfo property in propertys )
									{
										object oldValue = property.GetValue(oldEntity, null);
										object newValue = property.GetValue(newEntity, null);
										updateLog.Append(BuildUpdateLog(property.Name, newEntity.GetPropertyName(property.Name), oldValue, newValue));
					
									}
					    }
					    return updateLog.ToString();
		}

		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="id"></param>
		/// <param name="parameter"></param>
		/// <returns></returns>
            public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
            tPlaceSeatTypeEntity tPlaceSeatTypeEntity = new tPlaceSeatTypeEntity();
					    // The stored value is read through GetProperty using the key. The empty
					    // entity is there only to supply GetPropertyName.
					    object oldValue = this.GetProperty(id, parameter.Key);
					    object newValue = parameter.Value;
					    return BuildUpdateLog(parameter.Key, tPlaceSeatTypeEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="id"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
            public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
            // One load serves all the parameters. Each key is looked up as a public property of
            // the entity, and a key that names no property leaves GetProperty returning null,
            // which makes the GetValue call throw.
            tPlaceSeatTypeEntity tPlaceSeatTypeEntity = GetEntity(id);
					    System.Text.StringBuilder updateLog = new System.Text.StringBuilder();
					    foreach ( KeyValuePair<string, object> parameter in parameters )
					    {
						    object oldValue = tPlaceSeatTypeEntity.GetType().GetProperty(parameter.Key).GetValue(tPlaceSeatTypeEntity, null);
						    object newValue = parameter.Value;
                            updateLog.Append(BuildUpdateLog(parameter.Key, tPlaceSeatTypeEntity.GetPropertyName(parameter.Key), oldValue, newValue));
					    }
					    return updateLog.ToString();
		}
	}
}
