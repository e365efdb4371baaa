/*
 * Reads and writes rows of the table named by CateringTableRcordEntity.TableName, or of a
 * caller-supplied table, by mapping CateringTableRcordEntity objects onto SQLBuilder calls through
 * BaseManager. The constructors fix the table, the "Id" primary key and the identity flag, and can
 * also attach a DbHelper, the acting UserInfo and an option table. AddEntity and UpdateEntity
 * share SetEntity for the business columns, then add audit columns from UserInfo and the database
 * time. The GetUpdateLog overloads compare stored values with new ones and join BuildUpdateLog's
 * output for each property or key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	using System;
	using System.Data;
    using System.Collections.Generic;
	using System.Data.Common;
	using System.Text;
	using System.Reflection;
	using System.ComponentModel;
	using DotNet.Utilities;

	/// <summary>
	/// CateringTableRcordManager
	/// orderRecords
	/// </summary>
	public class CateringTableRcordManager : BaseManager, IBaseManager
	{
		# region 构造函数
		
		/// <summary>
		/// Default setup against CateringTableRcordEntity.TableName with "Id" as key; the
		/// constructors taking a DbHelper or UserInfo all chain through here.
		/// </summary>
		public CateringTableRcordManager()
		{
			base.CurrentTableName = CateringTableRcordEntity.TableName;
			this.PrimaryKey = "Id";
			this.Identity = CateringTableRcordEntity.keyIsIdentity;
		}

		/// <summary>
		/// Repeats the default key and identity settings for a different table name, leaving
		/// DbHelper and UserInfo unset.
		/// </summary>
		public CateringTableRcordManager(string tableName)
		{
			base.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			this.Identity = CateringTableRcordEntity.keyIsIdentity;
		}

		public CateringTableRcordManager(IDbHelper dbHelper)
			: this()
		{
			this.DbHelper = dbHelper;
		}

		public CateringTableRcordManager(BaseUserInfo userInfo)
			: this()
		{
			this.UserInfo = userInfo;
		}

		public CateringTableRcordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// Runs the full chain first, then replaces the table name that this() assigned.
		/// </summary>
		public CateringTableRcordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			base.CurrentTableName = tableName;
		}

		public CateringTableRcordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}

		#endregion

        public string Add(CateringTableRcordEntity cateringTableRcordEntity)
		{
			return this.AddEntity(cateringTableRcordEntity);
		}

		/// <summary>
		/// Both flags are kept on the instance for later calls; AddEntity resets Identity to false
		/// before it creates the builder.
		/// </summary>
		public string Add(CateringTableRcordEntity cateringTableRcordEntity, bool identity, bool returnId)
		{
			this.Identity = identity;
			this.ReturnId = returnId;

			return this.AddEntity(cateringTableRcordEntity);
		}

		public int Update(CateringTableRcordEntity cateringTableRcordEntity)
		{
			return this.UpdateEntity(cateringTableRcordEntity);
		}

		#region 实体方法

		/// <summary>
		/// Fills the entity from the DataTable that GetDataTable returns when filtering Id by id.
		/// </summary>
		public CateringTableRcordEntity GetEntity(string id)
		{
			CateringTableRcordEntity cateringTableRcordEntity = new CateringTableRcordEntity(this.GetDataTable(new KeyValuePair<string, object>(CateringTableRcordEntity.FieldId, id)));
			return cateringTableRcordEntity;
		}
		
		/// <summary>
		/// Same as GetEntity, but the filter is on the Code column.
		/// </summary>
		public CateringTableRcordEntity GetEntityByCode(string code)
		{
			CateringTableRcordEntity cateringTableRcordEntity = new CateringTableRcordEntity(this.GetDataTable(new KeyValuePair<string, object>(CateringTableRcordEntity.FieldCode, code)));
			return cateringTableRcordEntity;
		}

		/// <summary>
		/// Inserts a record and returns its key as a string, changing the passed entity's Id and
		/// SortCode to match what was stored.
		/// </summary>
		public string AddEntity(CateringTableRcordEntity cateringTableRcordEntity)
		{
			string identityId = string.Empty;
			// Clearing Identity here sends the insert down the client-generated key path below.
			this.Identity = false;

			// SortCode is filled from BaseClass.GetSequence for this table only when it is null or
			// 0; any other value is kept.
			if (cateringTableRcordEntity.SortCode == null || cateringTableRcordEntity.SortCode == 0)
			{
				cateringTableRcordEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}

			// A caller-provided Id, for example "T9", is copied into the return value up front, so
			// "T9" is what comes back.
			if (cateringTableRcordEntity.Id != null)
			{
				identityId = cateringTableRcordEntity.Id.ToString();
			}

			// Identity and ReturnId are read when the builder is constructed, so any changes to
			// them must happen before this line.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, CateringTableRcordEntity.FieldId);
			
			if (!this.Identity)
			{
				// A null or empty Id gets a fresh GUID, stored on the entity and returned, so
				// callers can read the new key from either place.
				if (string.IsNullOrEmpty(cateringTableRcordEntity.Id))
				{
					identityId = BaseBusinessLogic.NewGuid();
					cateringTableRcordEntity.Id = identityId;
				}

				sqlBuilder.SetValue(CateringTableRcordEntity.FieldId, cateringTableRcordEntity.Id);
			}
			else
			{
				if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(CateringTableRcordEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					
					if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
					{
						sqlBuilder.SetFormula(CateringTableRcordEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
					}
				}
				else
				{
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						if (string.IsNullOrEmpty(cateringTableRcordEntity.Id))
						{
							// 自动增长需要获取返回的ID,同时如果Id不存在，则设置这个Id为自动增长的Id。 
							if (string.IsNullOrEmpty(identityId))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								identityId = sequenceManager.GetSequence(this.CurrentTableName);
							}
							cateringTableRcordEntity.Id = identityId;
						}

						sqlBuilder.SetValue(CateringTableRcordEntity.FieldId, cateringTableRcordEntity.Id);
					}
				}
			}
			// The key column comes first, then the same business columns that UpdateEntity writes
			// through SetEntity.
			SetEntity(sqlBuilder, cateringTableRcordEntity);

			// Without UserInfo the creator id and name are left out, but CreateOn is still set
			// from the database clock.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(CateringTableRcordEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(CateringTableRcordEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(CateringTableRcordEntity.FieldCreateOn);
			
			// The modifier stamps match the creator stamps on a new row.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(CateringTableRcordEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(CateringTableRcordEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(CateringTableRcordEntity.FieldModifiedOn);

			// Only with Identity set on SQL Server or Access is the result taken from EndInsert;
			// in every other case the Id chosen above is returned.
			if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				identityId = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}

			return identityId;
		}

		/// <summary>
		/// Updates the row whose Id matches, rewriting every SetEntity column and the modifier
		/// stamps while leaving creator columns alone; returns the int from EndUpdate.
		/// </summary>
		public int UpdateEntity(CateringTableRcordEntity cateringTableRcordEntity)
		{
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
			SetEntity(sqlBuilder, cateringTableRcordEntity);

			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(CateringTableRcordEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(CateringTableRcordEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(CateringTableRcordEntity.FieldModifiedOn);
			
			// The WHERE clause uses the entity's Id, so Id must be filled in before calling.
			sqlBuilder.SetWhere(CateringTableRcordEntity.FieldId, cateringTableRcordEntity.Id);

			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// The shared column list for insert and update, which must be extended here when a new
		/// column is added.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, CateringTableRcordEntity cateringTableRcordEntity)
		{
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldCode, cateringTableRcordEntity.Code);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldName, cateringTableRcordEntity.Name);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldMainBill, cateringTableRcordEntity.MainBill);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldTableID, cateringTableRcordEntity.TableID);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldShopID, cateringTableRcordEntity.ShopID);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldCountPeople, cateringTableRcordEntity.CountPeople);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldWillMoney, cateringTableRcordEntity.WillMoney);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldFreeUser, cateringTableRcordEntity.FreeUser);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldDiscountUser, cateringTableRcordEntity.DiscountUser);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldActUser, cateringTableRcordEntity.ActUser);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldOrderUser, cateringTableRcordEntity.OrderUser);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldDiscountMoney, cateringTableRcordEntity.DiscountMoney);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldFreeMoney, cateringTableRcordEntity.FreeMoney);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldDiscount, cateringTableRcordEntity.Discount);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldRecMoney, cateringTableRcordEntity.RecMoney);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldBrokeMoney, cateringTableRcordEntity.BrokeMoney);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldBrokeUser, cateringTableRcordEntity.BrokeUser);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldBrokeMsg, cateringTableRcordEntity.BrokeMsg);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldDescription, cateringTableRcordEntity.Description);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldEnabled, cateringTableRcordEntity.Enabled);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldDeletionStateCode, cateringTableRcordEntity.DeletionStateCode);
			sqlBuilder.SetValue(CateringTableRcordEntity.FieldSortCode, cateringTableRcordEntity.SortCode);
		}

		#endregion
		
		/// <summary>
		/// Deletes rows whose Id column equals id, using the base Delete overload that takes a
		/// key-value pair.
		/// </summary>
		public int Delete(String id)
		{
			return this.Delete(new KeyValuePair<string, object>(CateringTableRcordEntity.FieldId, id));
		}
		
		#region 方法扩展
		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="newEntity">更新后的实体</param>
		/// <returns></returns>
		public string GetUpdateLog(CateringTableRcordEntity newEntity)
		{
			// Reads the stored record by the incoming entity's Id, so the log compares against
			// what the database holds now.
			CateringTableRcordEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
			StringBuilder sb = new StringBuilder();

			// If the stored and incoming entities compare equal, the method returns an empty
			// string without looking at any property.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				// 获取所有的属性信息
				PropertyInfo[] properties = typeof(CateringTableRcordEntity).GetProperties();
				// Every public property goes to BuildUpdateLog with its display name, and that
				// method decides what text, if any, an unchanged pair adds.
				for (int i = 0; i < properties.Length; i++)
				{
					// 获取当前更新属性的旧值
					object oldValue = properties[i].GetValue(oldEntity, null);
					// 获取当前更新属性的新值
					object newValue = properties[i].GetValue(newEntity, null);

					sb.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="id"></param>
		/// <param name="parameter"></param>
		/// <returns></returns>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			// This blank instance only supplies GetPropertyName; the old value comes from
			// GetProperty, looked up by id and column key.
			CateringTableRcordEntity cateringTableRcordEntity = new CateringTableRcordEntity();

			object oldValue = this.GetProperty(id, parameter.Key);
			object newValue = parameter.Value;

			return this.BuildUpdateLog(parameter.Key, cateringTableRcordEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="id"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// Fetches the record once and reads old values by reflection, so an unknown key makes
			// GetProperty return null and GetValue throw NullReferenceException.
			CateringTableRcordEntity cateringTableRcordEntity = this.GetEntity(id);

			StringBuilder sb = new StringBuilder();
			// Output follows the order of the parameter list, and an empty list returns "".
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				object oldValue = cateringTableRcordEntity.GetType().GetProperty(parameter.Key).GetValue(cateringTableRcordEntity, null);
				object newValue = parameter.Value;

				sb.Append(this.BuildUpdateLog(parameter.Key, cateringTableRcordEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}

			return sb.ToString();
		}

		#endregion
	}
}
