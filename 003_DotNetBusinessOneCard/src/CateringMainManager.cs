/*
 * Reads and writes rows of the table named by CateringMainEntity.TableName (or a table the caller
 * chooses) through BaseManager, turning CateringMainEntity objects into SQLBuilder calls. The
 * constructors set the table, the "Id" primary key and the identity flag, and optionally the
 * DbHelper, the current UserInfo and an option table. Add and Update hand off to AddEntity and
 * UpdateEntity. Both call SetEntity for the business columns, then stamp audit columns from
 * UserInfo and from the database clock. The GetUpdateLog overloads load the stored values, pair
 * each one with its new value, and join what BuildUpdateLog returns for each pair.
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
	/// CateringMainManager
	/// 餐饮主单信息
	/// </summary>
	public class CateringMainManager : BaseManager, IBaseManager
	{
		# region 构造函数
		
		/// <summary>
		/// Binds the manager to CateringMainEntity.TableName with "Id" as key; every other
		/// constructor except the tableName overload chains through here.
		/// </summary>
		public CateringMainManager()
		{
			base.CurrentTableName = CateringMainEntity.TableName;
			this.PrimaryKey = "Id";
			this.Identity = CateringMainEntity.keyIsIdentity;
		}

		/// <summary>
		/// Same key and identity setup as the default constructor, but against a caller-chosen
		/// table; DbHelper and UserInfo stay unset.
		/// </summary>
		public CateringMainManager(string tableName)
		{
			base.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			this.Identity = CateringMainEntity.keyIsIdentity;
		}

		public CateringMainManager(IDbHelper dbHelper)
			: this()
		{
			this.DbHelper = dbHelper;
		}

		public CateringMainManager(BaseUserInfo userInfo)
			: this()
		{
			this.UserInfo = userInfo;
		}

		public CateringMainManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// The table name is assigned after the chain has run, so it replaces the default that
		/// this() set.
		/// </summary>
		public CateringMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			base.CurrentTableName = tableName;
		}

		public CateringMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}

		#endregion

        public string Add(CateringMainEntity cateringMainEntity)
		{
			return this.AddEntity(cateringMainEntity);
		}

		/// <summary>
		/// These flags stay stored on the manager and affect later calls on the same instance;
		/// AddEntity then clears Identity again before building the insert.
		/// </summary>
		public string Add(CateringMainEntity cateringMainEntity, bool identity, bool returnId)
		{
			this.Identity = identity;
			this.ReturnId = returnId;

			return this.AddEntity(cateringMainEntity);
		}

		public int Update(CateringMainEntity cateringMainEntity)
		{
			return this.UpdateEntity(cateringMainEntity);
		}

		#region 实体方法

		/// <summary>
		/// Builds the entity from the DataTable that GetDataTable returns when filtering the Id
		/// column by id.
		/// </summary>
		public CateringMainEntity GetEntity(string id)
		{
			CateringMainEntity cateringMainEntity = new CateringMainEntity(this.GetDataTable(new KeyValuePair<string, object>(CateringMainEntity.FieldId, id)));
			return cateringMainEntity;
		}
		
		/// <summary>
		/// Same lookup as GetEntity, but it filters on the Code column instead of Id.
		/// </summary>
		public CateringMainEntity GetEntityByCode(string code)
		{
			CateringMainEntity cateringMainEntity = new CateringMainEntity(this.GetDataTable(new KeyValuePair<string, object>(CateringMainEntity.FieldCode, code)));
			return cateringMainEntity;
		}

		/// <summary>
		/// Inserts one row and returns its key as a string; the entity passed in is changed so that
		/// its Id and SortCode reflect what was written.
		/// </summary>
		public string AddEntity(CateringMainEntity cateringMainEntity)
		{
			string identityId = string.Empty;
			// With Identity cleared here, the first branch below runs, so the key is chosen on the
			// client and not by the database.
			this.Identity = false;

			// A SortCode of null or 0 is replaced by BaseClass.GetSequence for the current table;
			// a caller value such as 5 is kept.
			if (cateringMainEntity.SortCode == null || cateringMainEntity.SortCode == 0)
			{
				cateringMainEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}

			// Seeds the return value with any caller-supplied Id, so an entity with Id "A1" makes
			// the method return "A1".
			if (cateringMainEntity.Id != null)
			{
				identityId = cateringMainEntity.Id.ToString();
			}

			// The builder takes Identity and ReturnId when it is constructed, so both must already
			// have their final values at this point; BeginInsert names FieldId as the key column.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, CateringMainEntity.FieldId);
			
			if (!this.Identity)
			{
				// IsNullOrEmpty treats null and "" alike, so an empty Id also gets a new GUID;
				// that GUID is written to both the entity and the return value.
				if (string.IsNullOrEmpty(cateringMainEntity.Id))
				{
					identityId = BaseBusinessLogic.NewGuid();
					cateringMainEntity.Id = identityId;
				}

				sqlBuilder.SetValue(CateringMainEntity.FieldId, cateringMainEntity.Id);
			}
			else
			{
				if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(CateringMainEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					
					if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
					{
						sqlBuilder.SetFormula(CateringMainEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
					}
				}
				else
				{
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						if (string.IsNullOrEmpty(cateringMainEntity.Id))
						{
							// 自动增长需要获取返回的ID,同时如果Id不存在，则设置这个Id为自动增长的Id。 
							if (string.IsNullOrEmpty(identityId))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								identityId = sequenceManager.GetSequence(this.CurrentTableName);
							}
							cateringMainEntity.Id = identityId;
						}

						sqlBuilder.SetValue(CateringMainEntity.FieldId, cateringMainEntity.Id);
					}
				}
			}
			// Business columns are added after the key; SetEntity is shared with UpdateEntity, so
			// inserts and updates cover the same column set.
			SetEntity(sqlBuilder, cateringMainEntity);

			// Creator columns are written only when UserInfo was supplied, while CreateOn is
			// always set to the database's current time.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(CateringMainEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(CateringMainEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(CateringMainEntity.FieldCreateOn);
			
			// On insert the modifier columns repeat the creator values, so a new row starts with
			// matching create and modify stamps.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(CateringMainEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(CateringMainEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(CateringMainEntity.FieldModifiedOn);

			// EndInsert's return value becomes the result only when Identity is set on SQL Server
			// or Access; otherwise the method returns the Id chosen earlier.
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
		/// Rewrites every SetEntity column plus the modifier stamps on the row matching the
		/// entity's Id; the creator columns are not touched, and the int from EndUpdate is
		/// returned.
		/// </summary>
		public int UpdateEntity(CateringMainEntity cateringMainEntity)
		{
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
			SetEntity(sqlBuilder, cateringMainEntity);

			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(CateringMainEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(CateringMainEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(CateringMainEntity.FieldModifiedOn);
			
			// Limits the update to the row whose Id equals cateringMainEntity.Id, so Id must be
			// set before calling.
			sqlBuilder.SetWhere(CateringMainEntity.FieldId, cateringMainEntity.Id);

			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// The single column list used by both insert and update; a new entity column has to be
		/// added here to be saved by either.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, CateringMainEntity cateringMainEntity)
		{
			sqlBuilder.SetValue(CateringMainEntity.FieldCode, cateringMainEntity.Code);
			sqlBuilder.SetValue(CateringMainEntity.FieldName, cateringMainEntity.Name);
			sqlBuilder.SetValue(CateringMainEntity.FieldShopID, cateringMainEntity.ShopID);
			sqlBuilder.SetValue(CateringMainEntity.FieldCaterType, cateringMainEntity.CaterType);
			sqlBuilder.SetValue(CateringMainEntity.FieldPeopleID, cateringMainEntity.PeopleID);
			sqlBuilder.SetValue(CateringMainEntity.FieldPhone, cateringMainEntity.Phone);
			sqlBuilder.SetValue(CateringMainEntity.FieldState, cateringMainEntity.State);
			sqlBuilder.SetValue(CateringMainEntity.FieldOrderTime, cateringMainEntity.OrderTime);
			sqlBuilder.SetValue(CateringMainEntity.FieldFreeUser, cateringMainEntity.FreeUser);
			sqlBuilder.SetValue(CateringMainEntity.FieldDiscountUser, cateringMainEntity.DiscountUser);
			sqlBuilder.SetValue(CateringMainEntity.FieldActUser, cateringMainEntity.ActUser);
			sqlBuilder.SetValue(CateringMainEntity.FieldOrderUser, cateringMainEntity.OrderUser);
			sqlBuilder.SetValue(CateringMainEntity.FieldFinishTime, cateringMainEntity.FinishTime);
			sqlBuilder.SetValue(CateringMainEntity.FieldCancelTime, cateringMainEntity.CancelTime);
			sqlBuilder.SetValue(CateringMainEntity.FieldCancelReason, cateringMainEntity.CancelReason);
			sqlBuilder.SetValue(CateringMainEntity.FieldCountPeople, cateringMainEntity.CountPeople);
			sqlBuilder.SetValue(CateringMainEntity.FieldTableCount, cateringMainEntity.TableCount);
			sqlBuilder.SetValue(CateringMainEntity.FieldWillMoney, cateringMainEntity.WillMoney);
			sqlBuilder.SetValue(CateringMainEntity.FieldDiscountMoney, cateringMainEntity.DiscountMoney);
			sqlBuilder.SetValue(CateringMainEntity.FieldFreeMoney, cateringMainEntity.FreeMoney);
			sqlBuilder.SetValue(CateringMainEntity.FieldRecMoney, cateringMainEntity.RecMoney);
			sqlBuilder.SetValue(CateringMainEntity.FieldDiscount, cateringMainEntity.Discount);
			sqlBuilder.SetValue(CateringMainEntity.FieldDiscountMoney2, cateringMainEntity.DiscountMoney2);
			sqlBuilder.SetValue(CateringMainEntity.FieldBrokeMoney, cateringMainEntity.BrokeMoney);
			sqlBuilder.SetValue(CateringMainEntity.FieldActTime, cateringMainEntity.ActTime);
			sqlBuilder.SetValue(CateringMainEntity.FieldBrokeUser, cateringMainEntity.BrokeUser);
			sqlBuilder.SetValue(CateringMainEntity.FieldBrokeMsg, cateringMainEntity.BrokeMsg);
			sqlBuilder.SetValue(CateringMainEntity.FieldDescription, cateringMainEntity.Description);
			sqlBuilder.SetValue(CateringMainEntity.FieldEnabled, cateringMainEntity.Enabled);
			sqlBuilder.SetValue(CateringMainEntity.FieldDeletionStateCode, cateringMainEntity.DeletionStateCode);
			sqlBuilder.SetValue(CateringMainEntity.FieldSortCode, cateringMainEntity.SortCode);
		}

		#endregion
		
		/// <summary>
		/// Removes rows whose Id column equals id, using BaseManager's key-value Delete.
		/// </summary>
		public int Delete(String id)
		{
			return this.Delete(new KeyValuePair<string, object>(CateringMainEntity.FieldId, id));
		}
		
		#region 方法扩展
		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="newEntity">更新后的实体</param>
		/// <returns></returns>
		public string GetUpdateLog(CateringMainEntity newEntity)
		{
			// Loads the currently stored row by the new entity's Id, so the log compares the
			// incoming values against what the database holds now.
			CateringMainEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
			StringBuilder sb = new StringBuilder();

			// When the stored entity Equals the new one, the loop is skipped and the method
			// returns an empty string.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				// 获取所有的属性信息
				PropertyInfo[] properties = typeof(CateringMainEntity).GetProperties();
				// Every public property of CateringMainEntity goes to BuildUpdateLog with its
				// display name from GetPropertyName; whether an unchanged value adds any text is
				// up to BuildUpdateLog.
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
			// The blank entity is used only for GetPropertyName; the old value is read straight
			// from storage by GetProperty, using the column key.
			CateringMainEntity cateringMainEntity = new CateringMainEntity();

			object oldValue = this.GetProperty(id, parameter.Key);
			object newValue = parameter.Value;

			return this.BuildUpdateLog(parameter.Key, cateringMainEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		/// <summary>
		/// 获取更新日志
		/// </summary>
		/// <param name="id"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// Loads the row once, then reads each old value by reflection, so each key must be a
			// property name of CateringMainEntity; for an unknown key GetProperty returns null and
			// the GetValue call throws NullReferenceException.
			CateringMainEntity cateringMainEntity = this.GetEntity(id);

			StringBuilder sb = new StringBuilder();
			// Log pieces are appended in list order, and an empty list yields an empty string.
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				object oldValue = cateringMainEntity.GetType().GetProperty(parameter.Key).GetValue(cateringMainEntity, null);
				object newValue = parameter.Value;

				sb.Append(this.BuildUpdateLog(parameter.Key, cateringMainEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}

			return sb.ToString();
		}

		#endregion
	}
}
