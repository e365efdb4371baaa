/*
 * Maps a ticket-kind row to and from the database through the SQLBuilder and DbHelper inherited
 * from BaseManager, with the table name, primary key "Id" and identity mode set by the
 * constructors. Add and AddEntity build an INSERT, choosing how the Id is produced from the
 * Identity and ReturnId flags and the database type. UpdateEntity builds an UPDATE keyed on Id.
 * Both share SetEntity for the ordinary columns and stamp the audit columns from UserInfo when it
 * is present. The GetUpdateLog overloads load the stored values and pass old/new pairs to
 * BuildUpdateLog, joining the pieces into one string.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using Utilities = DotNet.Utilities;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// ticketkind
	/// </summary>
	public class ticketkindManager: BaseManager, IBaseManager
	{
		/// <summary>
		/// Default setup: binds to the entity's own table name, uses "Id" as the key and takes the
		/// identity mode from the entity. All the chained constructors below start from here,
		/// except the table-name-only one.
		/// </summary>
		public ticketkindManager()
		{
			CurrentTableName = ticketkindEntity.TableName;
			PrimaryKey = "Id";
			Identity = ticketkindEntity.keyIsIdentity;
		}

		/// <summary>
		/// Same defaults as the parameterless constructor, but against another table with the same
		/// column layout. Sequence names built in AddEntity follow this table name.
		/// </summary>
		public ticketkindManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = ticketkindEntity.keyIsIdentity;
		}

		public ticketkindManager(Utilities.IDbHelper dbHelper)
			: this()
		{
			DbHelper = dbHelper;
		}
		public ticketkindManager(Utilities.BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}
		public ticketkindManager(Utilities.IDbHelper dbHelper, Utilities.BaseUserInfo userInfo)
			: this(dbHelper)
		{
			UserInfo = userInfo;
		}
		/// <summary>
		/// Runs the full default chain first, so the table name set here replaces the entity's
		/// default after DbHelper and UserInfo are assigned.
		/// </summary>
		public ticketkindManager(Utilities.IDbHelper dbHelper, Utilities.BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			CurrentTableName = tableName;
		}
		public ticketkindManager(Utilities.IDbHelper dbHelper, Utilities.BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}
		/// <summary>
		/// 插入实体
		/// <param name="ticketkindEntity">ticketkindEntity</param>
		/// </summary>
		public string Add(ticketkindEntity ticketkindEntity)
		{
			return AddEntity(ticketkindEntity);
		}
		/// <summary>
		/// 插入实体,可返回主键
		/// <param name="ticketkindEntity">ticketkindEntity</param>
		/// <param name="identity">是否使用自动标识作为主键</param>
		/// <param name="returnId">是否需要返回主键</param>
		/// </summary>
		public string Add(ticketkindEntity ticketkindEntity, bool identity, bool returnId)
		{
			// Identity and ReturnId are stored on the manager, not just for this call, so any
			// later Add or AddEntity on the same instance keeps these settings.
			Identity = identity;
			ReturnId = returnId;
			return AddEntity(ticketkindEntity);
		}
		/// <summary>
		/// 更新实体
		/// <param name="ticketkindEntity">ticketkindEntity</param>
		/// </summary>
		public int Update(ticketkindEntity ticketkindEntity)
		{
			return UpdateEntity(ticketkindEntity);
		}
		/// <summary>
		/// 获取实体
		/// <param name="id">编号</param>
		/// </summary>
		public ticketkindEntity GetEntity(string id)
		{
			// int.Parse throws on a null or non-numeric id, so callers must pass a numeric string.
			return GetEntity(int.Parse(id));
		}
		/// <summary>
		/// 获取实体
		/// <param name="id">编号</param>
		/// </summary>
		public ticketkindEntity GetEntity(int id)
		{
			// Queries with a single equality filter on the Id column and builds the entity from
			// whatever table comes back.
			ticketkindEntity entity = new ticketkindEntity(GetDataTable(new KeyValuePair<string, object>(ticketkindEntity.FieldId, id)));
			return entity;
		}
		/// <summary>
		/// 获取实体
		/// <param name="code">编号</param>
		/// </summary>
		public ticketkindEntity GetEntityByCode(string code)
		{
			// Filters on the Code column rather than the key, so the entity is built from the
			// table returned for that code.
			ticketkindEntity entity = new ticketkindEntity(GetDataTable(new KeyValuePair<string, object>(ticketkindEntity.FieldCode, code)));
			return entity;
		}
		/// <summary>
		/// 插入ticketkindEntity实体
		/// <param name="ticketkindEntity">ticketkindEntity</param>
		/// </summary>
		public string AddEntity(ticketkindEntity ticketkindEntity)
		{
			
			// Stays empty, and is returned empty, unless one of the identity paths below fills it.
			// With Identity off, the caller already knows the Id it supplied.
			string strIdentity = string.Empty;
			// Must run before SetEntity, because SetEntity writes SortCode; a null or zero sort
			// code is replaced by the next sequence value for the table.
			if (ticketkindEntity.SortCode == null || ticketkindEntity.SortCode == 0)
			{
				ticketkindEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}
			// The builder is told both flags so its EndInsert can act on them; the branches below
			// only decide how the Id column itself is written.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, ticketkindEntity.FieldId);
			// Identity off: the caller's Id is inserted as given.
			if (!Identity)
			{
				sqlBuilder.SetValue(ticketkindEntity.FieldId, ticketkindEntity.Id);
			}
			else
			{
				// Identity on, no key wanted back: Oracle and DB2 get the key from a sequence
				// expression in the INSERT, e.g. table "ticketkind" gives "SEQ_TICKETKIND.NEXTVAL
				// ". For any other database no Id column value is set, leaving the key to the
				// database.
				if (!ReturnId)
				{
					if (DbHelper.CurrentDbType == Utilities.CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(ticketkindEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == Utilities.CurrentDbType.DB2)
					{
						sqlBuilder.SetFormula(ticketkindEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					// Identity on with a key wanted back on Oracle or DB2: the key is fetched from
					// the sequence manager before the insert, so it is known without reading it
					// back. If the entity already has an Id, that value is used and strIdentity
					// stays empty.
					if (Identity && (DbHelper.CurrentDbType == Utilities.CurrentDbType.Oracle || DbHelper.CurrentDbType == Utilities.CurrentDbType.DB2))
					{
						if (ticketkindEntity.Id == null)
						{
							if (string.IsNullOrEmpty(strIdentity))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
								strIdentity = baseSequenceManager.GetSequence(CurrentTableName);
							}
							// The sequence value is also written back onto the entity, so the
							// caller's object carries the new key. A value that is not an integer
							// makes int.Parse throw before anything is inserted.
							ticketkindEntity.Id = int.Parse(strIdentity);
						}
						sqlBuilder.SetValue(ticketkindEntity.FieldId, ticketkindEntity.Id);
					}
				}
			}
			// Writes the shared columns after the key handling; the audit columns follow so they
			// are set whatever SetEntity holds.
			SetEntity(sqlBuilder, ticketkindEntity);
			// Without a UserInfo the creator id and name are left out of the INSERT, but the
			// creation time below is still set to the database's current time.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(ticketkindEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(ticketkindEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(ticketkindEntity.FieldCreateOn);
			// On insert the modifier fields and time are set to the same user and clock as the
			// creator fields.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(ticketkindEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(ticketkindEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(ticketkindEntity.FieldModifiedOn);
			// SQL Server and Access with Identity on take the key from the value EndInsert
			// returns. On every other path the result of EndInsert is discarded and strIdentity
			// keeps whatever the sequence branch gave it.
			if (Identity && (DbHelper.CurrentDbType == Utilities.CurrentDbType.SqlServer || DbHelper.CurrentDbType == Utilities.CurrentDbType.Access))
			{
				strIdentity = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			return strIdentity;
		}
		/// <summary>
		/// 更新ticketkindEntity实体
		/// <param name="ticketkindEntity">ticketkindEntity</param>
		/// </summary>
		public int UpdateEntity(ticketkindEntity ticketkindEntity)
		{
			// Built without the identity flags, since an update never produces a key.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			// Same column set as the insert. The creation columns are not touched, so an update
			// keeps the original creator and creation time.
			SetEntity(sqlBuilder, ticketkindEntity);
			// The modifier id and name are written only when a UserInfo is present; the
			// modification time is stamped either way.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(ticketkindEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(ticketkindEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(ticketkindEntity.FieldModifiedOn);
			// The row is selected by the entity's Id, so the entity must carry the key of an
			// existing row. The result is whatever EndUpdate returns.
			sqlBuilder.SetWhere(ticketkindEntity.FieldId, ticketkindEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		/// <summary>
		/// 设置ticketkindEntity实体
		/// <param name="ticketkindEntity">ticketkindEntity</param>
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, ticketkindEntity ticketkindEntity)
		{   
			// Single list of ordinary columns shared by AddEntity and UpdateEntity, so a new
			// column added here reaches both statements. The key and the create/modify audit
			// columns are left out on purpose, because the callers handle them.
			sqlBuilder.SetValue(ticketkindEntity.FieldCode, ticketkindEntity.Code);
			sqlBuilder.SetValue(ticketkindEntity.FieldName, ticketkindEntity.Name);
			sqlBuilder.SetValue(ticketkindEntity.FieldTfare, ticketkindEntity.Tfare);
			sqlBuilder.SetValue(ticketkindEntity.FieldOnLineId, ticketkindEntity.OnLineId);
			sqlBuilder.SetValue(ticketkindEntity.FieldIsPost, ticketkindEntity.IsPost);
			sqlBuilder.SetValue(ticketkindEntity.FieldAddtfare, ticketkindEntity.Addtfare);
			sqlBuilder.SetValue(ticketkindEntity.FieldGivetfare, ticketkindEntity.Givetfare);
			sqlBuilder.SetValue(ticketkindEntity.FieldPostArea_no, ticketkindEntity.PostArea_no);
			sqlBuilder.SetValue(ticketkindEntity.FieldPostDays, ticketkindEntity.PostDays);
			sqlBuilder.SetValue(ticketkindEntity.FieldIsCheck, ticketkindEntity.IsCheck);
			sqlBuilder.SetValue(ticketkindEntity.FieldArea_no, ticketkindEntity.Area_no);
			sqlBuilder.SetValue(ticketkindEntity.FieldTicketPrice, ticketkindEntity.TicketPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldCharstart, ticketkindEntity.Charstart);
			sqlBuilder.SetValue(ticketkindEntity.FieldTicketDaysType, ticketkindEntity.TicketDaysType);
			sqlBuilder.SetValue(ticketkindEntity.FieldTicketDays, ticketkindEntity.TicketDays);
			sqlBuilder.SetValue(ticketkindEntity.FieldIsprint, ticketkindEntity.Isprint);
			sqlBuilder.SetValue(ticketkindEntity.FieldReport_ID, ticketkindEntity.Report_ID);
			sqlBuilder.SetValue(ticketkindEntity.FieldReport_ID2, ticketkindEntity.Report_ID2);
			sqlBuilder.SetValue(ticketkindEntity.FieldPrintinfo, ticketkindEntity.Printinfo);
			sqlBuilder.SetValue(ticketkindEntity.FieldReCheck, ticketkindEntity.ReCheck);
			sqlBuilder.SetValue(ticketkindEntity.FieldOpenTeamCheck, ticketkindEntity.OpenTeamCheck);
			sqlBuilder.SetValue(ticketkindEntity.FieldTicketGroup, ticketkindEntity.TicketGroup);
			// SortCode is written here, so on insert it carries the sequence value AddEntity
			// assigned when the caller left it null or zero.
			sqlBuilder.SetValue(ticketkindEntity.FieldSortCode, ticketkindEntity.SortCode);
			sqlBuilder.SetValue(ticketkindEntity.FieldDeletionStateCode, ticketkindEntity.DeletionStateCode);
			sqlBuilder.SetValue(ticketkindEntity.FieldEnabled, ticketkindEntity.Enabled);
			sqlBuilder.SetValue(ticketkindEntity.FieldDescription, ticketkindEntity.Description);
			sqlBuilder.SetValue(ticketkindEntity.FieldSankeValibleCard, ticketkindEntity.SankeValibleCard);
			sqlBuilder.SetValue(ticketkindEntity.FieldDuiHuanValibleCard, ticketkindEntity.DuiHuanValibleCard);
			sqlBuilder.SetValue(ticketkindEntity.FieldSaleMachineGetCard, ticketkindEntity.SaleMachineGetCard);
			sqlBuilder.SetValue(ticketkindEntity.FieldSaleMachineSaleCard, ticketkindEntity.SaleMachineSaleCard);
			sqlBuilder.SetValue(ticketkindEntity.FieldGroupValibleCard, ticketkindEntity.GroupValibleCard);
			sqlBuilder.SetValue(ticketkindEntity.FieldDiKouType, ticketkindEntity.DiKouType);
			sqlBuilder.SetValue(ticketkindEntity.FieldWeixinVipValibleCard, ticketkindEntity.WeixinVipValibleCard);
			sqlBuilder.SetValue(ticketkindEntity.FieldZuLinYJCard, ticketkindEntity.ZuLinYJCard);
			sqlBuilder.SetValue(ticketkindEntity.FieldZuLinZJCard, ticketkindEntity.ZuLinZJCard);
			sqlBuilder.SetValue(ticketkindEntity.FieldStaffCard, ticketkindEntity.StaffCard);
			sqlBuilder.SetValue(ticketkindEntity.FieldCZCard, ticketkindEntity.CZCard);
			sqlBuilder.SetValue(ticketkindEntity.FieldDiKou, ticketkindEntity.DiKou);
			sqlBuilder.SetValue(ticketkindEntity.FieldCZDiKou, ticketkindEntity.CZDiKou);
			sqlBuilder.SetValue(ticketkindEntity.FieldDKValue, ticketkindEntity.DKValue);
			sqlBuilder.SetValue(ticketkindEntity.FieldCZPartPrice, ticketkindEntity.CZPartPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldCZFenTanType, ticketkindEntity.CZFenTanType);
			sqlBuilder.SetValue(ticketkindEntity.FieldZLDiKou, ticketkindEntity.ZLDiKou);
			sqlBuilder.SetValue(ticketkindEntity.FieldZLDKValue, ticketkindEntity.ZLDKValue);
			sqlBuilder.SetValue(ticketkindEntity.FieldZLFenTanType, ticketkindEntity.ZLFenTanType);
			sqlBuilder.SetValue(ticketkindEntity.FieldZLFenTanValue, ticketkindEntity.ZLFenTanValue);
			sqlBuilder.SetValue(ticketkindEntity.FieldT_MoneyInChargeMainID, ticketkindEntity.T_MoneyInChargeMainID);
			sqlBuilder.SetValue(ticketkindEntity.FieldCZYouHui, ticketkindEntity.CZYouHui);
			sqlBuilder.SetValue(ticketkindEntity.FieldCZYouHuiType, ticketkindEntity.CZYouHuiType);
			sqlBuilder.SetValue(ticketkindEntity.FieldZLYouHui, ticketkindEntity.ZLYouHui);
			sqlBuilder.SetValue(ticketkindEntity.FieldCZYouHuiValue, ticketkindEntity.CZYouHuiValue);
			sqlBuilder.SetValue(ticketkindEntity.FieldZLYouHuiPlanID, ticketkindEntity.ZLYouHuiPlanID);
			sqlBuilder.SetValue(ticketkindEntity.FieldCZYHAllowTimes, ticketkindEntity.CZYHAllowTimes);
			sqlBuilder.SetValue(ticketkindEntity.FieldVIPMode, ticketkindEntity.VIPMode);
			sqlBuilder.SetValue(ticketkindEntity.FieldVIPValidays, ticketkindEntity.VIPValidays);
			sqlBuilder.SetValue(ticketkindEntity.FieldVipPicCount, ticketkindEntity.VipPicCount);
			sqlBuilder.SetValue(ticketkindEntity.FieldOnlySFZSale, ticketkindEntity.OnlySFZSale);
			sqlBuilder.SetValue(ticketkindEntity.FieldPictureID, ticketkindEntity.PictureID);
			sqlBuilder.SetValue(ticketkindEntity.FieldSaleDiscountID, ticketkindEntity.SaleDiscountID);
			sqlBuilder.SetValue(ticketkindEntity.FieldValidDateBegin, ticketkindEntity.ValidDateBegin);
			sqlBuilder.SetValue(ticketkindEntity.FieldValidDateEnd, ticketkindEntity.ValidDateEnd);
			sqlBuilder.SetValue(ticketkindEntity.FieldValidDateType, ticketkindEntity.ValidDateType);
			sqlBuilder.SetValue(ticketkindEntity.FieldBuPiaoPrice, ticketkindEntity.BuPiaoPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldReport_ID3, ticketkindEntity.Report_ID3);
			sqlBuilder.SetValue(ticketkindEntity.FieldNoPrint, ticketkindEntity.NoPrint);
			sqlBuilder.SetValue(ticketkindEntity.FieldVoiceText, ticketkindEntity.VoiceText);
			sqlBuilder.SetValue(ticketkindEntity.FieldZjInputType, ticketkindEntity.ZjInputType);
			sqlBuilder.SetValue(ticketkindEntity.FieldZjMaxNum, ticketkindEntity.ZjMaxNum);
			sqlBuilder.SetValue(ticketkindEntity.FieldZjNum, ticketkindEntity.ZjNum);
			sqlBuilder.SetValue(ticketkindEntity.FieldIsFeatures, ticketkindEntity.IsFeatures);
			sqlBuilder.SetValue(ticketkindEntity.FieldFeaturesType, ticketkindEntity.FeaturesType);
			sqlBuilder.SetValue(ticketkindEntity.FieldSaleTicketType, ticketkindEntity.SaleTicketType);
			sqlBuilder.SetValue(ticketkindEntity.FieldIsSaleOne, ticketkindEntity.IsSaleOne);
			sqlBuilder.SetValue(ticketkindEntity.FieldIsSaleOneAll, ticketkindEntity.IsSaleOneAll);
			sqlBuilder.SetValue(ticketkindEntity.FieldBindICCard, ticketkindEntity.BindICCard);
			sqlBuilder.SetValue(ticketkindEntity.FieldBindIDNumber, ticketkindEntity.BindIDNumber);
			sqlBuilder.SetValue(ticketkindEntity.FieldBindFace, ticketkindEntity.BindFace);
			sqlBuilder.SetValue(ticketkindEntity.FieldCanBackTime, ticketkindEntity.CanBackTime);
			sqlBuilder.SetValue(ticketkindEntity.FieldBindHandMsg, ticketkindEntity.BindHandMsg);
			sqlBuilder.SetValue(ticketkindEntity.FieldBindFingerMsg, ticketkindEntity.BindFingerMsg);
			sqlBuilder.SetValue(ticketkindEntity.FieldBackTicketMoneyWay, ticketkindEntity.BackTicketMoneyWay);
			sqlBuilder.SetValue(ticketkindEntity.FieldBackTicketMoneyValue, ticketkindEntity.BackTicketMoneyValue);
			sqlBuilder.SetValue(ticketkindEntity.FieldOnlineVipCardCode, ticketkindEntity.OnlineVipCardCode);
			sqlBuilder.SetValue(ticketkindEntity.FieldYajin, ticketkindEntity.Yajin);
			sqlBuilder.SetValue(ticketkindEntity.FieldStockType, ticketkindEntity.StockType);
			sqlBuilder.SetValue(ticketkindEntity.FieldStock, ticketkindEntity.Stock);
			sqlBuilder.SetValue(ticketkindEntity.FieldAutoDownRight, ticketkindEntity.AutoDownRight);
			sqlBuilder.SetValue(ticketkindEntity.FieldUnit, ticketkindEntity.Unit);
			sqlBuilder.SetValue(ticketkindEntity.FieldQrcode, ticketkindEntity.Qrcode);
			sqlBuilder.SetValue(ticketkindEntity.FieldIndexValue, ticketkindEntity.IndexValue);
			sqlBuilder.SetValue(ticketkindEntity.FieldCheckqrcode, ticketkindEntity.Checkqrcode);
			sqlBuilder.SetValue(ticketkindEntity.FieldChecksfz, ticketkindEntity.Checksfz);
			sqlBuilder.SetValue(ticketkindEntity.FieldCheckiccard, ticketkindEntity.Checkiccard);
			sqlBuilder.SetValue(ticketkindEntity.FieldCheckfeture, ticketkindEntity.Checkfeture);
			sqlBuilder.SetValue(ticketkindEntity.FieldSaleover, ticketkindEntity.Saleover);
			sqlBuilder.SetValue(ticketkindEntity.FieldShoprefundover, ticketkindEntity.Shoprefundover);
			sqlBuilder.SetValue(ticketkindEntity.FieldSaletype, ticketkindEntity.Saletype);
			sqlBuilder.SetValue(ticketkindEntity.FieldSupplier, ticketkindEntity.Supplier);
			sqlBuilder.SetValue(ticketkindEntity.FieldIColor, ticketkindEntity.IColor);
			sqlBuilder.SetValue(ticketkindEntity.FieldUsualPrice, ticketkindEntity.UsualPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldUsualLowPrice, ticketkindEntity.UsualLowPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldMoneyDayPrice, ticketkindEntity.MoneyDayPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldMoneyDayLowPrice, ticketkindEntity.MoneyDayLowPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldThuesDayPrice, ticketkindEntity.ThuesDayPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldThuesDayLowPrice, ticketkindEntity.ThuesDayLowPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldThirstDayPrice, ticketkindEntity.ThirstDayPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldThirstDayLowPrice, ticketkindEntity.ThirstDayLowPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldFourthDayPrice, ticketkindEntity.FourthDayPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldFourthDayLowPrice, ticketkindEntity.FourthDayLowPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldFiveDayPrice, ticketkindEntity.FiveDayPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldFiveDayLowPrice, ticketkindEntity.FiveDayLowPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldSixDayPrice, ticketkindEntity.SixDayPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldSixDayLowPrice, ticketkindEntity.SixDayLowPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldSunDayPrice, ticketkindEntity.SunDayPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldSunDayLowPrice, ticketkindEntity.SunDayLowPrice);
			sqlBuilder.SetValue(ticketkindEntity.FieldNeedParentID, ticketkindEntity.NeedParentID);
			sqlBuilder.SetValue(ticketkindEntity.FieldBMobileFace, ticketkindEntity.BMobileFace);
			sqlBuilder.SetValue(ticketkindEntity.FieldBbaoXian, ticketkindEntity.BbaoXian);
			// The last column in the shared list. A new column added after it is still written by
			// both the insert and the update.
			sqlBuilder.SetValue(ticketkindEntity.FieldAutoCheck, ticketkindEntity.AutoCheck);
		}
		/// <summary>
		/// 删除实体数据
		/// <param name="id">编号</param>
		/// </summary>
		public int Delete(int id)
		{
			// Deletes by key through the base Delete with one equality filter on the Id column,
			// and returns its result unchanged.
			return Delete(new KeyValuePair<string, object>(ticketkindEntity.FieldId, id));
		}
		/// <summary>
		/// 生成更新记录
		/// <param name="newEntity">ticketkindEntity</param>
		/// </summary>
		public string GetUpdateLog(ticketkindEntity newEntity)
		{
			// Loads the stored row through the string overload. A null Id turns into an empty
			// string here, which int.Parse rejects with an exception.
			ticketkindEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder updateLog = new StringBuilder();
			// The comparison uses whatever Equals the entity type provides. When it reports equal,
			// no property is examined and an empty string is returned.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				// 获取对象的全部属性
				System.Reflection.PropertyInfo[] properties = typeof(ticketkindEntity).GetProperties();
				// Walks every public property of the entity by reflection, not only the mapped
				// columns, and appends one BuildUpdateLog result per property in reflection order.
				for (int i = 0; i < properties.Length; i++)
				{
					// 获取在旧实体中与新实体需要更新的字段
					object oldValue = properties[i].GetValue(oldEntity, null);
					object newValue = properties[i].GetValue(newEntity, null);
					// The raw property name and the entity's display name for it are both passed,
					// so the log can show a readable label next to the old and new values.
					updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
				}
			}
			return updateLog.ToString();
		}
		/// <summary>
		/// 生成更新记录
		/// <param name="id">编号</param>
		/// <param name="parameter">字段名;新值</param>
		/// </summary>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			// This empty entity is only used to look up the display name; the old value comes from
			// a single-field read of the stored row.
			ticketkindEntity ticketkindEntity = new ticketkindEntity();
			// 获取需要修改的属性值
			object oldValue = GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, ticketkindEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}
		/// <summary>
		/// 生成更新记录
		/// <param name="id">编号</param>
		/// <param name="parameters">参数</param>
		/// </summary>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// Loads the whole row once, then reads each requested value from the loaded entity
			// instead of querying field by field.
			ticketkindEntity ticketkindEntity = GetEntity(id);
			StringBuilder updateLog = new StringBuilder();
			// An empty list gives an empty string. Each key must exactly match a public property
			// name, because GetProperty returns null for an unknown name and the following
			// GetValue call then throws.
			foreach (KeyValuePair<string ,object> parameter in parameters)
			{
				// 获取需要修改的属性值
				object oldValue = ticketkindEntity.GetType().GetProperty(parameter.Key).GetValue(ticketkindEntity, null);
				object newValue = parameter.Value;
				// Entries are appended in list order, so the log follows the order in which the
				// caller gave the parameters.
				updateLog.Append(BuildUpdateLog(parameter.Key, ticketkindEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return updateLog.ToString();
		}
	}
}
