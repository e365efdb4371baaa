/*
 * Reads and writes 单品优惠设置 rows through the inherited BaseManager, following the same flow as the
 * other plan managers. AddEntity and UpdateEntity each open a SQLBuilder, let SetEntity write the
 * column list (GoodsID, ZK and YHMoney among them), append audit columns and execute. How
 * AddEntity sets and returns the Id depends on the Identity and ReturnId flags and on the database
 * type. GetEntity, GetEntityByCode and Delete filter by a single column. The GetUpdateLog
 * overloads compare stored values with new ones through BuildUpdateLog.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tZLYouHuiPlanDetail
	/// 单品优惠设置
	/// </summary>
	public class tZLYouHuiPlanDetailManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public tZLYouHuiPlanDetailManager()
		{
			// Constructors that chain to this() start from this table name and an "Id" primary
			// key.
			CurrentTableName = tZLYouHuiPlanDetailEntity.TableName;
			// 修改主键名
			PrimaryKey = "Id";
		}

		/// <summary>
		/// 构造函数
		/// </summary>
        /// <param name="tableName">表名</param>
   		public tZLYouHuiPlanDetailManager(string tableName)
   		{
   			// Sets only the table name; PrimaryKey, DbHelper and UserInfo are not assigned because
   			// this() is not called.
   			CurrentTableName = tableName;
   		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库</param>
		public tZLYouHuiPlanDetailManager(IDbHelper dbHelper)
			: this()
		{
			DbHelper = dbHelper;
		}

		/// <summary>
		/// 当前用户
		/// </summary>
		/// <param name="userInfo">当前用户</param>
		public tZLYouHuiPlanDetailManager(BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库</param>
		/// <param name="userInfo">当前用户</param>
		public tZLYouHuiPlanDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			UserInfo = userInfo;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库</param>
		/// <param name="userInfo">当前用户</param>
		/// <param name="tableName">表名</param>
		public tZLYouHuiPlanDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			// Overrides the default name set by the chained constructor; sequence names in
			// AddEntity follow it.
			CurrentTableName = tableName;
		}
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库</param>
		/// <param name="userInfo">当前用户</param>
		/// <param name="dtOptionInfo">设置访问规则信息</param>
		public tZLYouHuiPlanDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			// Stored on the inherited field; nothing in this class reads it.
			this.dtOptionInfo = dtOptionInfo;
		}

		#endregion

		#region Add(添加一个实体)
		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="tZLYouHuiPlanDetailEntity">单品优惠设置</param>
		public string Add(tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity)
		{
			return AddEntity(tZLYouHuiPlanDetailEntity);
		}
		
		/// <summary>
		/// 添加【主键是否自增，返回自增ID（用于返回自增ID，且自增为标识列时使用）】
		/// </summary>
		/// <param name="tZLYouHuiPlanDetailEntity">单品优惠设置</param>
		/// <param name="identity">主键是否自增</param>
		/// <param name="returnId">返回自增ID</param>
		public string Add(tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity, bool identity, bool returnId)
		{
			// Both flags persist on the instance and affect every later AddEntity call.
			this.Identity = identity;
			this.ReturnId = returnId;
			return AddEntity(tZLYouHuiPlanDetailEntity);
		}
		#endregion

		#region Update(更新一个实体)
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="tZLYouHuiPlanDetailEntity">单品优惠设置</param>
		public int Update(tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity)
		{
			return UpdateEntity(tZLYouHuiPlanDetailEntity);
		}
		#endregion

		#region GetEntity(获取实体)
		/// <summary>
		/// 获取单品优惠设置
		/// </summary>
		/// <param name="id">表id</param>
		public tZLYouHuiPlanDetailEntity GetEntity(string id)
		{
			// Throws for null or non-numeric text because of int.Parse.
			return GetEntity(int.Parse(id));
		}

		/// <summary>
		/// 获取单品优惠设置
		/// </summary>
		/// <param name="id">表id</param>
		public tZLYouHuiPlanDetailEntity GetEntity(Int32 id)
		{
			// The entity is filled from the DataTable of rows matching the Id column.
			tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity = new tZLYouHuiPlanDetailEntity(GetDataTable(new KeyValuePair<String, Object>(tZLYouHuiPlanDetailEntity.FieldId, id)));
			return tZLYouHuiPlanDetailEntity;
		}

		/// <summary>
		/// 获取单品优惠设置
		/// </summary>
		/// <param name="code">编号</param>
		public tZLYouHuiPlanDetailEntity GetEntityByCode(string code)
		{
			// Filters on Code; the entity constructor decides which row is used if several match.
			tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity = new tZLYouHuiPlanDetailEntity(GetDataTable(new KeyValuePair<String, Object>(tZLYouHuiPlanDetailEntity.FieldCode, code)));
			return tZLYouHuiPlanDetailEntity;
		}
		#endregion

		#region AddEntity(添加单品优惠设置)
		/// <summary>
		/// 添加单品优惠设置
		/// </summary>
		/// <param name="tZLYouHuiPlanDetailEntity">单品优惠设置</param>
		public string AddEntity(tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity)
		{
			string result = string.Empty;
			// A null or 0 SortCode is treated as missing and taken from BaseClass.GetSequence for
			// the table.
			if (tZLYouHuiPlanDetailEntity.SortCode == null || tZLYouHuiPlanDetailEntity.SortCode == 0)
			{
				tZLYouHuiPlanDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tZLYouHuiPlanDetailEntity.FieldId);
			// Identity off: the entity's own Id is written.
			if (this.Identity == false)
			{
				sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldId, tZLYouHuiPlanDetailEntity.Id);
			}
			else
			{
				// Identity on, ReturnId off, Oracle or SQL Server: Id is left to a sequence
				// expression. For a table named "abc" the formula is SEQ_ABC.NEXTVAL or NEXT VALUE
				// FOR SEQ_ABC.
				if (this.ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tZLYouHuiPlanDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tZLYouHuiPlanDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					// Only Oracle or SQL Server with ReturnId on get here. When Id is null, a
					// value is taken from BaseSequenceManager, parsed into Id, and kept in result
					// to be returned. On other database types the Id column is left out.
					if (this.Identity == true && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						if (tZLYouHuiPlanDetailEntity.Id == null)
						{
							if (string.IsNullOrEmpty(result))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, this.Identity);
								result = baseSequenceManager.GetSequence(CurrentTableName);
							}
							// A non-numeric sequence string makes int.Parse throw before any SQL
							// runs.
							tZLYouHuiPlanDetailEntity.Id = int.Parse(result);
						}
						sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldId, tZLYouHuiPlanDetailEntity.Id);
					}
				}
			}
			// Same column list as UpdateEntity.
			SetEntity(sqlBuilder, tZLYouHuiPlanDetailEntity);
			// 创建用户主键
			if (UserInfo != null)
			{
				// Creator columns are written only when UserInfo is set; CreateOn and ModifiedOn
				// always use the database time.
				sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldCreateBy, UserInfo.RealName);
			}
			// 创建日期
			sqlBuilder.SetDBNow(tZLYouHuiPlanDetailEntity.FieldCreateOn);
			// 修改用户主键
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldModifiedBy, UserInfo.RealName);
			}
			// 修改日期
			sqlBuilder.SetDBNow(tZLYouHuiPlanDetailEntity.FieldModifiedOn);
			// MySql or Access identity inserts return the generated key from EndInsert. Other
			// paths return the sequence text fetched above, or an empty string.
			if (this.Identity == true && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				result = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			return result;
		}
		#endregion

		#region UpdateEntity(更新单品优惠设置)
		/// <summary>
		/// 更新单品优惠设置
		/// </summary>
		/// <param name="tZLYouHuiPlanDetailEntity">单品优惠设置</param>
		public int UpdateEntity(tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity)
		{
			// No identity flags are needed because an update generates no key.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			// Every column in SetEntity is overwritten, so a partly filled entity clears or resets
			// the fields it lacks.
			SetEntity(sqlBuilder, tZLYouHuiPlanDetailEntity);
			// 修改用户主键
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldModifiedBy, UserInfo.RealName);
			}
			// 修改日期
			sqlBuilder.SetDBNow(tZLYouHuiPlanDetailEntity.FieldModifiedOn);
			// The WHERE clause uses the entity's Id, so Id must identify the row to change.
			sqlBuilder.SetWhere(tZLYouHuiPlanDetailEntity.FieldId, tZLYouHuiPlanDetailEntity.Id);
			// Passes on the value returned by EndUpdate.
			return sqlBuilder.EndUpdate();
		}
		#endregion

		#region SetEntity(设置单品优惠设置属性值)
		/// <summary>
		/// 设置单品优惠设置属性
		/// </summary>
		/// <param name="sqlBuilder">SQL语句创建器</param>
		/// <param name="tZLYouHuiPlanDetailEntity">单品优惠设置</param>
		private void SetEntity(SQLBuilder sqlBuilder, tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity)
		{
			// One list feeds both insert and update, so a column added here is written by both.
			sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldCode, tZLYouHuiPlanDetailEntity.Code);
			sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldName, tZLYouHuiPlanDetailEntity.Name);
			sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldMainID, tZLYouHuiPlanDetailEntity.MainID);
			sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldGoodsID, tZLYouHuiPlanDetailEntity.GoodsID);
			sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldZK, tZLYouHuiPlanDetailEntity.ZK);
			sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldYHMoney, tZLYouHuiPlanDetailEntity.YHMoney);
			sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldAllowTimes, tZLYouHuiPlanDetailEntity.AllowTimes);
			sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldEnabled, tZLYouHuiPlanDetailEntity.Enabled);
			sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldDeletionStateCode, tZLYouHuiPlanDetailEntity.DeletionStateCode);
			sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldSortCode, tZLYouHuiPlanDetailEntity.SortCode);
			sqlBuilder.SetValue(tZLYouHuiPlanDetailEntity.FieldDescription, tZLYouHuiPlanDetailEntity.Description);
		}
		#endregion

		#region Delete(删除单品优惠设置)
		/// <summary>
		/// 删除单品优惠设置。
		/// </summary>
		/// <param name="id">表id</param>
		public int Delete(int id)
		{
			// Uses the inherited Delete with an Id key-value filter.
			return Delete(new KeyValuePair<String, Object>(tZLYouHuiPlanDetailEntity.FieldId, id));
		}
		#endregion

		#region GetUpdateLog(获取更新日志)
		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="newEntity">新实体</param>
		public string GetUpdateLog(tZLYouHuiPlanDetailEntity newEntity)
		{
			// The entity's Id must be set; a null Id becomes "" and int.Parse throws.
			tZLYouHuiPlanDetailEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder result = new StringBuilder();
			// Logging is skipped if the runtime types differ or Equals finds the entities equal.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity)) {
				// Iterates all public properties by reflection and hands each old and new pair to
				// BuildUpdateLog, together with the display name from GetPropertyName.
				PropertyInfo[] properties = typeof(tZLYouHuiPlanDetailEntity).GetProperties();
				for (int i = 0; i < properties.Length; i++)
				{
					Object oldValue = properties[i].GetValue(oldEntity, null);
					Object newValue = properties[i].GetValue(newEntity, null);
					result.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="id">表id</param>
		/// <param name="parameter">键值对</param>
		/// <returns></returns>
		public string GetUpdateLog(string id, KeyValuePair<String, Object> parameter)
		{
			tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity = new tZLYouHuiPlanDetailEntity();
			// The key goes to the inherited GetProperty as a column name; the blank entity only
			// supplies GetPropertyName.
			Object oldValue = GetProperty(id, parameter.Key);
			Object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, tZLYouHuiPlanDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="id">表id</param>
		/// <param name="parameters">键值对集合</param>
		public string GetUpdateLog(string id, List<KeyValuePair<String, Object>> parameters)
		{
			// The stored row is read once for all pairs.
			tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity = GetEntity(id);
			StringBuilder result = new StringBuilder();
			foreach (KeyValuePair<String, Object> parameter in parameters)
			{
				// Each key must match a public property name exactly. Otherwise GetProperty
				// returns null and GetValue throws NullReferenceException.
				Object oldValue = tZLYouHuiPlanDetailEntity.GetType().GetProperty(parameter.Key).GetValue(tZLYouHuiPlanDetailEntity, null);
				Object newValue = parameter.Value;
				result.Append(BuildUpdateLog(parameter.Key, tZLYouHuiPlanDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return result.ToString();
		}
		#endregion
	}
}
