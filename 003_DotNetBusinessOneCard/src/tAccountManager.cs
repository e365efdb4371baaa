/*
 * Reads and writes rows of the account table through the shared manager base, mapping
 * tAccountEntity properties such as MoneyInBL, MoneyOutBL and CanMoneyOut to columns. AddEntity
 * and UpdateEntity build statements with SQLBuilder. Both call SetEntity for the business columns,
 * then add user and timestamp columns before ending the statement. The Identity and ReturnId
 * flags, which the three-argument Add sets and keeps on the instance, decide per database type how
 * the new key is produced and whether AddEntity returns it. The GetUpdateLog overloads compare
 * stored and new values and collect BuildUpdateLog output.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// t_Account
	/// tAccountBLL 的摘要说明。
	/// </summary>
	public class tAccountManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public tAccountManager()
		{
			// The default table name and the "Id" key come from here. All constructors except the
			// table-name-only one reach it through chaining.
			base.CurrentTableName = tAccountEntity.TableName;
			this.PrimaryKey = "Id";
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="tableName">表名</param>
		public tAccountManager(string tableName)
		{
			// Does not chain to the parameterless constructor, so PrimaryKey is not assigned by
			// this constructor.
			base.CurrentTableName = tableName;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库连接</param>
		public tAccountManager(IDbHelper dbHelper)
			: this()
		{
			base.DbHelper = dbHelper;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		public tAccountManager(BaseUserInfo userInfo)
			: this()
		{
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库连接</param>
		/// <param name="userInfo">用户信息</param>
		public tAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库连接</param>
		/// <param name="userInfo">用户信息</param>
		/// <param name="tableName">表名</param>
		public tAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			// Runs last in the chain, so this table name overrides the entity's default.
			base.CurrentTableName = tableName;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库连接</param>
		/// <param name="userInfo">用户信息</param>
		/// <param name="dtOptionInfo">系统参数</param>
		public tAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		#region public string Add(tAccountEntity tAccountEntity)
		/// <summary>
		/// 记录添加
		/// </summary>
		/// <param name="tAccountEntity">账户表实体</param>
		public string Add(tAccountEntity tAccountEntity)
		{
			return AddEntity(tAccountEntity);
		}

		/// <summary>
		/// 记录添加
		/// </summary>
		/// <param name="tAccountEntity">账户表实体</param>
		/// <param name="identity">是否自动增长</param>
		/// <param name="returnId">返回主键</param>
		public string Add(tAccountEntity tAccountEntity, bool identity, bool returnId)
		{
			// The flags persist on the manager, so subsequent Add(entity) calls on this instance
			// reuse them.
			this.Identity = identity;
			this.ReturnId = returnId;
			return AddEntity(tAccountEntity);
		}
		#endregion

		#region public int Update(tAccountEntity tAccountEntity)
		/// <summary>
		/// 记录更新
		/// </summary>
		/// <param name="tAccountEntity">账户表实体</param>
		public int Update(tAccountEntity tAccountEntity)
		{
			return UpdateEntity(tAccountEntity);
		}
		#endregion

		#region public tAccountEntity GetEntity(string Id)
		/// <summary>
		/// 取得t_Account实体类
		/// </summary>
		/// <param name="id">key</param>
		/// <returns></returns>
		public tAccountEntity GetEntity(string id)
		{
			// Throws FormatException for non-numeric text and ArgumentNullException for null.
			return GetEntity(int.Parse(id));
		}
		#endregion

		#region public tAccountEntity GetEntity(int id)
		/// <summary>
		/// 取得t_Account实体类
		/// </summary>
		/// <param name="id">主键</param>
		/// <returns></returns>
		public tAccountEntity GetEntity(int id)
		{
			// The row is selected by the Id column, and the entity is built from the returned
			// DataTable.
			tAccountEntity tAccountEntity = new tAccountEntity(GetDataTable(new KeyValuePair<string,object>(tAccountEntity.FieldId, id)));
			return tAccountEntity;
		}
		#endregion

		#region public tAccountEntity GetEntityByCode(string code)
		/// <summary>
		/// 通过代码取得t_Account实体类
		/// </summary>
		/// <param name="code">代码</param>
		/// <returns></returns>
		public tAccountEntity GetEntityByCode(string code)
		{
			// Same construction as GetEntity, but filtered on the Code column.
			tAccountEntity tAccountEntity = new tAccountEntity(GetDataTable(new KeyValuePair<string,object>(tAccountEntity.FieldCode, code)));
			return tAccountEntity;
		}
		#endregion

		#region public string AddEntity(tAccountEntity tAccountEntity)
		/// <summary>
		/// 添加记录
		/// </summary>
		/// <param name="tAccountEntity">账户表实体</param>
		/// <returns></returns>
		public string AddEntity(tAccountEntity tAccountEntity)
		{
			// Returned as is. It stays empty when the key is supplied by the caller, computed
			// inside the INSERT, or preset on the entity.
			string id = string.Empty;
			// A null or zero SortCode is replaced with the table's next sequence value before
			// SetEntity writes it.
			if (tAccountEntity.SortCode == null || tAccountEntity.SortCode == 0)
			{
				tAccountEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}
		
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			
			sqlBuilder.BeginInsert(base.CurrentTableName, tAccountEntity.FieldId);


			// Identity off: the caller's Id is inserted as the key.
			if (!this.Identity)
			{

				sqlBuilder.SetValue(tAccountEntity.FieldId, tAccountEntity.Id);
			}
			else
			{
				 // 是否需要返回新建记录ID
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
				{
					// Identity on and ReturnId off on Oracle or Dm: the sequence SEQ_ plus the
					// upper-cased table name supplies the key inside the INSERT, and no id is
					// returned. For a table named t_Account, Dm would get NEXT VALUE FOR
					// SEQ_T_ACCOUNT.
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						// Oracle进行自增长处理
						sqlBuilder.SetFormula(tAccountEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (this.DbHelper.CurrentDbType == CurrentDbType.Dm)
					{
						sqlBuilder.SetFormula(tAccountEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
					}
				}
				else
				{
					// Covers ReturnId on, or databases other than Oracle and Dm. Only Oracle and
					// Dm write a key here.
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
					{
						if (tAccountEntity.Id == null)
						{
							if (string.IsNullOrEmpty(id))
							{
								// The key is fetched before inserting so it can be both written
								// and returned. A preset Id skips the fetch, and id stays empty.
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								id = sequenceManager.GetSequence(base.CurrentTableName);
							}
							tAccountEntity.Id = int.Parse(id);
						}
						sqlBuilder.SetValue(tAccountEntity.FieldId, tAccountEntity.Id);
					}
				}
			}
			// Business columns come from the same SetEntity that UpdateEntity uses.
			SetEntity(sqlBuilder, tAccountEntity);

			// User columns are written only when UserInfo is set. The timestamp columns go through
			// SetDBNow regardless.
			if (this.UserInfo != null)
			{
				 //插入创建人
				sqlBuilder.SetValue(tAccountEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tAccountEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tAccountEntity.FieldCreateOn);

			 // 插入修改人
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tAccountEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tAccountEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tAccountEntity.FieldModifiedOn);
			// Only for SQL Server and MySQL with Identity on does the EndInsert result become the
			// returned id.
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				id = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			// For example, Identity off gives an empty string, and SQL Server with Identity on
			// gives the inserted key as text.
			return id;
		}
		#endregion

		#region public int UpdateEntity(tAccountEntity tAccountEntity)
		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="tAccountEntity">账户表实体</param>
		/// <returns></returns>
		public int UpdateEntity(tAccountEntity tAccountEntity)
		{
			// Creator columns and CreateOn are not touched by an update. Only business and
			// modifier columns change.
			int count = 0;
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(base.CurrentTableName);
			SetEntity(sqlBuilder, tAccountEntity);

			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tAccountEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tAccountEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tAccountEntity.FieldModifiedOn);
            // Matches the row by the entity's Id. The returned number is what EndUpdate reports.
            sqlBuilder.SetWhere(tAccountEntity.FieldId, tAccountEntity.Id);
			count = sqlBuilder.EndUpdate();
			return count;
		}
		#endregion

		#region private void SetEntity(SQLBuilder sqlBuilder, tAccountEntity tAccountEntity)
		/// <summary>
		/// 设置实体类参数
		/// tAccountEntity 的摘要说明。
		/// </summary>
		/// <param name="sqlBuilder">Sql语句生成器</param>
		/// <param name="tAccountEntity">账户表实体</param>
		private void SetEntity(SQLBuilder sqlBuilder, tAccountEntity tAccountEntity)
		{

            // Key, creator, modifier and timestamp columns are left to the calling method so
            // inserts and updates can treat them differently.
            sqlBuilder.SetValue(tAccountEntity.FieldCode, tAccountEntity.Code);
			sqlBuilder.SetValue(tAccountEntity.FieldName, tAccountEntity.Name);
			sqlBuilder.SetValue(tAccountEntity.FieldMoneyInBL, tAccountEntity.MoneyInBL);
			sqlBuilder.SetValue(tAccountEntity.FieldMoneyOutBL, tAccountEntity.MoneyOutBL);
			sqlBuilder.SetValue(tAccountEntity.FieldCanMoneyOut, tAccountEntity.CanMoneyOut);
			sqlBuilder.SetValue(tAccountEntity.FieldEnabled, tAccountEntity.Enabled);
			sqlBuilder.SetValue(tAccountEntity.FieldDeletionStateCode, tAccountEntity.DeletionStateCode);
			sqlBuilder.SetValue(tAccountEntity.FieldSortCode, tAccountEntity.SortCode);
			sqlBuilder.SetValue(tAccountEntity.FieldDescription, tAccountEntity.Description);
			sqlBuilder.SetValue(tAccountEntity.FieldBPosBag1, tAccountEntity.BPosBag1);
			sqlBuilder.SetValue(tAccountEntity.FieldBPosBag2, tAccountEntity.BPosBag2);
		}
		#endregion

		#region public int Delete(int id)
		/// <summary>
		/// 从数据库中去除指定t_Account实体
		/// </summary>
		/// <param name="id">key</param>
		/// <returns>影响行数</returns>
		public int Delete(int id)
		{
			// Deletes through the base pair-based Delete. The result is the affected row count.
			return Delete(new KeyValuePair<string, object>[] { 
                new KeyValuePair<string, object>(tAccountEntity.FieldId, id) });
		}
		#endregion

		#region public string GetUpdateLog(tAccountEntity newEntity)
		/// <summary>
		/// 取得更新日志
		/// </summary>
		public string GetUpdateLog(tAccountEntity newEntity)
		{
			// The stored row is reloaded using newEntity.Id, which must be set and parse back to
			// int.
			tAccountEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder sbResult = new StringBuilder();
			// Each public property contributes a BuildUpdateLog entry, but only when the stored
			// and new entities are not Equals.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				PropertyInfo[] properties = typeof(tAccountEntity).GetProperties();
				for (int i = 0; i < properties.Length; i++)
				{
					object oldValue = properties[i].GetValue(oldEntity, null);
					object newValue = properties[i].GetValue(newEntity, null);
					sbResult.Append(base.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
				}
			}
			return sbResult.ToString();
		}
		#endregion

		#region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		/// <summary>
		/// 取得更新日志
		/// </summary>
		/// <param name="id">主键</param>
		/// <param name="parameter">参数</param>
		/// <returns>更新日志字符串</returns>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			// The empty entity only supplies the display name for the key. The old value comes
			// from GetProperty on the row.
			tAccountEntity oldEntity = new tAccountEntity();
			object oldValue = GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return base.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}
		#endregion

		#region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 取得更新日志
		/// </summary>
		/// <param name="id">主键</param>
		/// <param name="parameters">参数</param>
		/// <returns>更新日志字符串</returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			tAccountEntity oldEntity = GetEntity(id);
			StringBuilder sbResult = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// Keys are resolved as entity property names by reflection. A key that is not a
				// property makes GetProperty return null, and GetValue then throws
				// NullReferenceException.
				object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newValue = parameter.Value;
				sbResult.Append(base.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return sbResult.ToString();
		}
		#endregion

	}
}
