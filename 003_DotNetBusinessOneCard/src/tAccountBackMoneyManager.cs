/*
 * Reads and writes rows of the account back-money table through the shared manager base, mapping
 * tAccountBackMoneyEntity properties to columns. Inserts and updates both go through SQLBuilder.
 * AddEntity or UpdateEntity opens the statement, and SetEntity fills the business columns. The
 * calling method then adds creator or modifier fields from UserInfo and the timestamp columns, and
 * ends the statement. The Identity and ReturnId flags on the instance decide how AddEntity
 * produces the primary key for each database type and whether it returns it. The GetUpdateLog
 * overloads load the stored values and pass old and new pairs to BuildUpdateLog to build a change
 * description.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tAccountBackMoney
	/// tAccountBackMoneyBLL 的摘要说明。
	/// </summary>
	public class tAccountBackMoneyManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public tAccountBackMoneyManager()
		{
			// Sets the default table name and the "Id" primary key. Every constructor except the
			// one taking only a table name reaches this step through this() chaining.
			base.CurrentTableName = tAccountBackMoneyEntity.TableName;
			this.PrimaryKey = "Id";
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="tableName">表名</param>
		public tAccountBackMoneyManager(string tableName)
		{
			// Only the table name is set here. This constructor does not chain to the
			// parameterless one, so it does not assign PrimaryKey.
			base.CurrentTableName = tableName;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库连接</param>
		public tAccountBackMoneyManager(IDbHelper dbHelper)
			: this()
		{
			base.DbHelper = dbHelper;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		public tAccountBackMoneyManager(BaseUserInfo userInfo)
			: this()
		{
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库连接</param>
		/// <param name="userInfo">用户信息</param>
		public tAccountBackMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo)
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
		public tAccountBackMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			// Runs after the chained constructors, so this table name replaces the default one set
			// by the parameterless constructor.
			base.CurrentTableName = tableName;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库连接</param>
		/// <param name="userInfo">用户信息</param>
		/// <param name="dtOptionInfo">系统参数</param>
		public tAccountBackMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		#region public string Add(tAccountBackMoneyEntity tAccountBackMoneyEntity)
		/// <summary>
		/// 记录添加
		/// </summary>
		/// <param name="tAccountBackMoneyEntity">tAccountBackMoney实体</param>
		public string Add(tAccountBackMoneyEntity tAccountBackMoneyEntity)
		{
			return AddEntity(tAccountBackMoneyEntity);
		}

		/// <summary>
		/// 记录添加
		/// </summary>
		/// <param name="tAccountBackMoneyEntity">tAccountBackMoney实体</param>
		/// <param name="identity">是否自动增长</param>
		/// <param name="returnId">返回主键</param>
		public string Add(tAccountBackMoneyEntity tAccountBackMoneyEntity, bool identity, bool returnId)
		{
			// These flags stay on the manager after the call, so later Add(entity) calls on the
			// same instance keep them. For example, after Add(e, true, false), a plain Add(e2)
			// also inserts with identity on and ReturnId off.
			this.Identity = identity;
			this.ReturnId = returnId;
			return AddEntity(tAccountBackMoneyEntity);
		}
		#endregion

		#region public int Update(tAccountBackMoneyEntity tAccountBackMoneyEntity)
		/// <summary>
		/// 记录更新
		/// </summary>
		/// <param name="tAccountBackMoneyEntity">tAccountBackMoney实体</param>
		public int Update(tAccountBackMoneyEntity tAccountBackMoneyEntity)
		{
			return UpdateEntity(tAccountBackMoneyEntity);
		}
		#endregion

		#region public tAccountBackMoneyEntity GetEntity(string Id)
		/// <summary>
		/// 取得tAccountBackMoney实体类
		/// </summary>
		/// <param name="id">key</param>
		/// <returns></returns>
		public tAccountBackMoneyEntity GetEntity(string id)
		{
			// int.Parse throws FormatException for non-numeric text and ArgumentNullException for
			// null, so callers must pass a numeric key.
			return GetEntity(int.Parse(id));
		}
		#endregion

		#region public tAccountBackMoneyEntity GetEntity(int id)
		/// <summary>
		/// 取得tAccountBackMoney实体类
		/// </summary>
		/// <param name="id">主键</param>
		/// <returns></returns>
		public tAccountBackMoneyEntity GetEntity(int id)
		{
			// Filters the table on the Id column and hands the resulting DataTable to the entity
			// constructor, which fills the returned object.
			tAccountBackMoneyEntity tAccountBackMoneyEntity = new tAccountBackMoneyEntity(GetDataTable(new KeyValuePair<string,object>(tAccountBackMoneyEntity.FieldId, id)));
			return tAccountBackMoneyEntity;
		}
		#endregion

		#region public tAccountBackMoneyEntity GetEntityByCode(string code)
		/// <summary>
		/// 通过代码取得tAccountBackMoney实体类
		/// </summary>
		/// <param name="code">代码</param>
		/// <returns></returns>
		public tAccountBackMoneyEntity GetEntityByCode(string code)
		{
			// Same lookup as GetEntity, but filtered on the Code column instead of the key.
			tAccountBackMoneyEntity tAccountBackMoneyEntity = new tAccountBackMoneyEntity(GetDataTable(new KeyValuePair<string,object>(tAccountBackMoneyEntity.FieldCode, code)));
			return tAccountBackMoneyEntity;
		}
		#endregion

		#region public string AddEntity(tAccountBackMoneyEntity tAccountBackMoneyEntity)
		/// <summary>
		/// 添加记录
		/// </summary>
		/// <param name="tAccountBackMoneyEntity">tAccountBackMoney实体</param>
		/// <returns></returns>
		public string AddEntity(tAccountBackMoneyEntity tAccountBackMoneyEntity)
		{
			// id is the return value. It stays empty unless a sequence value is fetched for Oracle
			// or Dm, or the insert returns a key for SQL Server or MySQL.
			string id = string.Empty;
			// A null or zero SortCode is replaced with the next sequence value for this table
			// before the row is built, so SetEntity writes the filled-in value.
			if (tAccountBackMoneyEntity.SortCode == null || tAccountBackMoneyEntity.SortCode == 0)
			{
				tAccountBackMoneyEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}
		
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			
			sqlBuilder.BeginInsert(base.CurrentTableName, tAccountBackMoneyEntity.FieldId);


			// With Identity off, the caller supplies the key and the entity's Id is written
			// unchanged.
			if (!this.Identity)
			{

				sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldId, tAccountBackMoneyEntity.Id);
			}
			else
			{
				 // 是否需要返回新建记录ID
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
				{
					// With Identity on and ReturnId off on Oracle or Dm, the key is computed
					// inside the INSERT from a sequence named SEQ_ plus the upper-cased table
					// name, and id stays empty. For a table named t_Account, the Oracle formula
					// would be SEQ_T_ACCOUNT.NEXTVAL.
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						// Oracle进行自增长处理
						sqlBuilder.SetFormula(tAccountBackMoneyEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (this.DbHelper.CurrentDbType == CurrentDbType.Dm)
					{
						sqlBuilder.SetFormula(tAccountBackMoneyEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
					}
				}
				else
				{
					// Reached when ReturnId is on or the database is neither Oracle nor Dm. Only
					// Oracle and Dm set the key in this branch; other databases leave the Id
					// column out of the insert.
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
					{
						if (tAccountBackMoneyEntity.Id == null)
						{
							if (string.IsNullOrEmpty(id))
							{
								// An entity without an Id gets the next value from
								// BaseSequenceManager, parsed to int. The key is therefore known
								// before the insert, and that same text is what the method
								// returns.
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								id = sequenceManager.GetSequence(base.CurrentTableName);
							}
							tAccountBackMoneyEntity.Id = int.Parse(id);
						}
						// A preset Id is written unchanged, and in that case id remains empty.
						sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldId, tAccountBackMoneyEntity.Id);
					}
				}
			}
			// SetEntity is shared with UpdateEntity, so a column mapped there is written by both
			// inserts and updates.
			SetEntity(sqlBuilder, tAccountBackMoneyEntity);

			// Creator and modifier columns are filled only when a user is attached. The CreateOn
			// and ModifiedOn columns are set through SetDBNow in every case.
			if (this.UserInfo != null)
			{
				 //插入创建人
				sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tAccountBackMoneyEntity.FieldCreateOn);

			 // 插入修改人
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tAccountBackMoneyEntity.FieldModifiedOn);
			// For SQL Server and MySQL with Identity on, the value EndInsert returns becomes the
			// returned id. In every other case the result of EndInsert is discarded.
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				id = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			// For example, SQL Server with Identity on returns the inserted key as text. Oracle
			// with Identity and ReturnId on and no preset Id returns the fetched sequence value.
			// With Identity off, the result is an empty string.
			return id;
		}
		#endregion

		#region public int UpdateEntity(tAccountBackMoneyEntity tAccountBackMoneyEntity)
		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="tAccountBackMoneyEntity">tAccountBackMoney实体</param>
		/// <returns></returns>
		public int UpdateEntity(tAccountBackMoneyEntity tAccountBackMoneyEntity)
		{
			// Updates write every column set by SetEntity plus the modifier fields. Creator
			// columns and CreateOn are left untouched.
			int count = 0;
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(base.CurrentTableName);
			SetEntity(sqlBuilder, tAccountBackMoneyEntity);

			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tAccountBackMoneyEntity.FieldModifiedOn);
            // The row is matched on the entity's Id, and the returned count is whatever EndUpdate
            // reports.
            sqlBuilder.SetWhere(tAccountBackMoneyEntity.FieldId, tAccountBackMoneyEntity.Id);
			count = sqlBuilder.EndUpdate();
			return count;
		}
		#endregion

		#region private void SetEntity(SQLBuilder sqlBuilder, tAccountBackMoneyEntity tAccountBackMoneyEntity)
		/// <summary>
		/// 设置实体类参数
		/// tAccountBackMoneyEntity 的摘要说明。
		/// </summary>
		/// <param name="sqlBuilder">Sql语句生成器</param>
		/// <param name="tAccountBackMoneyEntity">tAccountBackMoney实体</param>
		private void SetEntity(SQLBuilder sqlBuilder, tAccountBackMoneyEntity tAccountBackMoneyEntity)
		{

            // Writes each business column from the entity. Id, creator, modifier and timestamp
            // columns are not set here, so AddEntity and UpdateEntity can set them by their own
            // rules.
            sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldName, tAccountBackMoneyEntity.Name);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldCode, tAccountBackMoneyEntity.Code);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldCardNO, tAccountBackMoneyEntity.CardNO);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldOrderno, tAccountBackMoneyEntity.Orderno);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldKInd_No, tAccountBackMoneyEntity.KInd_No);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldAccountID, tAccountBackMoneyEntity.AccountID);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldBackMoney, tAccountBackMoneyEntity.BackMoney);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldOrdernoIN, tAccountBackMoneyEntity.OrdernoIN);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldState, tAccountBackMoneyEntity.State);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldOrdernoOut, tAccountBackMoneyEntity.OrdernoOut);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldAuditBy, tAccountBackMoneyEntity.AuditBy);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldAuditUserID, tAccountBackMoneyEntity.AuditUserID);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldAuditTime, tAccountBackMoneyEntity.AuditTime);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldEnabled, tAccountBackMoneyEntity.Enabled);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldDeletionStateCode, tAccountBackMoneyEntity.DeletionStateCode);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldSortCode, tAccountBackMoneyEntity.SortCode);
			sqlBuilder.SetValue(tAccountBackMoneyEntity.FieldDescription, tAccountBackMoneyEntity.Description);
		}
		#endregion

		#region public int Delete(int id)
		/// <summary>
		/// 从数据库中去除指定tAccountBackMoney实体
		/// </summary>
		/// <param name="id">key</param>
		/// <returns>影响行数</returns>
		public int Delete(int id)
		{
			// Wraps the key in a one-element pair array for the base Delete overload, which
			// returns the affected row count.
			return Delete(new KeyValuePair<string, object>[] { 
                new KeyValuePair<string, object>(tAccountBackMoneyEntity.FieldId, id) });
		}
		#endregion

		#region public string GetUpdateLog(tAccountBackMoneyEntity newEntity)
		/// <summary>
		/// 取得更新日志
		/// </summary>
		public string GetUpdateLog(tAccountBackMoneyEntity newEntity)
		{
			// Reloads the stored row by Id, so newEntity.Id must be set. Its text form is parsed
			// back to int by GetEntity(string).
			tAccountBackMoneyEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder sbResult = new StringBuilder();
			// The log is built only when the two instances are not Equals. Each public property of
			// the entity then adds whatever BuildUpdateLog returns for its old and new value, in
			// the order reflection lists them.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				PropertyInfo[] properties = typeof(tAccountBackMoneyEntity).GetProperties();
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
			// The blank entity is used only to map the key to a display name. The stored value is
			// read through GetProperty with the row id and the key.
			tAccountBackMoneyEntity oldEntity = new tAccountBackMoneyEntity();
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
			// Each key must be a property name of the entity because it is looked up by
			// reflection. An unknown name makes GetProperty return null, and the GetValue call
			// then throws NullReferenceException.
			tAccountBackMoneyEntity oldEntity = GetEntity(id);
			StringBuilder sbResult = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newValue = parameter.Value;
				sbResult.Append(base.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return sbResult.ToString();
		}
		#endregion

	}
}
