/*
 * Reads and writes rows of the activity session ticket price table through the base manager's SQL
 * helpers, keyed by a string Id. Constructors choose the database helper, the user whose id and
 * name are stamped on rows, and the table name, which defaults to the entity's table. AddEntity
 * and UpdateEntity both build statements with SQLBuilder and share SetEntity for the data columns,
 * adding audit columns and database time themselves. The GetUpdateLog overloads compare stored
 * values with incoming ones by reflection and pass each pair to BuildUpdateLog, so they must run
 * before the new values are saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Reflection;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tActivitySessionTicketManager
	/// 活动场次票价管理
	/// </summary>
	public class tActivitySessionTicketManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// Identity starts from the entity's keyIsIdentity flag, but AddEntity resets it to false
		/// before every insert.
		/// </summary>
		public tActivitySessionTicketManager()
		{
			CurrentTableName = tActivitySessionTicketEntity.TableName;
			PrimaryKey = "Id";
			Identity = tActivitySessionTicketEntity.keyIsIdentity;
		}

		/// <summary>
		/// Keeps the same key settings as the parameterless constructor but points every query at
		/// tableName instead of the entity's table.
		/// </summary>
		public tActivitySessionTicketManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = tActivitySessionTicketEntity.keyIsIdentity;
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so table name, key and Identity are
		/// already set when the helper is stored.
		/// </summary>
		public tActivitySessionTicketManager(IDbHelper dbHelper)
			: this()
		{
			this.DbHelper = dbHelper;
		}

		public tActivitySessionTicketManager(BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}

		public tActivitySessionTicketManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			UserInfo = userInfo;
		}

		/// <summary>
		/// The table name is assigned after the chained constructors have run, so it replaces the
		/// entity's default table.
		/// </summary>
		public tActivitySessionTicketManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			CurrentTableName = tableName;
		}

		public tActivitySessionTicketManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}

		#endregion

		#region public string Add(tActivitySessionTicketEntity tActivitySessionTicketEntity) 增加
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tActivitySessionTicketEntity">实体变量</param>
		/// <returns>主键</returns>
		public string Add(tActivitySessionTicketEntity tActivitySessionTicketEntity)
		{
			return AddEntity(tActivitySessionTicketEntity);
		}
		#endregion

		#region public string Add(tActivitySessionTicketEntity tActivitySessionTicketEntity, bool identity, bool returnId) 增加
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tActivitySessionTicketEntity">实体变量</param>
		/// <param name="identity">主键自增加</param>
		/// <param name="returnId">返回主键</param>
		/// <returns>主键</returns>
		public string Add(tActivitySessionTicketEntity tActivitySessionTicketEntity, bool identity, bool returnId)
		{
			// Identity and ReturnId are manager fields, so these values stay in effect for later
			// calls on the same instance; AddEntity then sets Identity back to false.
			Identity = identity;
			ReturnId = returnId;
			return AddEntity(tActivitySessionTicketEntity);
		}
		#endregion

		#region public int Update(tActivitySessionTicketEntity tActivitySessionTicketEntity) 更新
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="tActivitySessionTicketEntity">实体变量</param>
		/// <returns>影响行数</returns>
		public int Update(tActivitySessionTicketEntity tActivitySessionTicketEntity)
		{
			return UpdateEntity(tActivitySessionTicketEntity);
		}
		#endregion

		#region public tActivitySessionTicketEntity GetEntity(string id) 实体
		/// <summary>
		/// 实体
		/// </summary>
		/// <param name="id">主键</param>
		/// <returns>实体</returns>                
		public tActivitySessionTicketEntity GetEntity(string id)
		{
			// Loads the rows whose Id column equals id and lets the entity constructor fill itself
			// from that table.
			tActivitySessionTicketEntity tActivitySessionTicketEntity = new tActivitySessionTicketEntity(GetDataTable(new KeyValuePair<string, object>(tActivitySessionTicketEntity.FieldId, id)));
			return tActivitySessionTicketEntity;
		}
		#endregion

		#region public tActivitySessionTicketEntity GetEntityByCode(string code) 编号实体
		/// <summary>
		/// 编号实体
		/// </summary>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>   
		public tActivitySessionTicketEntity GetEntityByCode(string code)
		{
			// Same lookup as GetEntity, but filtered on the Code column instead of the key.
			tActivitySessionTicketEntity tActivitySessionTicketEntity = new tActivitySessionTicketEntity(GetDataTable(new KeyValuePair<string, object>(tActivitySessionTicketEntity.FieldCode, code)));
			return tActivitySessionTicketEntity;
		}
		#endregion

		#region public string AddEntity(tActivitySessionTicketEntity tActivitySessionTicketEntity) 增加
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tActivitySessionTicketEntity">实体变量</param>
		/// <returns>主键</returns>
		public string AddEntity(tActivitySessionTicketEntity tActivitySessionTicketEntity)
		{
			// Holds the key returned to the caller: the entity's own Id, or a new GUID when the
			// entity has none.
			string maxId = string.Empty;

			// Identity is reset to false before the builder is created, so the insert writes a
			// client-side key instead of letting the database generate one.
			Identity = false;

			// A missing or zero SortCode is filled from BaseClass.GetSequence for this table; a
			// SortCode of 5, for example, is kept as it is.
			if (tActivitySessionTicketEntity.SortCode == null || tActivitySessionTicketEntity.SortCode == 0)
			{
				tActivitySessionTicketEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}

			if(tActivitySessionTicketEntity.Id != null)
			{
				maxId = tActivitySessionTicketEntity.Id.ToString();
			}
			// The builder receives copies of the Identity and ReturnId flags now, so changing the
			// fields after this line does not affect the statement.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tActivitySessionTicketEntity.FieldId);
			if (!Identity)
			{
				// A null or empty Id gets a new GUID string, which is written back to the entity
				// so the caller sees the key that was stored.
				if(string.IsNullOrEmpty(tActivitySessionTicketEntity.Id))
				{
					maxId = BaseBusinessLogic.NewGuid();
					tActivitySessionTicketEntity.Id = maxId;
				}
				sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldId, tActivitySessionTicketEntity.Id);
			}
			else
			{
				if (ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tActivitySessionTicketEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tActivitySessionTicketEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						if (string.IsNullOrEmpty(tActivitySessionTicketEntity.Id))
						{
							if (string.IsNullOrEmpty(maxId))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
								maxId = baseSequenceManager.GetSequence(CurrentTableName);
							}
							tActivitySessionTicketEntity.Id = maxId;
						}
						sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldId, tActivitySessionTicketEntity.Id);
					}
				}
			}
			// Data columns come first, then the audit columns; on insert both the created and the
			// modified fields are filled.
			SetEntity(sqlBuilder, tActivitySessionTicketEntity);
			// User id and name are written only when a UserInfo was supplied; the timestamps below
			// use database time in either case.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tActivitySessionTicketEntity.FieldCreateOn);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tActivitySessionTicketEntity.FieldModifiedOn);
			// Only Access and SQLite with Identity take the key from EndInsert's result; with
			// Identity false here, maxId keeps the client-side key set above.
			if (Identity && ((DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.SQLite)))
			{
				maxId = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			return maxId;
		}
		#endregion

		#region public int UpdateEntity(tActivitySessionTicketEntity tActivitySessionTicketEntity) 更新
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="tActivitySessionTicketEntity">实体变量</param>
		/// <returns>影响行数</returns>
		public int UpdateEntity(tActivitySessionTicketEntity tActivitySessionTicketEntity)
		{
			// An update needs no key flags, because the key goes only into the WHERE clause below.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			// Reuses the insert column list, so every column in SetEntity is rewritten along with
			// the modified audit fields, while the create fields keep their stored values.
			SetEntity(sqlBuilder, tActivitySessionTicketEntity);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tActivitySessionTicketEntity.FieldModifiedOn);
			// Matches on the entity's Id alone; the returned affected row count is 0 when no row
			// has that Id.
			sqlBuilder.SetWhere(tActivitySessionTicketEntity.FieldId, tActivitySessionTicketEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// Single list of data columns shared by AddEntity and UpdateEntity; a column missing here
		/// is never written by either, and Id plus the audit columns are set by the callers
		/// instead.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tActivitySessionTicketEntity tActivitySessionTicketEntity)
		{
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldName, tActivitySessionTicketEntity.Name);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldCode, tActivitySessionTicketEntity.Code);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldActivityID, tActivitySessionTicketEntity.ActivityID);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldTActivitySessionID, tActivitySessionTicketEntity.TActivitySessionID);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldPriceareaid, tActivitySessionTicketEntity.Priceareaid);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldPricearea, tActivitySessionTicketEntity.Pricearea);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldCid, tActivitySessionTicketEntity.Cid);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldKind_no, tActivitySessionTicketEntity.Kind_no);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldPrice, tActivitySessionTicketEntity.Price);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldEnabled, tActivitySessionTicketEntity.Enabled);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldDeletionStateCode, tActivitySessionTicketEntity.DeletionStateCode);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldSortCode, tActivitySessionTicketEntity.SortCode);
			sqlBuilder.SetValue(tActivitySessionTicketEntity.FieldDescription, tActivitySessionTicketEntity.Description);

		}
		#endregion

		#region public int Delete(string id) 删除
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="id">主键</param>
		/// <returns>影响行数</returns>
		public int Delete(string id)
		{
			// Deletes by the Id column through the base manager's key-value Delete.
			return Delete(new KeyValuePair<string, object>(tActivitySessionTicketEntity.FieldId, id));
		}
		#endregion


		/// <summary>
		/// 取得更新的日志描述
		/// </summary>
		/// <param name="newEntity"></param>
		/// <returns></returns>
		public string GetUpdateLog(tActivitySessionTicketEntity newEntity)
		{
			// Reads the stored row first, so this must run before newEntity is saved, or the old
			// and new values would be the same.
			tActivitySessionTicketEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder stringBuilder = new StringBuilder();
			if (oldEntity.GetType() == newEntity.GetType())
			{
				// The property walk runs only when Equals reports a difference; each public
				// property is then passed to BuildUpdateLog with its display name from
				// GetPropertyName.
				if (!oldEntity.Equals(newEntity))
				{
					PropertyInfo[] propertyInfoArray = typeof(tActivitySessionTicketEntity).GetProperties();
					for (int i = 0; i < propertyInfoArray.Length; i++)
					{
						object oldValue = propertyInfoArray[i].GetValue(oldEntity, null);
						object newValue = propertyInfoArray[i].GetValue(newEntity, null);
						stringBuilder.Append(BuildUpdateLog(propertyInfoArray[i].Name, newEntity.GetPropertyName(propertyInfoArray[i].Name), oldValue, newValue));
					}
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// 取得更新的日志描述
		/// </summary>
		/// <param name="id"></param>
		/// <param name="parameter"></param>
		/// <returns></returns>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			// A fresh entity serves only to map the column key to its display name; the old value
			// comes straight from the stored row through GetProperty.
			tActivitySessionTicketEntity tActivitySessionTicketEntity = new tActivitySessionTicketEntity();
			object oldValue = GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, tActivitySessionTicketEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		/// <summary>
		/// 取得更新的日志描述
		/// </summary>
		/// <param name="id">主键</param>
		/// <param name="parameters">更新的参数</param>
		/// <returns></returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// The stored row is loaded once, and every parameter's old value is read from it by
			// reflection.
			tActivitySessionTicketEntity tActivitySessionTicketEntity = GetEntity(id);
			StringBuilder stringBuilder = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// parameter.Key must match an entity property name exactly; Type.GetProperty
				// returns null otherwise, and GetValue is then called on null and throws a
				// NullReferenceException.
				object oldValue = tActivitySessionTicketEntity.GetType().GetProperty(parameter.Key).GetValue(tActivitySessionTicketEntity, null);
				object newValue = parameter.Value;
				stringBuilder.Append(BuildUpdateLog(parameter.Key, tActivitySessionTicketEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return stringBuilder.ToString();
		}
	} //end
}
