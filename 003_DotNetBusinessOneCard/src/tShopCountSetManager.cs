/*
 * Stores, reads, deletes and audits rows of the shop count set table through the shared
 * BaseManager and SQLBuilder helpers. Add and Update forward to AddEntity and UpdateEntity, which
 * build a statement column by column: SetEntity supplies the business columns, and the audit
 * columns (creator, modifier, timestamps) are added around it. Inserts use a string key, keeping a
 * caller-supplied Id or generating a GUID and writing it back into the entity. The GetUpdateLog
 * overloads pair stored values with new ones, property by property, and hand each pair to
 * BuildUpdateLog to build the change log text.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;
using System.Reflection;

using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tShopCountSetManager
	/// </summary>
	public class tShopCountSetManager : BaseManager, IBaseManager
	{
		#region 构造函数

		/// <summary>
		/// Default setup that every constructor except the table-name one runs first: table name
		/// and identity flag come from the entity type, and the key column is Id.
		/// </summary>
		public tShopCountSetManager()
		{
			this.CurrentTableName = tShopCountSetEntity.TableName;
			this.PrimaryKey = "Id";
			this.Identity = tShopCountSetEntity.keyIsIdentity;
		}

		/// <summary>
		/// Targets a caller-chosen table while keeping the entity's column names and key settings;
		/// it does not chain to the default constructor.
		/// </summary>
		public tShopCountSetManager(string tableName)
		{
			this.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			this.Identity = tShopCountSetEntity.keyIsIdentity;
		}

		public tShopCountSetManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}

		public tShopCountSetManager(BaseUserInfo userInfo) : this()
		{
			this.UserInfo = userInfo;
		}

		public tShopCountSetManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
		{
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// Runs the dbHelper and userInfo chain first, then replaces the table name the default
		/// constructor set.
		/// </summary>
		public tShopCountSetManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			this.CurrentTableName = tableName;
		}

		public tShopCountSetManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}

		#endregion 构造函数

		#region Add 添加一条新记录
		/// <summary>
		/// 添加一条新记录
		/// </summary>
		public string Add(tShopCountSetEntity tShopCountSetEntity)
		{
			return this.AddEntity(tShopCountSetEntity);
		}

		/// <summary>
		/// 添加一条新记录
		/// </summary>
		public string Add(tShopCountSetEntity tShopCountSetEntity, bool identity, bool returnId)
		{
			// These flags are stored on the manager, but AddEntity resets Identity to false before
			// building the insert, so only ReturnId reaches the SQLBuilder.
			this.Identity = identity;
			this.ReturnId = returnId;

			return this.AddEntity(tShopCountSetEntity);
		}
		#endregion

		#region Update 修改一条记录
		/// <summary>
		/// 修改一条记录
		/// </summary>
		public int Update(tShopCountSetEntity tShopCountSetEntity)
		{
			return this.UpdateEntity(tShopCountSetEntity);
		}
		#endregion

		#region GetEntity 根据编号取得实体
		public tShopCountSetEntity GetEntity(string id)
		{
			// Filters the table on the Id column through the base key/value lookup and builds the
			// entity from the resulting DataTable.
			tShopCountSetEntity tShopCountSetEntity = new tShopCountSetEntity(this.GetDataTable(new KeyValuePair<string, object>(tShopCountSetEntity.FieldId, id)));

			return tShopCountSetEntity;
		}

		public tShopCountSetEntity GetEntityByCode(string code)
		{
			// Same lookup, filtered on the Code column instead of Id.
			tShopCountSetEntity tShopCountSetEntity = new tShopCountSetEntity(this.GetDataTable(new KeyValuePair<string, object>(tShopCountSetEntity.FieldCode, code)));

			return tShopCountSetEntity;
		}
		#endregion

		#region AddEntity 从实体添加一行数据
		/// <summary>
		/// 从实体添加一条新记录
		/// </summary>
		public string AddEntity(tShopCountSetEntity tShopCountSetEntity)
		{
			string id = string.Empty;
			// Forcing Identity to false before the builder is created means the insert here takes
			// the explicit-key branch, writing the caller's Id or a new GUID, and the sequence
			// branches below are not entered.
			this.Identity = false;

			// A missing or zero SortCode is replaced with a value from BaseClass.GetSequence for
			// the current table, so the caller need not supply an ordering value.
			if (tShopCountSetEntity.SortCode == null || tShopCountSetEntity.SortCode == 0)
			{
				tShopCountSetEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}
			// Captures a caller-supplied key up front so it becomes the return value.
			if(tShopCountSetEntity.Id != null)
			{
				id = tShopCountSetEntity.Id.ToString();
			}
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, tShopCountSetEntity.FieldId);

			// 如果键值不是自动增长，可以由外部传入，或者程序自动取GUID的值
			if (!this.Identity)
			{
				// An empty key gets a fresh GUID, written back into the entity so the caller can
				// read the new key after the call as well as from the return value.
				if (string.IsNullOrEmpty(tShopCountSetEntity.Id))
				{
					id = BaseBusinessLogic.NewGuid();
					tShopCountSetEntity.Id = id;
				}

				sqlBuilder.SetValue(tShopCountSetEntity.FieldId, tShopCountSetEntity.Id);
			}
			else
			{
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tShopCountSetEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}

					if (this.DbHelper.CurrentDbType == CurrentDbType.SQLite)
					{
						sqlBuilder.SetFormula(tShopCountSetEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
					}
				}
				else
				{
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
					{
						if (string.IsNullOrEmpty(tShopCountSetEntity.Id))
						{
							if (string.IsNullOrEmpty(id))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								id = sequenceManager.GetSequence(this.CurrentTableName);
							}
							tShopCountSetEntity.Id = id;
						}
						sqlBuilder.SetValue(tShopCountSetEntity.FieldId, tShopCountSetEntity.Id);
					}
				}
			}
			SetEntity(sqlBuilder, tShopCountSetEntity);
			// Creator and modifier columns are filled only when a user is known; without UserInfo
			// they are left out of the insert, while both timestamp columns are set by SetDBNow
			// either way.
			if (this.UserInfo != null)
			{ 
				sqlBuilder.SetValue(tShopCountSetEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tShopCountSetEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tShopCountSetEntity.FieldCreateOn);
			if (this.UserInfo != null)
			{ 
				sqlBuilder.SetValue(tShopCountSetEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tShopCountSetEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tShopCountSetEntity.FieldModifiedOn);

			// With Identity false the plain EndInsert path is taken and its result is not used, so
			// the method returns the caller's key or the generated GUID.
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				id = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}

			return id;
		}
		#endregion

		#region UpdateEntity 从实体更新一行数据
		/// <summary>
		/// 从实体更新一行记录
		/// </summary>
		public int UpdateEntity(tShopCountSetEntity tShopCountSetEntity)
		{
			// Rewrites every SetEntity column plus the modifier columns and modified time; the
			// creator columns and creation time are not touched on update.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);

			SetEntity(sqlBuilder, tShopCountSetEntity);

			if (this.UserInfo != null)
			{ 
				sqlBuilder.SetValue(tShopCountSetEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tShopCountSetEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tShopCountSetEntity.FieldModifiedOn);

			// The row is chosen by Id alone, so the entity's Id must already be set; the integer
			// from EndUpdate is what Update returns.
			sqlBuilder.SetWhere(tShopCountSetEntity.FieldId, tShopCountSetEntity.Id);

			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// tShopCountSetEntity
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tShopCountSetEntity tShopCountSetEntity)
		{
			// One list of the ten business columns shared by insert and update, so a column added
			// here reaches both statements.
			sqlBuilder.SetValue(tShopCountSetEntity.FieldCode, tShopCountSetEntity.Code);
			sqlBuilder.SetValue(tShopCountSetEntity.FieldName, tShopCountSetEntity.Name);
			sqlBuilder.SetValue(tShopCountSetEntity.FieldCountID, tShopCountSetEntity.CountID);
			sqlBuilder.SetValue(tShopCountSetEntity.FieldCashRate, tShopCountSetEntity.CashRate);
			sqlBuilder.SetValue(tShopCountSetEntity.FieldKindNO, tShopCountSetEntity.KindNO);
			sqlBuilder.SetValue(tShopCountSetEntity.FieldKIndType, tShopCountSetEntity.KIndType);
			sqlBuilder.SetValue(tShopCountSetEntity.FieldEnabled, tShopCountSetEntity.Enabled);
			sqlBuilder.SetValue(tShopCountSetEntity.FieldDeletionStateCode, tShopCountSetEntity.DeletionStateCode);
			sqlBuilder.SetValue(tShopCountSetEntity.FieldSortCode, tShopCountSetEntity.SortCode);
			sqlBuilder.SetValue(tShopCountSetEntity.FieldDescription, tShopCountSetEntity.Description);
		}
		#endregion

		#region Delete 删除一条或多条记录
		/// <summary>
        /// 删除一条记录
		/// </summary>
		public int Delete(string id)
		{
			// Removes rows whose Id equals the given string through the base key/value Delete.
			return this.Delete(new KeyValuePair<string, object>(tShopCountSetEntity.FieldId, id));	
		}
		#endregion

		#region 计算修改日志
		public string GetUpdateLog(tShopCountSetEntity newEntity)
		{
			// Reloads the stored row by key; a null Id on newEntity throws NullReferenceException
			// at the ToString call.
			tShopCountSetEntity oldEntity = this.GetEntity(newEntity.Id.ToString());

			StringBuilder updateLog = new StringBuilder();
			if (oldEntity.GetType() == newEntity.GetType())
			{
				// Only when Equals reports a difference is the property walk run, otherwise the
				// log is empty; each public property's old and new values go to BuildUpdateLog
				// with the display name from GetPropertyName, and the pieces are concatenated.
				if (!oldEntity.Equals(newEntity))
				{
                    PropertyInfo[] propertyInfo = typeof(tShopCountSetEntity).GetProperties();

                    for (int i = 0; i < propertyInfo.Length; i++)
					{
						object oldValue = propertyInfo[i].GetValue(oldEntity, null);
						object newValue = propertyInfo[i].GetValue(newEntity, null);

						updateLog.Append(this.BuildUpdateLog(propertyInfo[i].Name, newEntity.GetPropertyName(propertyInfo[i].Name), oldValue, newValue));
					}
				}
			}

			return updateLog.ToString();
		}

		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
            tShopCountSetEntity newEntity = new tShopCountSetEntity();

			// The old value is read from storage by id and column key; the blank entity serves
			// only to look up the display name.
			object oldValue = this.GetProperty(id, parameter.Key);
			object newValue = parameter.Value;

			return this.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
            tShopCountSetEntity newEntity = this.GetEntity(id);

			StringBuilder updateLog = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// parameter.Key must be an exact property name: Type.GetProperty returns null for
				// an unknown name and GetValue on it throws. Every key is compared against the one
				// row loaded above.
				object oldValue = newEntity.GetType().GetProperty(parameter.Key).GetValue(newEntity, null);
				object newValue = parameter.Value;

                updateLog.Append(this.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}

			return updateLog.ToString();
		}
		#endregion
	}
}
