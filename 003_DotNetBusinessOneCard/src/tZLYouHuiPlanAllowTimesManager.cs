/*
 * Turns 优惠方案适用限制 entities into inserts, updates, lookups and deletes, using the DbHelper,
 * CurrentTableName and UserInfo held by the inherited BaseManager. Add and Update only forward to
 * AddEntity and UpdateEntity. Each of those starts a SQLBuilder, lets SetEntity write the shared
 * column list, adds audit columns and then runs the statement. The Identity and ReturnId flags
 * stored on the manager decide, per database type, how AddEntity fills the Id column and what it
 * returns. The GetUpdateLog overloads read the stored row and pass old and new values to
 * BuildUpdateLog to build a change text.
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
	/// tZLYouHuiPlanAllowTimes
	/// 优惠方案适用限制
	/// </summary>
	public class tZLYouHuiPlanAllowTimesManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public tZLYouHuiPlanAllowTimesManager()
		{
			// Every constructor that chains to this() starts with this table name and "Id" as
			// primary key; later overloads may replace the table name.
			CurrentTableName = tZLYouHuiPlanAllowTimesEntity.TableName;
			// 修改主键名
			PrimaryKey = "Id";
		}

		/// <summary>
		/// 构造函数
		/// </summary>
        /// <param name="tableName">表名</param>
   		public tZLYouHuiPlanAllowTimesManager(string tableName)
   		{
   			// Does not chain to this(), so PrimaryKey is not set here and DbHelper and UserInfo
   			// are not assigned.
   			CurrentTableName = tableName;
   		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库</param>
		public tZLYouHuiPlanAllowTimesManager(IDbHelper dbHelper)
			: this()
		{
			DbHelper = dbHelper;
		}

		/// <summary>
		/// 当前用户
		/// </summary>
		/// <param name="userInfo">当前用户</param>
		public tZLYouHuiPlanAllowTimesManager(BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库</param>
		/// <param name="userInfo">当前用户</param>
		public tZLYouHuiPlanAllowTimesManager(IDbHelper dbHelper, BaseUserInfo userInfo)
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
		public tZLYouHuiPlanAllowTimesManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			// Runs after this(dbHelper, userInfo) has set the default table name, so the given
			// name wins; AddEntity also derives its sequence names from it.
			CurrentTableName = tableName;
		}
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据库</param>
		/// <param name="userInfo">当前用户</param>
		/// <param name="dtOptionInfo">设置访问规则信息</param>
		public tZLYouHuiPlanAllowTimesManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			// Kept on the inherited field; no method of this class reads it.
			this.dtOptionInfo = dtOptionInfo;
		}

		#endregion

		#region Add(添加一个实体)
		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="tZLYouHuiPlanAllowTimesEntity">优惠方案适用限制</param>
		public string Add(tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity)
		{
			return AddEntity(tZLYouHuiPlanAllowTimesEntity);
		}
		
		/// <summary>
		/// 添加【主键是否自增，返回自增ID（用于返回自增ID，且自增为标识列时使用）】
		/// </summary>
		/// <param name="tZLYouHuiPlanAllowTimesEntity">优惠方案适用限制</param>
		/// <param name="identity">主键是否自增</param>
		/// <param name="returnId">返回自增ID</param>
		public string Add(tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity, bool identity, bool returnId)
		{
			// The flags stay on the manager after this call, so later calls to the one-argument
			// Add reuse them.
			this.Identity = identity;
			this.ReturnId = returnId;
			return AddEntity(tZLYouHuiPlanAllowTimesEntity);
		}
		#endregion

		#region Update(更新一个实体)
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="tZLYouHuiPlanAllowTimesEntity">优惠方案适用限制</param>
		public int Update(tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity)
		{
			return UpdateEntity(tZLYouHuiPlanAllowTimesEntity);
		}
		#endregion

		#region GetEntity(获取实体)
		/// <summary>
		/// 获取优惠方案适用限制
		/// </summary>
		/// <param name="id">表id</param>
		public tZLYouHuiPlanAllowTimesEntity GetEntity(string id)
		{
			// int.Parse throws for null or non-numeric text, so the id must be numeric text such
			// as "42".
			return GetEntity(int.Parse(id));
		}

		/// <summary>
		/// 获取优惠方案适用限制
		/// </summary>
		/// <param name="id">表id</param>
		public tZLYouHuiPlanAllowTimesEntity GetEntity(Int32 id)
		{
			// Builds the entity from the DataTable returned for rows whose Id column equals id;
			// the entity constructor decides what an empty table yields.
			tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity = new tZLYouHuiPlanAllowTimesEntity(GetDataTable(new KeyValuePair<String, Object>(tZLYouHuiPlanAllowTimesEntity.FieldId, id)));
			return tZLYouHuiPlanAllowTimesEntity;
		}

		/// <summary>
		/// 获取优惠方案适用限制
		/// </summary>
		/// <param name="code">编号</param>
		public tZLYouHuiPlanAllowTimesEntity GetEntityByCode(string code)
		{
			// Same lookup as GetEntity, but filtered on the Code column instead of Id.
			tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity = new tZLYouHuiPlanAllowTimesEntity(GetDataTable(new KeyValuePair<String, Object>(tZLYouHuiPlanAllowTimesEntity.FieldCode, code)));
			return tZLYouHuiPlanAllowTimesEntity;
		}
		#endregion

		#region AddEntity(添加优惠方案适用限制)
		/// <summary>
		/// 添加优惠方案适用限制
		/// </summary>
		/// <param name="tZLYouHuiPlanAllowTimesEntity">优惠方案适用限制</param>
		public string AddEntity(tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity)
		{
			string result = string.Empty;
			// A SortCode of null or 0 counts as unset and is replaced by BaseClass.GetSequence for
			// the current table, so an explicit 0 is never stored.
			if (tZLYouHuiPlanAllowTimesEntity.SortCode == null || tZLYouHuiPlanAllowTimesEntity.SortCode == 0)
			{
				tZLYouHuiPlanAllowTimesEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}
			// Identity and ReturnId go to the builder as well as steering the branches below.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tZLYouHuiPlanAllowTimesEntity.FieldId);
			// Without identity, the Id the caller put on the entity is written as given.
			if (this.Identity == false)
			{
				sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldId, tZLYouHuiPlanAllowTimesEntity.Id);
			}
			else
			{
				// With identity and ReturnId false on Oracle or SQL Server, the database computes
				// Id from a sequence named SEQ_ plus the upper-cased table name. For table "abc"
				// that gives SEQ_ABC.NEXTVAL on Oracle or NEXT VALUE FOR SEQ_ABC on SQL Server.
				if (this.ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tZLYouHuiPlanAllowTimesEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tZLYouHuiPlanAllowTimesEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					// Reached with ReturnId true or on other database types. Only Oracle and SQL
					// Server enter; there a missing Id is fetched from BaseSequenceManager before
					// the insert so it can be returned. On MySql or Access no Id value is set
					// here.
					if (this.Identity == true && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						if (tZLYouHuiPlanAllowTimesEntity.Id == null)
						{
							if (string.IsNullOrEmpty(result))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, this.Identity);
								result = baseSequenceManager.GetSequence(CurrentTableName);
							}
							// int.Parse throws if the sequence text is not an integer; the text
							// itself stays in result and becomes the return value.
							tZLYouHuiPlanAllowTimesEntity.Id = int.Parse(result);
						}
						sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldId, tZLYouHuiPlanAllowTimesEntity.Id);
					}
				}
			}
			// Business columns are added after the Id handling, and UpdateEntity uses the same
			// list.
			SetEntity(sqlBuilder, tZLYouHuiPlanAllowTimesEntity);
			// 创建用户主键
			if (UserInfo != null)
			{
				// Skipped when UserInfo is null; the SetDBNow timestamps below are written either
				// way.
				sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldCreateBy, UserInfo.RealName);
			}
			// 创建日期
			sqlBuilder.SetDBNow(tZLYouHuiPlanAllowTimesEntity.FieldCreateOn);
			// 修改用户主键
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldModifiedBy, UserInfo.RealName);
			}
			// 修改日期
			sqlBuilder.SetDBNow(tZLYouHuiPlanAllowTimesEntity.FieldModifiedOn);
			// Only identity inserts on MySql or Access take the new key from EndInsert's result.
			// Elsewhere result stays empty, or holds the Oracle or SQL Server sequence value
			// fetched above.
			if (this.Identity == true && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				result = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			// An empty string comes back whenever the key was supplied by the caller or produced
			// inside the statement by a sequence formula.
			return result;
		}
		#endregion

		#region UpdateEntity(更新优惠方案适用限制)
		/// <summary>
		/// 更新优惠方案适用限制
		/// </summary>
		/// <param name="tZLYouHuiPlanAllowTimesEntity">优惠方案适用限制</param>
		public int UpdateEntity(tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity)
		{
			// Built without the identity flags, since an update creates no key.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			// Writes every business column, SortCode and DeletionStateCode included, so the entity
			// must carry full current values or those columns are overwritten. Creator columns are
			// not touched.
			SetEntity(sqlBuilder, tZLYouHuiPlanAllowTimesEntity);
			// 修改用户主键
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldModifiedBy, UserInfo.RealName);
			}
			// 修改日期
			sqlBuilder.SetDBNow(tZLYouHuiPlanAllowTimesEntity.FieldModifiedOn);
			// Limits the update to the row whose Id equals the entity's Id.
			sqlBuilder.SetWhere(tZLYouHuiPlanAllowTimesEntity.FieldId, tZLYouHuiPlanAllowTimesEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		#endregion

		#region SetEntity(设置优惠方案适用限制属性值)
		/// <summary>
		/// 设置优惠方案适用限制属性
		/// </summary>
		/// <param name="sqlBuilder">SQL语句创建器</param>
		/// <param name="tZLYouHuiPlanAllowTimesEntity">优惠方案适用限制</param>
		private void SetEntity(SQLBuilder sqlBuilder, tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity)
		{
			// Columns shared by AddEntity and UpdateEntity; a column added here appears in both
			// statements.
			sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldCode, tZLYouHuiPlanAllowTimesEntity.Code);
			sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldName, tZLYouHuiPlanAllowTimesEntity.Name);
			sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldMainID, tZLYouHuiPlanAllowTimesEntity.MainID);
			sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldGoodsType, tZLYouHuiPlanAllowTimesEntity.GoodsType);
			sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldAllowTimes, tZLYouHuiPlanAllowTimesEntity.AllowTimes);
			sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldEnabled, tZLYouHuiPlanAllowTimesEntity.Enabled);
			sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldDeletionStateCode, tZLYouHuiPlanAllowTimesEntity.DeletionStateCode);
			sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldSortCode, tZLYouHuiPlanAllowTimesEntity.SortCode);
			sqlBuilder.SetValue(tZLYouHuiPlanAllowTimesEntity.FieldDescription, tZLYouHuiPlanAllowTimesEntity.Description);
		}
		#endregion

		#region Delete(删除优惠方案适用限制)
		/// <summary>
		/// 删除优惠方案适用限制。
		/// </summary>
		/// <param name="id">表id</param>
		public int Delete(int id)
		{
			// Passes an Id filter to the inherited key-value Delete.
			return Delete(new KeyValuePair<String, Object>(tZLYouHuiPlanAllowTimesEntity.FieldId, id));
		}
		#endregion

		#region GetUpdateLog(获取更新日志)
		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="newEntity">新实体</param>
		public string GetUpdateLog(tZLYouHuiPlanAllowTimesEntity newEntity)
		{
			// Loads the stored row by the new entity's Id. A null Id turns into an empty string,
			// which int.Parse rejects.
			tZLYouHuiPlanAllowTimesEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder result = new StringBuilder();
			// Nothing is logged when newEntity's runtime type is not exactly the entity class, or
			// when Equals reports the two as equal.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity)) {
				// Every public property goes to BuildUpdateLog with its display name from
				// GetPropertyName, unchanged ones included; BuildUpdateLog decides the text for
				// each.
				PropertyInfo[] properties = typeof(tZLYouHuiPlanAllowTimesEntity).GetProperties();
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
			tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity = new tZLYouHuiPlanAllowTimesEntity();
			// The old value comes from the inherited GetProperty by id and key, so the key is used
			// as a column name. The new entity only translates that key into a display name.
			Object oldValue = GetProperty(id, parameter.Key);
			Object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, tZLYouHuiPlanAllowTimesEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="id">表id</param>
		/// <param name="parameters">键值对集合</param>
		public string GetUpdateLog(string id, List<KeyValuePair<String, Object>> parameters)
		{
			// Loads the row once and compares each pair against it.
			tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity = GetEntity(id);
			StringBuilder result = new StringBuilder();
			foreach (KeyValuePair<String, Object> parameter in parameters)
			{
				// Here the key is used as a .NET property name. A key that names no public
				// property makes GetProperty return null, and the GetValue call then throws
				// NullReferenceException.
				Object oldValue = tZLYouHuiPlanAllowTimesEntity.GetType().GetProperty(parameter.Key).GetValue(tZLYouHuiPlanAllowTimesEntity, null);
				Object newValue = parameter.Value;
				result.Append(BuildUpdateLog(parameter.Key, tZLYouHuiPlanAllowTimesEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return result.ToString();
		}
		#endregion
	}
}
