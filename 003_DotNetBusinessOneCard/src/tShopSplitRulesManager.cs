/*
 * Stores, reads, deletes and audits rows of the shop split rules table through BaseManager and
 * SQLBuilder. Keys are integers: the string GetEntity overload parses its argument and forwards to
 * the int one. AddEntity chooses how the key is produced from the Identity and ReturnId flags and
 * the database type. Inserts and updates share SetEntity for the business columns and add creator
 * and modifier audit columns themselves. The GetUpdateLog overloads pair stored and new values and
 * pass each pair to BuildUpdateLog.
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
	/// tShopSplitRulesManager
	/// </summary>
	public class tShopSplitRulesManager : BaseManager, IBaseManager
	{
		#region 构造函数

		/// <summary>
		/// Identity comes from the entity's keyIsIdentity flag and is what AddEntity uses unless
		/// the three-argument Add replaces it.
		/// </summary>
		public tShopSplitRulesManager()
		{
			this.CurrentTableName = tShopSplitRulesEntity.TableName;
			this.PrimaryKey = "Id";
			this.Identity = tShopSplitRulesEntity.keyIsIdentity;
		}

		/// <summary>
		/// Targets a caller-chosen table with the same key settings; it does not chain to the
		/// default constructor.
		/// </summary>
		public tShopSplitRulesManager(string tableName)
		{
			this.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			this.Identity = tShopSplitRulesEntity.keyIsIdentity;
		}

		public tShopSplitRulesManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}

		public tShopSplitRulesManager(BaseUserInfo userInfo) : this()
		{
			this.UserInfo = userInfo;
		}

		public tShopSplitRulesManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
		{
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// Runs the dbHelper and userInfo chain first, then replaces the table name the default
		/// constructor set.
		/// </summary>
		public tShopSplitRulesManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			this.CurrentTableName = tableName;
		}

		public tShopSplitRulesManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}

		#endregion 构造函数

		#region Add 添加一条新记录
		/// <summary>
		/// 添加一条新记录
		/// </summary>
		public string Add(tShopSplitRulesEntity tShopSplitRulesEntity)
		{
			return this.AddEntity(tShopSplitRulesEntity);
		}

		/// <summary>
		/// 添加一条新记录
		/// <param name="identity">true：使用自动增长编号添加；false：使用传入实体的Id值添加</param>
		/// <param name="returnId">true：返回新添加记录的编号；false：返回成功记录数</param>
		/// </summary>
		public string Add(tShopSplitRulesEntity tShopSplitRulesEntity, bool identity, bool returnId)
		{
			// The flags persist on the manager, so later Add(entity) calls on the same instance
			// reuse them.
			this.Identity = identity;
			this.ReturnId = returnId;

			return this.AddEntity(tShopSplitRulesEntity);
		}
		#endregion

		#region Update 修改一条记录
		/// <summary>
		/// 修改一条记录
		/// </summary>
		public int Update(tShopSplitRulesEntity tShopSplitRulesEntity)
		{
			return this.UpdateEntity(tShopSplitRulesEntity);
		}
		#endregion

		#region GetEntity 根据编号取得实体
		public tShopSplitRulesEntity GetEntity(string id)
		{
			// int.Parse throws FormatException for a non-numeric id and OverflowException outside
			// the Int32 range: "12" reads row 12, "abc" throws.
			return this.GetEntity(int.Parse(id));
		}

		public tShopSplitRulesEntity GetEntity(int id)
		{
			tShopSplitRulesEntity tShopSplitRulesEntity = new tShopSplitRulesEntity(this.GetDataTable(new KeyValuePair<string, object>(tShopSplitRulesEntity.FieldId, id)));

			return tShopSplitRulesEntity;
		}

		public tShopSplitRulesEntity GetEntityByCode(string code)
		{
			tShopSplitRulesEntity tShopSplitRulesEntity = new tShopSplitRulesEntity(this.GetDataTable(new KeyValuePair<string, object>(tShopSplitRulesEntity.FieldCode, code)));

			return tShopSplitRulesEntity;
		}
		#endregion

		#region AddEntity 从实体添加一行数据
		/// <summary>
		/// 从实体添加一条新记录
		/// </summary>
		public string AddEntity(tShopSplitRulesEntity tShopSplitRulesEntity)
		{
			string id = string.Empty;

			// A missing or zero SortCode is replaced with a value from BaseClass.GetSequence for
			// the current table.
			if (tShopSplitRulesEntity.SortCode == null || tShopSplitRulesEntity.SortCode == 0)
			{
				tShopSplitRulesEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, tShopSplitRulesEntity.FieldId);

			// 如果键值不是自动增长，由外部传入
			if (!this.Identity)
			{
				// With a caller-managed key the entity's Id is written as given; no value is
				// generated on this path.
				sqlBuilder.SetValue(tShopSplitRulesEntity.FieldId, tShopSplitRulesEntity.Id);
			}
			else
			{
				// Identity without ReturnId on Oracle or SQLite: the key is filled by a sequence
				// expression named SEQ_ plus the upper-cased table name. For a table named shop
				// this gives SEQ_SHOP.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_SHOP on SQLite. The
				// value is not fetched back, so id stays empty.
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tShopSplitRulesEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}

					if (this.DbHelper.CurrentDbType == CurrentDbType.SQLite)
					{
						sqlBuilder.SetFormula(tShopSplitRulesEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
					}
				}
				else
				{
					// When the key must be returned on Oracle or SQLite, the next sequence value
					// is fetched through BaseSequenceManager, parsed to int and written
					// explicitly, so it is known before the insert; a caller-set Id is kept and
					// skips the lookup. On SqlServer and MySql no key column is written here.
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
					{
                        if (tShopSplitRulesEntity.Id == null)
						{
							if (string.IsNullOrEmpty(id))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								id = sequenceManager.GetSequence(this.CurrentTableName);
							}
							// int.Parse throws if the sequence manager returns a non-numeric
							// string.
							tShopSplitRulesEntity.Id = int.Parse(id);
						}
						sqlBuilder.SetValue(tShopSplitRulesEntity.FieldId, tShopSplitRulesEntity.Id);
					}
				}
			}
			SetEntity(sqlBuilder, tShopSplitRulesEntity);
			if (this.UserInfo != null)
			{ 
				sqlBuilder.SetValue(tShopSplitRulesEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tShopSplitRulesEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tShopSplitRulesEntity.FieldCreateOn);
			if (this.UserInfo != null)
			{ 
				sqlBuilder.SetValue(tShopSplitRulesEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tShopSplitRulesEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tShopSplitRulesEntity.FieldModifiedOn);

			// Only on SqlServer and MySql with Identity is the value EndInsert returns taken as
			// the new key; every other path discards it.
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				id = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}

			// The result holds a key only after a sequence lookup (when Id was unset) or from the
			// SqlServer/MySql EndInsert; in every other case it is the empty string set at the
			// start.
			return id;
		}
		#endregion

		#region UpdateEntity 从实体更新一行数据
		/// <summary>
		/// 从实体更新一行记录
		/// </summary>
		public int UpdateEntity(tShopSplitRulesEntity tShopSplitRulesEntity)
		{
			// Rewrites every SetEntity column plus the modifier columns and modified time; the
			// creator columns and creation time are not touched on update.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);

			SetEntity(sqlBuilder, tShopSplitRulesEntity);

			if (this.UserInfo != null)
			{ 
				sqlBuilder.SetValue(tShopSplitRulesEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tShopSplitRulesEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tShopSplitRulesEntity.FieldModifiedOn);

			// The row is chosen by Id alone, so the entity's Id must already be set; the integer
			// from EndUpdate is what Update returns.
			sqlBuilder.SetWhere(tShopSplitRulesEntity.FieldId, tShopSplitRulesEntity.Id);

			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// tShopSplitRulesEntity
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tShopSplitRulesEntity tShopSplitRulesEntity)
		{
			// One list of the thirteen business columns shared by insert and update, so a column
			// added here reaches both statements.
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldCode, tShopSplitRulesEntity.Code);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldName, tShopSplitRulesEntity.Name);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldKindno, tShopSplitRulesEntity.Kindno);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldIsman, tShopSplitRulesEntity.Isman);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldSplitOper, tShopSplitRulesEntity.SplitOper);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldPosItem, tShopSplitRulesEntity.PosItem);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldShopid, tShopSplitRulesEntity.Shopid);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldSplittype, tShopSplitRulesEntity.Splittype);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldSplitvalue, tShopSplitRulesEntity.Splitvalue);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldEnabled, tShopSplitRulesEntity.Enabled);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldDeletionStateCode, tShopSplitRulesEntity.DeletionStateCode);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldSortCode, tShopSplitRulesEntity.SortCode);
			sqlBuilder.SetValue(tShopSplitRulesEntity.FieldDescription, tShopSplitRulesEntity.Description);
		}
		#endregion

		#region Delete 删除一条或多条记录
		/// <summary>
        /// 删除一条记录
		/// </summary>
		public int Delete(int id)
		{
			// Removes rows whose Id equals the given integer through the base key/value Delete.
			return this.Delete(new KeyValuePair<string, object>(tShopSplitRulesEntity.FieldId, id));	
		}
		#endregion

		#region 计算修改日志
		public string GetUpdateLog(tShopSplitRulesEntity newEntity)
		{
			// The key round-trips through a string and int.Parse in GetEntity, so newEntity must
			// carry a numeric Id or this call throws.
			tShopSplitRulesEntity oldEntity = this.GetEntity(newEntity.Id.ToString());

			StringBuilder updateLog = new StringBuilder();
			if (oldEntity.GetType() == newEntity.GetType())
			{
				// Only when Equals reports a difference is the property walk run, otherwise the
				// log is empty; each public property's old and new values go to BuildUpdateLog
				// with the display name from GetPropertyName, and the pieces are concatenated.
				if (!oldEntity.Equals(newEntity))
				{
                    PropertyInfo[] propertyInfo = typeof(tShopSplitRulesEntity).GetProperties();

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
            tShopSplitRulesEntity newEntity = new tShopSplitRulesEntity();

			// The old value is read from storage by id and column key; the blank entity serves
			// only to look up the display name.
			object oldValue = this.GetProperty(id, parameter.Key);
			object newValue = parameter.Value;

			return this.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
            tShopSplitRulesEntity newEntity = this.GetEntity(id);

			StringBuilder updateLog = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// parameter.Key must be an exact property name: Type.GetProperty returns null for
				// an unknown name and GetValue on it throws. Every key is compared against the one
				// row loaded by GetEntity, which also requires id to parse as an int.
				object oldValue = newEntity.GetType().GetProperty(parameter.Key).GetValue(newEntity, null);
				object newValue = parameter.Value;

                updateLog.Append(this.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}

			return updateLog.ToString();
		}
		#endregion
	}
}
