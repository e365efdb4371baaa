/*
 * Reads and writes seat rows of a place area, moving data between tPlaceAreaSeatEntity objects and
 * the table named in CurrentTableName. The constructors chain so that the table name, the Id key
 * column and the Identity flag are set first, and the database helper, user and option table come
 * after. Add and Update hand off to AddEntity and UpdateEntity. Both of those send the business
 * columns through SetEntity and then write the audit columns themselves. The GetUpdateLog
 * overloads read the stored values and pass each old and new pair to BuildUpdateLog to build the
 * change text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 排座位场地区域座位
	/// </summary>
	public class tPlaceAreaSeatManager : BaseManager, IBaseManager
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public tPlaceAreaSeatManager()
			: base()
		{
			// The entity type gives the default table name, and the key column is fixed as Id. The
			// Identity flag starts from the entity's keyIsIdentity value.
			this.CurrentTableName = tPlaceAreaSeatEntity.TableName;
			this.PrimaryKey = "Id";
			
			
			
						Identity = tPlaceAreaSeatEntity.keyIsIdentity;
		}
		/// <summary>
		/// 构造函数
		/// <param name="tableName">数据表名称</param>
		/// </summary>
		public tPlaceAreaSeatManager(string tableName)
		{
			// This does the same setup as the parameterless constructor, but the table name comes
			// from the caller. The column names still come from tPlaceAreaSeatEntity, so the given
			// table must have those columns.
			this.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			
			
			
						Identity = tPlaceAreaSeatEntity.keyIsIdentity;
		}

		#region 构造函数
		public tPlaceAreaSeatManager(IDbHelper dbHelper)
			: this()
		{
			// This chains to the parameterless constructor first, so the table and key are set
			// before the helper that will run the SQL is stored.
			this.DbHelper = dbHelper;
		}

		public tPlaceAreaSeatManager(BaseUserInfo userInfo)
			: this()
		{
            this.UserInfo = userInfo;
		}

		public tPlaceAreaSeatManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
            // This chains through the helper constructor. The user given here is later written
            // into the create and modify audit columns.
            this.UserInfo = userInfo;
		}

		public tPlaceAreaSeatManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			// The table name is assigned after the chain has run, so it replaces the entity's
			// default table set by the parameterless constructor.
			this.CurrentTableName = tableName;
		}

        public tPlaceAreaSeatManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			// The option table is kept in the inherited dtOptionInfo field; nothing in this class
			// reads it.
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		/// <summary>
		/// 添加
		/// </summary>
        /// <param name="tPlaceAreaSeatEntity"></param>
		/// <returns>影响行数或主字段</returns>
        public string Add(tPlaceAreaSeatEntity tPlaceAreaSeatEntity)
		{
			// This uses whatever Identity and ReturnId the instance already holds. The returned
			// string is the key produced by AddEntity.
			return this.AddEntity(tPlaceAreaSeatEntity);
		}
		/// <summary>
		/// 添加
		/// </summary>
        /// <param name="tPlaceAreaSeatEntity"></param>
		/// <param name="identity">数据库自增长</param>
		/// <param name="returnId">返回主键值，否则返回影响行数</param>
		/// <returns>影响行数或主字段</returns>
        public string Add(tPlaceAreaSeatEntity tPlaceAreaSeatEntity, bool identity, bool returnId)
		{
			// Both flags are stored on the instance before the insert, so ReturnId stays in effect
			// for later calls on the same manager.
			this.Identity = identity;
			this.ReturnId = returnId;
			return this.AddEntity(tPlaceAreaSeatEntity);
		}

		/// <summary>
		/// 更新
		/// </summary>
        /// <param name="tPlaceAreaSeatEntity"></param>
		/// <returns>影响行数</returns>
        public int Update(tPlaceAreaSeatEntity tPlaceAreaSeatEntity)
		{
			// The result is the affected-row count from UpdateEntity.
			return this.UpdateEntity(tPlaceAreaSeatEntity);
		}

		/// <summary>
		/// 根据Id获取实体
		/// </summary>
		/// <param name="id"></param>
		/// <returns>实体,未找到为null</returns>
        public tPlaceAreaSeatEntity GetEntity(string id)
		{
			// This reads the rows whose Id column equals id and builds the entity from the
			// resulting DataTable.
			tPlaceAreaSeatEntity tPlaceAreaSeatEntity = new tPlaceAreaSeatEntity(this.GetDataTable(new KeyValuePair<string, object>(tPlaceAreaSeatEntity.FieldId, id)));
			return tPlaceAreaSeatEntity;
		}

        public tPlaceAreaSeatEntity GetEntityByCode(string code)
		{
            // This is the same lookup as GetEntity, but it filters on the Code column instead of
            // Id.
            tPlaceAreaSeatEntity tPlaceAreaSeatEntity = new tPlaceAreaSeatEntity(this.GetDataTable(new KeyValuePair<string, object>(tPlaceAreaSeatEntity.FieldCode, code)));
			return tPlaceAreaSeatEntity;
		}
		/// <summary>
		/// 插入实体
		/// </summary>
        /// <param name="tPlaceAreaSeatEntity"></param>
		/// <returns></returns>
        public string AddEntity(tPlaceAreaSeatEntity tPlaceAreaSeatEntity)
		{
             // returnValue is the string handed back to the caller. It starts empty and ends up as
             // the key written for the new row.
             string returnValue = string.Empty;
			Identity = false;
			// A SortCode of null or 0 counts as unset and is replaced with a value from
			// BaseClass.GetSequence for the current table, so callers that leave it blank still
			// get one.
			if (tPlaceAreaSeatEntity.SortCode == null || tPlaceAreaSeatEntity.SortCode == 0)
			{
					tPlaceAreaSeatEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}
            // A caller-supplied Id becomes the return value. An empty string passes this null
            // check, but it is replaced by a GUID below.
            if (tPlaceAreaSeatEntity.Id != null)
			{
                returnValue = tPlaceAreaSeatEntity.Id.ToString();
			}
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, tPlaceAreaSeatEntity.FieldId);
			#region 增加ID字段及值(不是数据库自增长）
			// Identity was set to false above, so this branch runs. The key is the caller's Id or,
			// when that is null or empty, a new GUID that is also stored back on the entity. For
			// example, an Id of null gives a fresh GUID that is both inserted and returned, while
			// an Id of "A1" inserts and returns "A1".
			if (!this.Identity)
			{
				if (string.IsNullOrEmpty(tPlaceAreaSeatEntity.Id))
				{
					// UUID 方式获取
                    returnValue = BaseBusinessLogic.NewGuid();
					tPlaceAreaSeatEntity.Id = returnValue;
				}
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldId, tPlaceAreaSeatEntity.Id);
			}
			else
			{
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tPlaceAreaSeatEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tPlaceAreaSeatEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
					}
				}
				else
				{
					if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						if (string.IsNullOrEmpty(tPlaceAreaSeatEntity.Id))
						{
							if (string.IsNullOrEmpty(returnValue))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								returnValue = sequenceManager.GetSequence(this.CurrentTableName);
							}
							tPlaceAreaSeatEntity.Id = returnValue;
						}
						sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldId, tPlaceAreaSeatEntity.Id);
					}
				}
			}
			#endregion

            // Business columns are added by SetEntity only after the key is in place, and the
            // audit columns follow.
            this.SetEntity(sqlBuilder, tPlaceAreaSeatEntity);

			// The user columns are written only when UserInfo is set. The create timestamp is set
			// by SetDBNow either way.
			if (this.UserInfo != null)
			{
				// 可能是同步更新, useInfo 可能为null
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldCreateBy, this.UserInfo.RealName);
			}
            sqlBuilder.SetDBNow(tPlaceAreaSeatEntity.FieldCreateOn);
			//修改
			if (this.UserInfo != null)
			{
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
            // On insert, the modify columns get the same user as the create columns, so a new row
            // reads as last changed by its creator.
            sqlBuilder.SetDBNow(tPlaceAreaSeatEntity.FieldModifiedOn);

			if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
			{
				returnValue = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
           
			// This is the key string worked out above, not a row count.
			return returnValue;
		}

		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="tPlaceAreaSeatEntity"></param>
		/// <returns></returns>
        public int UpdateEntity(tPlaceAreaSeatEntity tPlaceAreaSeatEntity)
		{
			// This builds an UPDATE of every column SetEntity maps, plus the modify audit columns.
			// The create columns are not touched, so the original creator and creation time stay
			// as they were.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, tPlaceAreaSeatEntity);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tPlaceAreaSeatEntity.FieldModifiedOn);
			// The row is matched on the entity's Id alone, so the entity must carry the key of the
			// row being changed.
			sqlBuilder.SetWhere(tPlaceAreaSeatEntity.FieldId, tPlaceAreaSeatEntity.Id);
			return sqlBuilder.EndUpdate();
		}

        private void SetEntity(SQLBuilder sqlBuilder, tPlaceAreaSeatEntity tPlaceAreaSeatEntity)
		{
                // This is the one list of business columns shared by insert and update, so a
                // column added here reaches both. The Id and audit columns are set by the callers,
                // not here.
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldName, tPlaceAreaSeatEntity.Name);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldCode, tPlaceAreaSeatEntity.Code);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldPlaceID, tPlaceAreaSeatEntity.PlaceID);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldPlaceAreaID, tPlaceAreaSeatEntity.PlaceAreaID);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldRowIndex, tPlaceAreaSeatEntity.RowIndex);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldColumnIndex, tPlaceAreaSeatEntity.ColumnIndex);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldSText, tPlaceAreaSeatEntity.SText);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldPriceareaid, tPlaceAreaSeatEntity.Priceareaid);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldPricearea, tPlaceAreaSeatEntity.Pricearea);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldEnabled, tPlaceAreaSeatEntity.Enabled);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldDeletionStateCode, tPlaceAreaSeatEntity.DeletionStateCode);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldSortCode, tPlaceAreaSeatEntity.SortCode);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldDescription, tPlaceAreaSeatEntity.Description);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldSeatColor, tPlaceAreaSeatEntity.SeatColor);
                sqlBuilder.SetValue(tPlaceAreaSeatEntity.FieldSeatType, tPlaceAreaSeatEntity.SeatType);
		}


		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="id"></param>
		/// <returns>影响行数</returns>
		public int Delete(string id)
		{
            // This deletes by matching the Id column through the base manager and returns its
            // affected-row count.
            return base.Delete(new KeyValuePair<string, object>(tPlaceAreaSeatEntity.FieldId, id));
		}

		/// <summary>
		/// 记录修改日志
		/// </summary>
		/// <param name="newEntity"></param>
		/// <returns>修改文本信息</returns>
            public string GetUpdateLog(tPlaceAreaSeatEntity newEntity)
		{
					    // The stored row is loaded by the new entity's Id, so that Id must not be
					    // null; calling ToString on a null Id throws a NullReferenceException.
					    tPlaceAreaSeatEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
					    System.Text.StringBuilder updateLog = new System.Text.StringBuilder();
					    // Properties are compared only when Equals reports the two entities as
					    // different; otherwise the returned log is empty.
					    if ( (oldEntity.GetType() == newEntity.GetType()) && !oldEntity.Equals(newEntity) )
					    {
									//遍历整个实体
									System.Reflection.PropertyInfo[] propertys = typeof(tPlaceAreaSeatEntity).GetProperties();
									// Each public property goes to BuildUpdateLog with its name,
									// its display name from GetPropertyName and both values, and
									// the output for every property is appended.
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
            tPlaceAreaSeatEntity tPlaceAreaSeatEntity = new tPlaceAreaSeatEntity();
					    // The old value comes from the stored row through GetProperty, so the
					    // blank entity above is only used to look up the display name.
					    object oldValue = this.GetProperty(id, parameter.Key);
					    object newValue = parameter.Value;
					    return BuildUpdateLog(parameter.Key, tPlaceAreaSeatEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="id"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
            public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
            // The row is loaded once and each old value is read by reflection, so every parameter
            // key must be a public property name of the entity. Otherwise GetProperty returns null
            // and the GetValue call throws.
            tPlaceAreaSeatEntity tPlaceAreaSeatEntity = GetEntity(id);
					    System.Text.StringBuilder updateLog = new System.Text.StringBuilder();
					    foreach ( KeyValuePair<string, object> parameter in parameters )
					    {
						    object oldValue = tPlaceAreaSeatEntity.GetType().GetProperty(parameter.Key).GetValue(tPlaceAreaSeatEntity, null);
						    object newValue = parameter.Value;
                            updateLog.Append(BuildUpdateLog(parameter.Key, tPlaceAreaSeatEntity.GetPropertyName(parameter.Key), oldValue, newValue));
					    }
					    return updateLog.ToString();
		}
	}
}
