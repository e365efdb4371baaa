/*
 * Reads and writes rows of the recharge amount table, whose columns include a charge amount, an
 * extra amount and an add type, keyed by an integer Id. Constructors set the database helper, the
 * user stamped on audit columns and the table name. AddEntity uses the Identity and ReturnId flags
 * to choose between writing the entity's Id, a database sequence expression, or a key fetched from
 * BaseSequenceManager, and UpdateEntity rewrites the shared SetEntity columns by Id. GetUpdateLog
 * compares stored and new values by reflection and must run before saving.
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
	/// tAddMoneyManager
	/// 充值金额管理
	/// </summary>
	public class tAddMoneyManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// Identity is not assigned here, so inserts use whatever value the base class holds unless
		/// the three-argument Add sets it.
		/// </summary>
		public tAddMoneyManager()
		{
			CurrentTableName = tAddMoneyEntity.TableName;
			PrimaryKey = "Id";
		}

		/// <summary>
		/// Only the table name is assigned; PrimaryKey is not set by this constructor.
		/// </summary>
		public tAddMoneyManager(string tableName)
		{
			CurrentTableName = tableName;
		}

		public tAddMoneyManager(IDbHelper dbHelper)
			: this()
		{
			this.DbHelper = dbHelper;
		}

		public tAddMoneyManager(BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}

		public tAddMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			UserInfo = userInfo;
		}

		public tAddMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			CurrentTableName = tableName;
		}

		public tAddMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}

		#endregion

		#region public string Add(tAddMoneyEntity tAddMoneyEntity) 增加
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tAddMoneyEntity">实体变量</param>
		/// <returns>主键</returns>
		public string Add(tAddMoneyEntity tAddMoneyEntity)
		{
			return AddEntity(tAddMoneyEntity);
		}
		#endregion

		#region public string Add(tAddMoneyEntity tAddMoneyEntity, bool identity, bool returnId) 增加
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tAddMoneyEntity">实体变量</param>
		/// <param name="identity">主键自增加</param>
		/// <param name="returnId">返回主键</param>
		/// <returns>主键</returns>
		public string Add(tAddMoneyEntity tAddMoneyEntity, bool identity, bool returnId)
		{
			// The flags are stored on the manager, so they also apply to later Add calls on this
			// instance.
			Identity = identity;
			ReturnId = returnId;
			return AddEntity(tAddMoneyEntity);
		}
		#endregion

		#region public int Update(tAddMoneyEntity tAddMoneyEntity) 更新
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="tAddMoneyEntity">实体变量</param>
		/// <returns>影响行数</returns>
		public int Update(tAddMoneyEntity tAddMoneyEntity)
		{
			return UpdateEntity(tAddMoneyEntity);
		}
		#endregion

		#region public tAddMoneyEntity GetEntity(string id) 实体
		/// <summary>
		/// 实体
		/// </summary>
		/// <param name="id">主键</param>
		/// <returns>实体</returns>                
		public tAddMoneyEntity GetEntity(string id)
		{
			// The string key is parsed as an int; int.Parse throws for null, empty or non-numeric
			// text such as "A1".
			return GetEntity(int.Parse(id));
		}
		#endregion

		#region public tAddMoneyEntity GetEntity(int id) 实体
		/// <summary>
		/// 实体
		/// </summary>
		/// <param name="id">主键</param>
		/// <returns>实体</returns>                
		public tAddMoneyEntity GetEntity(int id)
		{
			// Loads the rows whose Id column equals id and builds the entity from that table.
			tAddMoneyEntity tAddMoneyEntity = new tAddMoneyEntity(GetDataTable(new KeyValuePair<string, object>(tAddMoneyEntity.FieldId, id)));
			return tAddMoneyEntity;
		}
		#endregion

		#region public tAddMoneyEntity GetEntityByCode(string code) 编号实体
		/// <summary>
		/// 编号实体
		/// </summary>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>   
		public tAddMoneyEntity GetEntityByCode(string code)
		{
			tAddMoneyEntity tAddMoneyEntity = new tAddMoneyEntity(GetDataTable(new KeyValuePair<string, object>(tAddMoneyEntity.FieldCode, code)));
			return tAddMoneyEntity;
		}
		#endregion

		#region public string AddEntity(tAddMoneyEntity tAddMoneyEntity) 增加
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tAddMoneyEntity">实体变量</param>
		/// <returns>主键</returns>
		public string AddEntity(tAddMoneyEntity tAddMoneyEntity)
		{
			// Stays empty unless a key is fetched from the sequence manager or returned by
			// EndInsert, so the method returns an empty string whenever the key comes from the
			// entity or from a database sequence expression.
			string maxId = string.Empty;

			// A missing or zero SortCode is filled from BaseClass.GetSequence for this table.
			if (tAddMoneyEntity.SortCode == null || tAddMoneyEntity.SortCode == 0)
			{
				tAddMoneyEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}

			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tAddMoneyEntity.FieldId);
			// With Identity false, the entity's Id is written as given; nothing in this branch
			// generates one.
			if (!Identity)
			{
				sqlBuilder.SetValue(tAddMoneyEntity.FieldId,tAddMoneyEntity.Id);
			}
			else
			{
				// With Identity set and ReturnId false on Oracle or SQL Server, the key is left to
				// a sequence named SEQ_ plus the upper-cased table name; a table called tAddMoney
				// gives SEQ_TADDMONEY.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_TADDMONEY on SQL
				// Server.
				if (ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tAddMoneyEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tAddMoneyEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					// With Identity and ReturnId on Oracle or SQL Server, a null Id is replaced by
					// the next value from BaseSequenceManager, which is both stored on the entity
					// and returned; a preset Id is written, but maxId stays empty. Other database
					// types under Identity write no Id column here.
					if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						if (tAddMoneyEntity.Id == null)
						{
							if (string.IsNullOrEmpty(maxId))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
								maxId = baseSequenceManager.GetSequence(CurrentTableName);
							}
							// int.Parse throws if the sequence value is not an integer.
							tAddMoneyEntity.Id = int.Parse(maxId);
						}
						sqlBuilder.SetValue(tAddMoneyEntity.FieldId, tAddMoneyEntity.Id);
					}
				}
			}
			// Data columns come first, then the audit columns: user id and name only when UserInfo
			// is set, and the created and modified times always from the database clock.
			SetEntity(sqlBuilder, tAddMoneyEntity);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tAddMoneyEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(tAddMoneyEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tAddMoneyEntity.FieldCreateOn);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tAddMoneyEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tAddMoneyEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tAddMoneyEntity.FieldModifiedOn);
			// Access and SQLite with Identity read the generated key from EndInsert's result,
			// converted to a string.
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

		#region public int UpdateEntity(tAddMoneyEntity tAddMoneyEntity) 更新
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="tAddMoneyEntity">实体变量</param>
		/// <returns>影响行数</returns>
		public int UpdateEntity(tAddMoneyEntity tAddMoneyEntity)
		{
			// An update needs no key flags, because the key appears only in the WHERE clause.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			// Rewrites every SetEntity column plus the modified audit fields; the create fields
			// keep their stored values.
			SetEntity(sqlBuilder, tAddMoneyEntity);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tAddMoneyEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tAddMoneyEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tAddMoneyEntity.FieldModifiedOn);
			// Matches on Id alone; the returned affected row count is 0 when no row has that Id.
			sqlBuilder.SetWhere(tAddMoneyEntity.FieldId,tAddMoneyEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// Data columns shared by insert and update; Id and the audit columns are handled by the
		/// callers, so a new data column must be added here to be saved by either.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tAddMoneyEntity tAddMoneyEntity)
		{
			sqlBuilder.SetValue(tAddMoneyEntity.FieldCode, tAddMoneyEntity.Code);
			sqlBuilder.SetValue(tAddMoneyEntity.FieldName, tAddMoneyEntity.Name);
			sqlBuilder.SetValue(tAddMoneyEntity.FieldChargeMoney, tAddMoneyEntity.ChargeMoney);
			sqlBuilder.SetValue(tAddMoneyEntity.FieldExtraMoney, tAddMoneyEntity.ExtraMoney);
			sqlBuilder.SetValue(tAddMoneyEntity.FieldAddType, tAddMoneyEntity.AddType);
			sqlBuilder.SetValue(tAddMoneyEntity.FieldSortCode, tAddMoneyEntity.SortCode);
			sqlBuilder.SetValue(tAddMoneyEntity.FieldEnabled, tAddMoneyEntity.Enabled);
			sqlBuilder.SetValue(tAddMoneyEntity.FieldDeletionStateCode, tAddMoneyEntity.DeletionStateCode);
			sqlBuilder.SetValue(tAddMoneyEntity.FieldDescription, tAddMoneyEntity.Description);
		}
		#endregion

		#region public int Delete(int id) 删除
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="id">主键</param>
		/// <returns>影响行数</returns>
		public int Delete(int id)
		{
			// Deletes by the integer Id through the base manager's key-value Delete.
			return Delete(new KeyValuePair<string, object>(tAddMoneyEntity.FieldId, id));
		}
		#endregion
		
		/// <summary>
		/// 取得更新的日志描述
		/// </summary>
		/// <param name="newEntity"></param>
		/// <returns></returns>
		public string GetUpdateLog(tAddMoneyEntity newEntity)
		{
			// Reads the stored row before comparing, so call this before saving newEntity;
			// newEntity.Id must be set, because its text goes through int.Parse in GetEntity.
			tAddMoneyEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder stringBuilder = new StringBuilder();
			if (oldEntity.GetType() == newEntity.GetType())
			{
				// Each public property is passed to BuildUpdateLog only when Equals reports a
				// difference between the stored and the new entity.
				if (!oldEntity.Equals(newEntity))
				{
					PropertyInfo[] propertyInfoArray = typeof(tAddMoneyEntity).GetProperties();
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
			// The new entity only maps the key to its display name; the old value is read from the
			// stored row by GetProperty.
			tAddMoneyEntity tAddMoneyEntity = new tAddMoneyEntity();
			object oldValue = GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, tAddMoneyEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		/// <summary>
		/// 取得更新的日志描述
		/// </summary>
		/// <param name="id">主键</param>
		/// <param name="parameters">更新的参数</param>
		/// <returns></returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// id goes through int.Parse inside GetEntity, and each parameter.Key must be an exact
			// property name, because Type.GetProperty returns null for unknown names and GetValue
			// is then called on null and throws.
			tAddMoneyEntity tAddMoneyEntity = GetEntity(id);
			StringBuilder stringBuilder = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				object oldValue = tAddMoneyEntity.GetType().GetProperty(parameter.Key).GetValue(tAddMoneyEntity, null);
				object newValue = parameter.Value;
				stringBuilder.Append(BuildUpdateLog(parameter.Key, tAddMoneyEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return stringBuilder.ToString();
		}
	} //end
}
