/*
 * Reads and writes rows of one table (by default tMobileBillDetailEntity.TableName) through the
 * BaseManager base class. Add and Update hand off to AddEntity and UpdateEntity, which build an
 * INSERT or UPDATE with SQLBuilder and share the column list in SetEntity. How the key column is
 * filled depends on the Identity and ReturnId instance state and on the database type reported by
 * DbHelper. The GetUpdateLog overloads compare stored values with new ones and join the text
 * produced by BuildUpdateLog. Identity and ReturnId persist on the instance, so whatever the
 * constructors or the three-argument Add set carries into later inserts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tMobileBillDetailManager
	/// 电话充值单明细
	/// </summary>
	public class tMobileBillDetailManager : BaseManager, IBaseManager
	{
		#region BaseManager 构造器方法
		/// <summary>
		/// Sets the table name, the "Id" key column and the Identity flag; the constructors taking
		/// an IDbHelper or BaseUserInfo chain here first.
		/// </summary>
		public tMobileBillDetailManager()
		{
			CurrentTableName = tMobileBillDetailEntity.TableName;
			PrimaryKey = "Id";
			Identity = tMobileBillDetailEntity.keyIsIdentity;
		}

		/// <summary>
		/// Repeats the defaults with a caller-given table name instead of chaining to this(), and
		/// leaves DbHelper and UserInfo unset.
		/// </summary>
		public tMobileBillDetailManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = tMobileBillDetailEntity.keyIsIdentity;
		}

		public tMobileBillDetailManager(IDbHelper dbHelper)
			: this()
		{
			this.DbHelper = dbHelper;
		}

		public tMobileBillDetailManager(BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}

		public tMobileBillDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			UserInfo = userInfo;
		}

		public tMobileBillDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			// Runs after the chained constructors, so this table name replaces the default set by
			// this().
			CurrentTableName = tableName;
		}

		public tMobileBillDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		#region IBaseManager 成员 新增、更新方法
		/// <summary>
		/// tMobileBillDetailManager.Add
		/// 增加
		/// </summary>
		/// <param name="tMobileBillDetailEntity">实体变量</param>
		public string Add(tMobileBillDetailEntity tMobileBillDetailEntity)
		{
			return AddEntity(tMobileBillDetailEntity);
		}

		/// <summary>
		/// Identity and ReturnId stay changed on this instance and also govern any later Add on it.
		/// </summary>
		public string Add(tMobileBillDetailEntity tMobileBillDetailEntity, bool identity, bool returnId)
		{
			Identity = identity;
			ReturnId = returnId;
			return AddEntity(tMobileBillDetailEntity);
		}


		/// <summary>
		/// tMobileBillDetailManager.Update
		/// 修改
		/// </summary>
		public int Update(tMobileBillDetailEntity tMobileBillDetailEntity)
		{
			return UpdateEntity(tMobileBillDetailEntity);
		}

		#endregion

		#region IBaseManager 成员
		/// <summary>
		/// tMobileBillDetailManager.GetEntity()
		/// 获取实体类
		/// </summary>
		public tMobileBillDetailEntity GetEntity(string id)
		{
			// int.Parse throws on null or non-numeric text, so callers must pass a valid integer
			// string.
			return GetEntity(int.Parse(id));
		}

		/// <summary>
		/// tMobileBillDetailManager.GetEntity()
		/// 获取实体类
		/// </summary>
		public tMobileBillDetailEntity GetEntity(int id)
		{
			// Queries with a single Id = id filter and builds the entity from the returned
			// DataTable.
			tMobileBillDetailEntity tMobileBillDetailEntity = new tMobileBillDetailEntity(GetDataTable(
				new KeyValuePair<string, object>(tMobileBillDetailEntity.FieldId, id)));
			return tMobileBillDetailEntity;
		}

		/// <summary>
		/// Same lookup as GetEntity, but the filter is on the Code column.
		/// </summary>
		public tMobileBillDetailEntity GetEntityByCode(string code)
		{
			tMobileBillDetailEntity tMobileBillDetailEntity = new tMobileBillDetailEntity(GetDataTable(
				new KeyValuePair<string, object>(tMobileBillDetailEntity.FieldCode, code)));
			return tMobileBillDetailEntity;
		}

		/// <summary>
		/// tMobileBillDetailEntity.AddEntity
		/// 基类实现方法 增加
		/// </summary>
		/// <param name="tMobileBillDetailEntity">实体变量</param>
		public string AddEntity(tMobileBillDetailEntity tMobileBillDetailEntity)
		{
			string identityId = string.Empty;
			// A null or zero SortCode is replaced with a value from BaseClass.GetSequence for the
			// current table; any other value is kept.
			if (tMobileBillDetailEntity.SortCode == null || tMobileBillDetailEntity.SortCode == 0)
			{
				tMobileBillDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}

			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tMobileBillDetailEntity.FieldId);
			// With Identity off, the caller's Id is written unchanged and identityId stays empty.
			if (!Identity)
			{
				sqlBuilder.SetValue(tMobileBillDetailEntity.FieldId, tMobileBillDetailEntity.Id);
			}
			else
			{
				// Identity on, ReturnId off, Oracle or SQL Server: the key comes from a database
				// sequence named after the upper-cased table, e.g. table "bill" gives
				// "SEQ_BILL.NEXTVAL " on Oracle and "NEXT VALUE FOR SEQ_BILL" on SQL Server;
				// identityId stays empty.
				if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tMobileBillDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tMobileBillDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					// Reached when ReturnId is on or the database is neither Oracle nor SQL
					// Server; for other database types no key value is written here.
					if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						// Only a null Id fetches a number from BaseSequenceManager; an Id the
						// caller already set is inserted as given and leaves identityId empty.
						if (tMobileBillDetailEntity.Id == null)
						{
							if (String.IsNullOrEmpty(identityId))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
								identityId = baseSequenceManager.GetSequence(CurrentTableName);
							}
							// int.Parse throws if the sequence text is not numeric; this same text
							// becomes the return value.
							tMobileBillDetailEntity.Id = int.Parse(identityId);
						}
						sqlBuilder.SetValue(tMobileBillDetailEntity.FieldId, tMobileBillDetailEntity.Id);
					}
				}
			}
			SetEntity(sqlBuilder, tMobileBillDetailEntity);
			// Creator fields are written only when UserInfo is set, while the creation time is
			// always taken from the database clock.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tMobileBillDetailEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(tMobileBillDetailEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tMobileBillDetailEntity.FieldCreateOn);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tMobileBillDetailEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tMobileBillDetailEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tMobileBillDetailEntity.FieldModifiedOn);
			// For Access and MySql with Identity on, the value returned by EndInsert becomes the
			// result.
			if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				identityId = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			// Empty unless a key was produced: Oracle with ReturnId on and a null Id returns the
			// sequence number, while Oracle with ReturnId off returns "".
			return identityId;
		}

		/// <summary>
		/// tMobileBillDetailEntity.UpdateEntity
		/// 基类实现方法 修改
		/// </summary>
		public int UpdateEntity(tMobileBillDetailEntity tMobileBillDetailEntity)
		{
			// Every SetEntity column is set from the entity's current values, creator fields are
			// left alone, and the row is matched only by Id.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, tMobileBillDetailEntity);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tMobileBillDetailEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tMobileBillDetailEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tMobileBillDetailEntity.FieldModifiedOn);
			sqlBuilder.SetWhere(tMobileBillDetailEntity.FieldId, tMobileBillDetailEntity.Id);

			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// Shared column list for insert and update; a column must be added here for either to
		/// write it. Id, creator and modifier columns are handled by the callers.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tMobileBillDetailEntity tMobileBillDetailEntity)
		{
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldName, tMobileBillDetailEntity.Name);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldCode, tMobileBillDetailEntity.Code);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldMainID, tMobileBillDetailEntity.MainID);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldKind_no, tMobileBillDetailEntity.Kind_no);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldMainKindno, tMobileBillDetailEntity.MainKindno);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldKind_nm, tMobileBillDetailEntity.Kind_nm);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldYajin, tMobileBillDetailEntity.Yajin);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldPrice, tMobileBillDetailEntity.Price);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldIdno, tMobileBillDetailEntity.Idno);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldIdname, tMobileBillDetailEntity.Idname);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldSalenum, tMobileBillDetailEntity.Salenum);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldTicketcount, tMobileBillDetailEntity.Ticketcount);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldSalemoney, tMobileBillDetailEntity.Salemoney);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldEnabled, tMobileBillDetailEntity.Enabled);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldDeletionStateCode, tMobileBillDetailEntity.DeletionStateCode);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldSortCode, tMobileBillDetailEntity.SortCode);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldDescription, tMobileBillDetailEntity.Description);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldTimelimitid, tMobileBillDetailEntity.Timelimitid);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldTimelimitnm, tMobileBillDetailEntity.Timelimitnm);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldOneout, tMobileBillDetailEntity.Oneout);
	        sqlBuilder.SetValue(tMobileBillDetailEntity.FieldGuigenm, tMobileBillDetailEntity.Guigenm);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldGuigeid, tMobileBillDetailEntity.Guigeid);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldCardPriceID, tMobileBillDetailEntity.CardPriceID);
	        sqlBuilder.SetValue(tMobileBillDetailEntity.FieldSaletype, tMobileBillDetailEntity.Saletype);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldSupplier, tMobileBillDetailEntity.Supplier);
			sqlBuilder.SetValue(tMobileBillDetailEntity.FieldSubject, tMobileBillDetailEntity.Subject);
            sqlBuilder.SetValue(tMobileBillDetailEntity.FieldGroupID, tMobileBillDetailEntity.GroupID);
        }
		#endregion

		/// <summary>
		/// Deletes through the base Delete with one Id = id condition.
		/// </summary>
		public int Delete(int id)
		{
			return Delete(new KeyValuePair<string, object>(tMobileBillDetailEntity.FieldId, id));
		}

		/// <summary>
		/// 写入更新日志
		/// </summary>
		/// <param name="newEntity"></param>
		/// <returns></returns>
		public string GetUpdateLog(tMobileBillDetailEntity newEntity)
		{
			// Loads the stored row through the string overload; a null Id becomes "" and int.Parse
			// then throws.
			tMobileBillDetailEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
			StringBuilder updateLog = new StringBuilder();
			// When the types match but Equals reports the two objects equal, nothing is compared
			// and the log is empty.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))//如果类型一致，并且 两个实体不相等
			{
				// Compares every public property, passing the property name, its label from
				// GetPropertyName and both values to BuildUpdateLog; the entries follow the order
				// GetProperties returns, which .NET does not guarantee.
				PropertyInfo[] entityInfo = typeof(tMobileBillDetailEntity).GetProperties();
				for (int i = 0; i < entityInfo.Length; i++)
				{
					string name = entityInfo[i].Name;
					object oldObject = entityInfo[i].GetValue(oldEntity, null);
					object newObject = entityInfo[i].GetValue(newEntity, null);
					updateLog.Append(BuildUpdateLog(entityInfo[i].Name, newEntity.GetPropertyName(name), oldObject, newObject));
				}
			}
			return updateLog.ToString();
		}

		/// <summary>
		/// 写入更新日志
		/// </summary>
		/// <param name="id">实体ID</param>
		/// <param name="parameter">要修改的字段和值</param>
		/// <returns></returns>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			// This empty entity is used only to look up the label; the old value is read by the
			// base GetProperty with the key as given.
			tMobileBillDetailEntity tMobileBillDetailEntity = new tMobileBillDetailEntity();
			object oldObject = GetProperty(id, parameter.Key);
			object newObject = parameter.Value;
			return BuildUpdateLog(parameter.Key, tMobileBillDetailEntity.GetPropertyName(parameter.Key), oldObject, newObject);
		}

		/// <summary>
		/// 写入更新日志
		/// </summary>
		/// <param name="id">实体ID</param>
		/// <param name="parameters">要修改的字段和值</param>
		/// <returns></returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// Loads the row once and reads each old value by reflection, so every key must exactly
			// match a property name, otherwise GetProperty returns null and GetValue throws.
			tMobileBillDetailEntity oldEntity = GetEntity(id);
			StringBuilder updateLog = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				object oldObject = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newObject = parameter.Value;
				updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObject, newObject));
			}
			return updateLog.ToString();
		}


	}
}
