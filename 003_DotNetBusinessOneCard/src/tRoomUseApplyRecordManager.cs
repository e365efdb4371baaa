/*
 * Reads and writes rows of one table (the entity's TableName or a caller-supplied name) through
 * the base manager's SQLBuilder and DbHelper. Inserts go through AddEntity, which fills a missing
 * SortCode and Id into the entity, writes the business columns via SetEntity, then adds creator
 * and modifier audit columns. UpdateEntity reuses SetEntity and targets the row by Id, and
 * GetEntity and GetEntityByCode turn a filtered DataTable into an entity. The GetUpdateLog
 * overloads pair stored values with new ones and concatenate the text BuildUpdateLog returns.
 * Identity, ReturnId, CurrentTableName, DbHelper and UserInfo live on the instance and are shared
 * by every call on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	///<summary>
	///房间使用申请记录(tRoomUseApplyRecord)
	///</summary>
	public class tRoomUseApplyRecordManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// Default setup: the table name comes from the entity's TableName, the key column is "Id",
		/// and the identity flag comes from keyIsIdentity; the DbHelper and UserInfo constructors
		/// chain here to get these settings.
		/// </summary>
		public tRoomUseApplyRecordManager()
		{
			CurrentTableName = tRoomUseApplyRecordEntity.TableName;
			PrimaryKey = "Id";
			this.Identity = tRoomUseApplyRecordEntity.keyIsIdentity;
		}
		
		/// <summary>
		/// Same key and identity settings as the default constructor, but with the given table
		/// name; it does not chain to this(), so DbHelper and UserInfo stay as the base class
		/// leaves them.
		/// </summary>
		public tRoomUseApplyRecordManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			this.Identity = tRoomUseApplyRecordEntity.keyIsIdentity;
		}

		public tRoomUseApplyRecordManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper; 
		}
		public tRoomUseApplyRecordManager(BaseUserInfo userInfo) : this()
		{
			this.UserInfo = userInfo; 
		}

		public tRoomUseApplyRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper) 
		{
			this.UserInfo = userInfo; 
		}

		/// <summary>
		/// Runs this(dbHelper, userInfo) and through it this(), then replaces the table name those
		/// set, so the argument wins.
		/// </summary>
		public tRoomUseApplyRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper,userInfo)
		{
			CurrentTableName = tableName;
		}

		/// <summary>
		/// dtOptionInfo is only stored on the base field; nothing in this class reads it.
		/// </summary>
		public tRoomUseApplyRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo; 
		}
		
		#endregion

		#region 增加方法
        /// <summary>
        /// 增加实体方法
        /// </summary>
        public string Add(tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity)
        {
            return AddEntity(tRoomUseApplyRecordEntity);
        }

        /// <summary>
        /// Identity and ReturnId are instance fields, so these values remain for later calls on the
        /// same manager; AddEntity resets Identity to false at once, while ReturnId is passed into
        /// the SQLBuilder it creates.
        /// </summary>
        public string Add(tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity, bool identity, bool returnId)
        {
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tRoomUseApplyRecordEntity);
        }
		#endregion
		
		#region 修改方法
        /// <summary>
        /// 更新实体方法
        /// </summary>
        public int Update(tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity)
        {
            return UpdateEntity(tRoomUseApplyRecordEntity);
        }
		#endregion
		

		#region 获得一条数据方法

		#region public tRoomUseApplyRecordEntity GetEntity(string id)
        ///<summary>
        /// 获得数据实体
        ///</summary>
        public tRoomUseApplyRecordEntity GetEntity(string id)
        {
            // Filters GetDataTable on the Id column and hands the resulting table to the entity's
            // DataTable constructor, which fills the fields.
            tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity = new tRoomUseApplyRecordEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUseApplyRecordEntity.FieldId, id)));
            return tRoomUseApplyRecordEntity;
        }

        /// <summary>
        /// 根据编号返回数据实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>数据记录实体</returns>
        public tRoomUseApplyRecordEntity GetEntityByCode(string code)
        {
            // Same as GetEntity but filtered on the Code column instead of the key.
            tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity = new tRoomUseApplyRecordEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUseApplyRecordEntity.FieldCode, code)));
            return tRoomUseApplyRecordEntity;
        }
		#endregion
		
		#region public string AddEntity(tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity)
        /// <summary>
        /// Inserts one entity and returns its key as a string. The passed entity is changed in
        /// place: a defaulted SortCode and a generated Id are written back into it, so after the
        /// call the caller holds the values that were stored.
        /// </summary>
        public string AddEntity(tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity)
        {
			//确定返回的ID
			string id = String.Empty;
			// With Identity cleared, the branch below writes the key explicitly instead of leaving
			// it to the database; this also replaces any identity value passed to Add(entity,
			// identity, returnId).
			Identity = false;
			// A SortCode of null or 0 counts as unset and is replaced with BaseClass.GetSequence
			// for the current table; e.g. SortCode 0 becomes that sequence value, while SortCode 5
			// is kept.
			if (tRoomUseApplyRecordEntity.SortCode == null || tRoomUseApplyRecordEntity.SortCode == 0)
			{
				tRoomUseApplyRecordEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}
			// Keeps a caller-supplied key so it is returned unchanged; e.g. Id "A1" is inserted as
			// "A1" and "A1" is returned.
			if (tRoomUseApplyRecordEntity.Id != null)
			{
				id = tRoomUseApplyRecordEntity.Id.ToString();
			}
			// The builder takes Identity and ReturnId at this point, so both must be settled
			// before this line.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tRoomUseApplyRecordEntity.FieldId);
			//主键 非自增长 
			if (!Identity)
			{
				//如果没有提供ID，则自动生成ID
				if (String.IsNullOrEmpty(tRoomUseApplyRecordEntity.Id))
				{
					// A null or empty Id is replaced by a new GUID string, which is written back
					// into the entity and becomes the return value.
					id = BaseBusinessLogic.NewGuid();
					tRoomUseApplyRecordEntity.Id = id;
				}
				sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldId, tRoomUseApplyRecordEntity.Id);
			}
			//自增长
			else
			{
				//是自增长的，ID从序列中获取或从Identity函数获得，而不用填写
				//需要识别当前数据库类型，以便构建正确的SQL语句
				if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.OleDb))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tRoomUseApplyRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.OleDb)
					{
						sqlBuilder.SetFormula(tRoomUseApplyRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.OleDb))
					{
						//如果没有提供ID，则自动生成Id
						if (String.IsNullOrEmpty(tRoomUseApplyRecordEntity.Id))
						{
							if (String.IsNullOrEmpty(id))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
								id = baseSequenceManager.GetSequence(CurrentTableName);
							}
							tRoomUseApplyRecordEntity.Id = id;
						}
						sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldId, tRoomUseApplyRecordEntity.Id);
					}
				}
			}
			// SetEntity adds the business columns after the key, so one column list serves both
			// insert and update.
			SetEntity(sqlBuilder, tRoomUseApplyRecordEntity);
			// Creator and modifier ids and names are written only when a user is attached; the
			// CreateOn and ModifiedOn timestamps are set from database time in every case.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRoomUseApplyRecordEntity.FieldCreateOn);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRoomUseApplyRecordEntity.FieldModifiedOn);
			// Only with the identity flag set on SQL Server or MySQL is the result of EndInsert
			// taken as the id; otherwise the id chosen above is returned.
			if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				id = sqlBuilder.EndInsert().ToString(); // 返回当前ID
			}
			else
			{
				sqlBuilder.EndInsert();
			}
            return id;
        }
		#endregion
		

		#region public int UpdateEntity(tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity)
        /// <summary>
		/// 更新一条数据
		/// </summary>
        public int UpdateEntity(tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity)
        {
			// No identity flags are needed here, because the key is not written, only used in the
			// WHERE clause.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
			// Every SetEntity column is written from the entity, so to change one field the caller
			// should pass an entity loaded in full, e.g. from GetEntity; any other column takes
			// whatever the passed entity holds.
			SetEntity(sqlBuilder, tRoomUseApplyRecordEntity);
			// Creator columns are left untouched on update; only the modifier id, name and
			// ModifiedOn change.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRoomUseApplyRecordEntity.FieldModifiedOn);

            // Limits the update to the row whose Id matches the entity; EndUpdate's integer result
            // goes back to the caller.
            sqlBuilder.SetWhere(tRoomUseApplyRecordEntity.FieldId, tRoomUseApplyRecordEntity.Id);
            return sqlBuilder.EndUpdate();
        }
		#endregion
		
		#region private void SetEntity(SQLBuilder sqlBuilder, tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity)
        /// <summary>
        /// Holds the non-key, non-audit columns in one place for AddEntity and UpdateEntity, so a
        /// new column added here is stored on both insert and update. SortCode is written as the
        /// entity holds it; the sequence default applies only in AddEntity.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity)
        {
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldCode, tRoomUseApplyRecordEntity.Code);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldName, tRoomUseApplyRecordEntity.Name);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldMerchantID, tRoomUseApplyRecordEntity.MerchantID);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldRoomTypeID, tRoomUseApplyRecordEntity.RoomTypeID);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldRoomText, tRoomUseApplyRecordEntity.RoomText);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldLoginDate, tRoomUseApplyRecordEntity.LoginDate);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldUseDate, tRoomUseApplyRecordEntity.UseDate);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldUseDate2, tRoomUseApplyRecordEntity.UseDate2);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldApplyType, tRoomUseApplyRecordEntity.ApplyType);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldICount, tRoomUseApplyRecordEntity.ICount);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldOperateID, tRoomUseApplyRecordEntity.OperateID);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldEnabled, tRoomUseApplyRecordEntity.Enabled);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldDeletionStateCode, tRoomUseApplyRecordEntity.DeletionStateCode);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldSortCode, tRoomUseApplyRecordEntity.SortCode);
			sqlBuilder.SetValue(tRoomUseApplyRecordEntity.FieldDescription, tRoomUseApplyRecordEntity.Description);
        }
		#endregion
		#endregion


        #region 删除、移空方法

        #region Delete(string id) 根据ID进行删除
        /// <summary>
		/// 删除对应记录
		/// </summary>
		/// <param name="id">项目ID</param>
        ///<returns></returns>
		public int Delete(string id)
		{
            // Wraps the id in a single Id condition for the base Delete overload that takes
            // key-value pairs.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseApplyRecordEntity.FieldId, id) });
		}
		#endregion

		#endregion
		/// <summary>
		/// 获取修改记录
		/// </summary>
		/// <param name="newEntity">实体</param>
		public string GetUpdateLog(tRoomUseApplyRecordEntity newEntity)
		{
			// Loads the stored row for newEntity's Id, so that Id must be set; the loaded copy
			// supplies the old values.
			tRoomUseApplyRecordEntity entity = GetEntity(newEntity.Id.ToString());
			StringBuilder builder = new StringBuilder();
			if (entity.GetType() == newEntity.GetType())
			{
				// Log text is built only when the two entities are not Equal; otherwise the result
				// is an empty string.
				if (!entity.Equals(newEntity))
				{
					// Reflection walks every public property of the entity type and appends one
					// BuildUpdateLog result per property, in the order GetProperties returns them,
					// with the display name from GetPropertyName.
					PropertyInfo[] properties = typeof(tRoomUseApplyRecordEntity).GetProperties();
					for (int i = 0; i < properties.Length; i++)
					{
						object oldValue = properties[i].GetValue(entity, null);
						object newValue = properties[i].GetValue(newEntity, null);
						builder.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
					}
				}
			}
			return builder.ToString();
		}

        /// <summary>
        /// 获取修改记录
        /// </summary>
        /// <param name="id">实体主鍵</param>
        /// <param name="parameter">字段值对</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The fresh entity only supplies the display name; the old value is read from the
            // database by GetProperty for this id and key.
            tRoomUseApplyRecordEntity entity = new tRoomUseApplyRecordEntity();
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;

            return BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取修改记录
        /// </summary>
		/// <param name="id">实体主鍵</param>
        /// <param name="parameters">字段值对</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
			// Loads the row once and reads each old value from the entity by reflection, so each
			// key must match a property name exactly, or GetProperty returns null and GetValue
			// throws a NullReferenceException.
			tRoomUseApplyRecordEntity entity = GetEntity(id);
			StringBuilder builder = new StringBuilder();
            
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                var oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                var newValue = parameter.Value;
                builder.Append(BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
			return builder.ToString();
		}
	}
}
