/*
 * Stores and edits card top-up records through a generic SQL builder, and writes a text change log
 * for edits. The constructors choose the table, the database helper, the operator and the option
 * data. AddEntity and UpdateEntity both use SetEntity for the business columns, then add the
 * operator audit columns and the database timestamps. On insert, how the key is filled and what
 * comes back depends on the Identity and ReturnId flags and on the database type. The GetUpdateLog
 * overloads read the stored record first and compare it with the new values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 卡充值记录管理
	/// </summary>
	public partial class tUpMoneyManager : BaseManager, IBaseManager
	{
		
		#region 构造函数
		/// <summary>
		/// 卡充值记录管理
		/// </summary>
		public tUpMoneyManager()
		{
			CurrentTableName = tUpMoneyEntity.TableName;
			// PrimaryKey is set only here, so the constructors that chain to this one get "Id" as
			// the key column.
			PrimaryKey = "Id";
		}

		/// <summary>
		/// 卡充值记录管理
		/// </summary>
		/// <param name="tableName">表名</param>
		public tUpMoneyManager(string tableName)
		{
			// This constructor sets neither PrimaryKey nor DbHelper. A caller must provide them
			// before any query runs.
			CurrentTableName = tableName;
		}

		/// <summary>
		/// 卡充值记录管理
		/// </summary>
		/// <param name="dbHelper">数据操作</param>
		public tUpMoneyManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}

		/// <summary>
		/// 卡充值记录管理
		/// </summary>
		/// <param name="userInfo">操作员用户</param>
		public tUpMoneyManager(BaseUserInfo userInfo) : this()
		{
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// 卡充值记录管理
		/// </summary>
		/// <param name="dbHelper">数据操作</param>
		/// <param name="userInfo">操作员用户</param>
		public tUpMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
		{
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// 卡充值记录管理
		/// </summary>
		/// <param name="dbHelper">数据操作</param>
		/// <param name="userInfo">操作员用户</param>
		/// <param name="tableName">表名</param>
		public tUpMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			CurrentTableName = tableName;
		}
		
		/// <summary>
		/// 卡充值记录管理
		/// </summary>
		/// <param name="dbHelper">数据操作</param>
		/// <param name="userInfo">操作员用户</param>
		/// <param name="dtOptionInfo">选项表数据</param>
		public tUpMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}

		#endregion
		
		#region 类名:BaseManager
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tUpMoneyEntity">实体变量</param>
		/// <returns>新ID</returns>
		public string Add(tUpMoneyEntity tUpMoneyEntity)
		{
			return AddEntity(tUpMoneyEntity);
		}
		
		/// <summary>
		/// 增加(Id自动增长时)
		/// </summary>
		/// <param name="tUpMoneyEntity">实体变量</param>
		/// <param name="identity">Id自动增长时</param>
		/// <param name="returnId">返回Id或影响行数 true:返回Id; false:返回影响行数;</param>
		/// <returns>新ID或影响行数</returns>
		public string Add(tUpMoneyEntity tUpMoneyEntity, bool identity, bool returnId)
		{
			// These flags stay on the manager. Later Add calls without these arguments reuse them.
			this.Identity = identity;
			this.ReturnId = returnId;
			return AddEntity(tUpMoneyEntity);
		}
		
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="tUpMoneyEntity">实体变量</param>
		/// <returns>影响行数</returns>
		public int Update(tUpMoneyEntity tUpMoneyEntity)
		{
			return UpdateEntity(tUpMoneyEntity);
		}
				/// <summary>
		/// 取得卡充值记录实体
		/// </summary>
		/// <param name="id">表主键</param>
		/// <returns>卡充值记录实体</returns>
		public tUpMoneyEntity GetEntity(string id)
		{
			// The id must be an integer string. Otherwise int.Parse throws a FormatException
			// before any query runs.
			return GetEntity(int.Parse(id));
		}
				
		/// <summary>
		/// 取得卡充值记录实体
		/// </summary>
		/// <param name="id">Id</param>
		/// <returns>卡充值记录实体</returns>
		public tUpMoneyEntity GetEntity(int id)
		{
			// The row is looked up by Id through the base GetDataTable with a single key-value
			// condition.
			tUpMoneyEntity tUpMoneyEntity = new tUpMoneyEntity(this.GetDataTable(new KeyValuePair<string, object>(tUpMoneyEntity.FieldId, id), 0));
			return tUpMoneyEntity;
		}
		
		/// <summary>
		/// 取得卡充值记录实体
		/// </summary>
		/// <param name="code">代码</param>
		/// <returns>卡充值记录实体</returns>
		public tUpMoneyEntity GetEntityByCode(string code)
		{
			// This uses the same lookup as GetEntity(int), but on the Code column, so a code
			// matched by more than one row still yields one entity.
			tUpMoneyEntity tUpMoneyEntity = new tUpMoneyEntity(this.GetDataTable(new KeyValuePair<string, object>(tUpMoneyEntity.FieldCode, code), 0));
			return tUpMoneyEntity;
		}
		#endregion
				
		#region 方法
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tUpMoneyEntity">卡充值记录实体</param>
		/// <returns>返回Id或影响行数</returns>
		public string AddEntity(tUpMoneyEntity tUpMoneyEntity)
		{
			string newId = string.Empty;
			
			// 排序码
			if (tUpMoneyEntity.SortCode == null || tUpMoneyEntity.SortCode == 0)
			{
				tUpMoneyEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}
		
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, tUpMoneyEntity.FieldId);
			// Identity
			if (this.Identity == false)
			{
				// With Identity off, the caller's Id is written as it is, and no value is read
				// back, so the method returns an empty string.
				sqlBuilder.SetValue(tUpMoneyEntity.FieldId, tUpMoneyEntity.Id);
			}
			else
			{
				// 数据库触发器的Oracle返回Id
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						// For a table named "tUpMoney" this adds the formula SEQ_TUPMONEY.NEXTVAL,
						// so the database draws the key itself.
						sqlBuilder.SetFormula(tUpMoneyEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tUpMoneyEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
					}
				}
				else
				{
					// Here ReturnId is true, or the database is neither Oracle nor SQL Server. For
					// MySQL nothing is set on Id, and the key comes from the column's
					// auto-increment.
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						// An Id the caller supplied is kept. Only a null Id gets a new value from
						// the sequence manager.
						if (tUpMoneyEntity.Id == null)
						{
							if (string.IsNullOrEmpty(newId))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								newId = sequenceManager.GetSequence(this.CurrentTableName);
							}
							// The sequence value must parse as an int. The entity keeps this Id
							// after the call.
							tUpMoneyEntity.Id =int.Parse(newId);
						}
						sqlBuilder.SetValue(tUpMoneyEntity.FieldId, tUpMoneyEntity.Id);
					}
				}
			}
			SetEntity(sqlBuilder, tUpMoneyEntity);
			// 创建者
			if (this.UserInfo != null)
			{
				// With no UserInfo the creator columns are left out. The creation time is still
				// set by the database clock.
				sqlBuilder.SetValue(tUpMoneyEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tUpMoneyEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tUpMoneyEntity.FieldCreateOn);
			// 修改者
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tUpMoneyEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tUpMoneyEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tUpMoneyEntity.FieldModifiedOn);
			
			// Identity 开启，且返回Id
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				newId = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			return newId;
		}
		
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="tUpMoneyEntity">卡充值记录实体</param>
		/// <returns>影响行数</returns>
		public int UpdateEntity(tUpMoneyEntity tUpMoneyEntity)
		{
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			// The update uses the same ten columns as the insert. The creator fields are never
			// touched, so the creation audit survives edits.
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, tUpMoneyEntity);
			// 修改者
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tUpMoneyEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tUpMoneyEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tUpMoneyEntity.FieldModifiedOn);
			// Exactly one row is targeted, by the entity's Id. If Id matches no row, EndUpdate's
			// count is returned as it comes back.
			sqlBuilder.SetWhere(tUpMoneyEntity.FieldId, tUpMoneyEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		
		/// <summary>
		/// The insert and update paths share this method, so both write the same business columns
		/// from the entity. A column added here reaches both paths.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tUpMoneyEntity tUpMoneyEntity)
		{
			sqlBuilder.SetValue(tUpMoneyEntity.FieldName, tUpMoneyEntity.Name);
			sqlBuilder.SetValue(tUpMoneyEntity.FieldCode, tUpMoneyEntity.Code);
			sqlBuilder.SetValue(tUpMoneyEntity.FieldUpMoneyPeople, tUpMoneyEntity.UpMoneyPeople);
			sqlBuilder.SetValue(tUpMoneyEntity.FieldUpMoneyDate, tUpMoneyEntity.UpMoneyDate);
			sqlBuilder.SetValue(tUpMoneyEntity.FieldMoney, tUpMoneyEntity.Money);
			sqlBuilder.SetValue(tUpMoneyEntity.FieldOperatorID, tUpMoneyEntity.OperatorID);
			sqlBuilder.SetValue(tUpMoneyEntity.FieldEnabled, tUpMoneyEntity.Enabled);
			sqlBuilder.SetValue(tUpMoneyEntity.FieldDeletionStateCode, tUpMoneyEntity.DeletionStateCode);
			sqlBuilder.SetValue(tUpMoneyEntity.FieldSortCode, tUpMoneyEntity.SortCode);
			sqlBuilder.SetValue(tUpMoneyEntity.FieldDescription, tUpMoneyEntity.Description);
		}
		
		/// <summary>
		/// 删除卡充值记录信息
		/// </summary>
        /// <returns>删除是否成功</returns>
		public int Delete(int id)
		{
			// The row is deleted by Id through the base Delete. The result is the int count it
			// returns, not a true or false flag.
			return Delete(new KeyValuePair<string, object>(tUpMoneyEntity.FieldId, id));
		}
		#endregion
		#region 取得日志
		/// <summary>
		/// 取得更新日志
		/// </summary>
		/// <param name="newEntity">新卡充值记录实体</param>
		/// <returns>日志</returns>
		public string GetUpdateLog(tUpMoneyEntity newEntity)
		{
			// The current row is loaded by newEntity.Id, which must be set and numeric for
			// GetEntity(string) to parse it.
			tUpMoneyEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
			System.Text.StringBuilder updateLog = new System.Text.StringBuilder();
			// A log is built only when the stored entity and the new one differ by Equals.
			// Otherwise the empty string is returned.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				// Every public property of the entity is passed to BuildUpdateLog, together with
				// its display name from GetPropertyName.
				System.Reflection.PropertyInfo[] properties = typeof(tUpMoneyEntity).GetProperties();
				for (int i = 0; i < properties.Length; i++)
				{
					object oldValue = properties[i].GetValue(oldEntity, null);
					object newValue = properties[i].GetValue(newEntity, null);
					updateLog.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
				}
			}
			return updateLog.ToString();
		}
		/// <summary>
		/// 取得更新日志
		/// </summary>
		/// <param name="id">主键</param>
		/// <param name="parameter">更新的参数(KeyValuePair)</param>
		/// <returns>日志</returns>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			// This fresh instance is used only to look up the display name for the key.
			tUpMoneyEntity tUpMoneyEntity = new tUpMoneyEntity();
			// The old value is read from storage for one column through the base GetProperty,
			// without loading the whole entity.
			object oldValue = this.GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return this.BuildUpdateLog(parameter.Key, tUpMoneyEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		/// <summary>
		/// 取得更新日志
		/// </summary>
		/// <param name="id">主键</param>
		/// <param name="parameters">更新的参数(KeyValuePair)</param>
		/// <returns>日志</returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			tUpMoneyEntity oldEntity = this.GetEntity(id);
			System.Text.StringBuilder updateLog = new System.Text.StringBuilder();
			foreach(KeyValuePair<string, object> item in parameters)
			{
				// Each key must match a property name of the entity exactly. Otherwise GetProperty
				// returns null and the GetValue call throws.
				object oldValue = oldEntity.GetType().GetProperty(item.Key).GetValue(oldEntity, null);
				object newValue = item.Value;
				updateLog.Append(this.BuildUpdateLog(item.Key, oldEntity.GetPropertyName(item.Key), oldValue, newValue));
			}
			// The pieces are joined in the order of the parameters list. An empty list gives an
			// empty string.
			return updateLog.ToString();
		}
		#endregion
	}
}
