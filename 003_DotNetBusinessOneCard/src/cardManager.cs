/*
 * Maps cardEntity objects to rows of a card table through the inherited BaseManager and the
 * SQLBuilder helper. Constructors fix the table name, the "Id" key column and the identity flag,
 * then optionally attach the database helper, the current operator and a permission table. Add and
 * Update pass into AddEntity and UpdateEntity. Both call SetEntity to copy the business columns
 * into one SQLBuilder statement, then stamp audit columns from UserInfo and the database clock.
 * Lookups build a cardEntity from a single-column GetDataTable filter, and the GetUpdateLog
 * overloads compare stored values with new ones through BuildUpdateLog.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using DotNet.Utilities;
using System.Data.Common;
using DotNet.Business;
namespace DotNet.Business.OneCard {
	/// <summary>
	/// cardManager
	/// 表t_card的管理类。
	/// </summary> 
	public class cardManager : BaseManager, IBaseManager {
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public cardManager() {
			// Default setup: the table name comes from cardEntity.TableName, the key column is
			// "Id", and whether the key is database-generated comes from cardEntity.keyIsIdentity.
			CurrentTableName = cardEntity.TableName;
			PrimaryKey = "Id";
			Identity = cardEntity.keyIsIdentity;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="tableName">数据库中表名</param>
		public cardManager(string tableName) {
			// This overload does not chain to this(), so it sets the key column and identity flag
			// itself and only swaps in a caller-chosen table that has the same columns.
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = cardEntity.keyIsIdentity;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据层访问对象</param>
		public cardManager(IDbHelper dbHelper): this() {
			// Chaining to this() means the table is always cardEntity.TableName here.
			DbHelper = dbHelper;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="userInfo">当前操作员</param>
		public cardManager(BaseUserInfo userInfo) : this() {
			UserInfo = userInfo;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据层访问对象</param>
		/// <param name="userInfo">当前操作员</param>
		public cardManager(IDbHelper dbHelper, BaseUserInfo userInfo): this(dbHelper) {
			// The chain runs this() and then this(dbHelper) before the operator is stored, so the
			// table, key and helper are already set.
			UserInfo = userInfo;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据层访问对象</param>
		/// <param name="userInfo">当前操作员</param>
		/// <param name="tableName">数据库中表名</param>
		public cardManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName): this(dbHelper, userInfo) {
			// The chain first sets the default table name, which is then replaced here, so the
			// helper, the operator and a custom table can be combined.
			CurrentTableName = tableName;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">数据层访问对象</param>
		/// <param name="userInfo">当前操作员</param>
		/// <param name="dtOptionInfo">当前操作员的菜单操作权限</param>
		public cardManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo): this(dbHelper, userInfo) {
			// The permission table is stored as given, after the chain has set the table, key,
			// helper and operator.
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		#region 公共方法
		#region public string Add(cardEntity cardEntity)
		/// <summary>
		/// 向数据库表新增加一行数据
		/// </summary>        
		/// <param name="cardEntity">cardEntity对象</param>
		/// <returns>主键</returns>
		public string Add(cardEntity cardEntity) {
			// Uses whatever Identity and ReturnId values the instance currently holds, including
			// values left by an earlier call to the three-argument Add.
			return AddEntity(cardEntity);
		}
		#endregion

		#region public string Add(cardEntity cardEntity, bool identity, bool returnId)
		/// <summary>
		/// 向数据库表新增加一行数据
		/// </summary>        
		/// <param name="cardEntity">cardEntity对象</param>
		/// <param name="identity">主键是整数类型，且是种子列时，设置为true</param>
		/// <param name="returnId">返回主键的值</param>
		/// <returns>主键</returns>
		public string Add(cardEntity cardEntity, Boolean identity, Boolean returnId) {
			// These assignments stay on the instance, so later calls to Add(cardEntity) on the
			// same manager keep these settings.
			Identity = identity;
			ReturnId = returnId;
			return AddEntity(cardEntity);
		}
		#endregion

		#region public int Update(cardEntity cardEntity)
		/// <summary>
		/// 更新数据库表中的一行数据
		/// </summary>        
		/// <param name="cardEntity">cardEntity对象</param>
		/// <returns>影响的行数</returns>
		public int Update(cardEntity cardEntity) {
			return UpdateEntity(cardEntity);
		}
		#endregion

		#region 使用“Id字段”获取cardEntity
		/// <summary>
		/// 使用“Id字段”获取cardEntity
		/// </summary>
		/// <param name="id">Id</param>
		/// <returns></returns>
		public cardEntity GetEntity(string id) {
			// int.Parse throws on a null or non-numeric id; "12" is parsed and then looked up as
			// GetEntity(12).
			return GetEntity(int.Parse(id));
		}
		/// <summary>
		/// 使用“Id字段”获取cardEntity
		/// </summary>
		/// <param name="id">Id</param>
		/// <returns></returns>
		public cardEntity GetEntity(int id) {
			// Filters on the primary key column, so at most one row is expected, and the entity is
			// populated from the returned DataTable.
			cardEntity cardEntity = new cardEntity(GetDataTable(new KeyValuePair<string, object>(cardEntity.FieldId, id)));
			return cardEntity;
		}
		#endregion

		#region 使用“编号字段”获取cardEntity
		/// <summary>
		/// 使用“编号字段”获取cardEntity
		/// </summary>
		/// <param name="code">编号</param>
		/// <returns></returns>
		public cardEntity GetEntityByCode(string code) {
			// Same lookup pattern as GetEntity, but filtered on the code column instead of the
			// key.
			cardEntity cardEntity = new cardEntity(GetDataTable(new KeyValuePair<string, object>(cardEntity.FieldCode, code)));
			return cardEntity;
		}
		#endregion

		#region public string AddEntity(cardEntity cardEntity)
		/// <summary>
		/// 向数据库表新增加一行数据
		/// </summary>        
		/// <param name="cardEntity">cardEntity对象</param>
		/// <returns>主键</returns>
		public string AddEntity(cardEntity cardEntity) {
			// Holds the key that is returned. It is filled only by the Oracle/DB2 sequence branch
			// when Id is null, or by the SqlServer/Access identity insert. Otherwise the method
			// returns an empty string.
			string identity = string.Empty;
			// A SortCode that is missing or 0 is replaced by the next sequence value for the table
			// name; SortCode 5 is kept as is. SetEntity later writes this value.
			if (!cardEntity.SortCode.HasValue || cardEntity.SortCode == 0) {
				cardEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}
			// The builder receives Identity and ReturnId so that EndInsert can decide whether to
			// fetch a generated key.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, cardEntity.FieldId);
			// Non-identity key: the caller must supply cardEntity.Id, which is written directly.
			if (Identity == false) {
				sqlBuilder.SetValue(cardEntity.FieldId, cardEntity.Id);
			} else {
				// Identity key without a returned id on Oracle or DB2: the key is computed by a
				// database sequence inside the INSERT. For table t_card the formula becomes
				// SEQ_T_CARD.NEXTVAL on Oracle or NEXT VALUE FOR SEQ_T_CARD on DB2.
				if (ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2)) {
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle) {
						sqlBuilder.SetFormula(cardEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.DB2) {
						sqlBuilder.SetFormula(cardEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				} else {
					// Identity is already true in this branch, so this reduces to Oracle/DB2 with
					// ReturnId true. On SqlServer or Access no Id value is set, and the database
					// generates it.
					if (Identity == true && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2)) {
						// A sequence value is fetched only when the entity has no Id. It is
						// written back into the entity, so the caller's object also carries the
						// new key.
						if (cardEntity.Id == null) {
							if (string.IsNullOrEmpty(identity)) {
								BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
								identity = sequenceManager.GetSequence(CurrentTableName);
							}
							// int.Parse requires the sequence value to be numeric.
							cardEntity.Id = int.Parse(identity);
						}
						// The key column is written explicitly: either the fetched sequence value
						// or the Id the caller already supplied.
						sqlBuilder.SetValue(cardEntity.FieldId, cardEntity.Id);
					}
				}
			}
			// Business columns are added after the key so that insert and update share one column
			// list.
			SetEntity(sqlBuilder, cardEntity);
			// Creator columns are written only when an operator is known; otherwise they are left
			// out of the INSERT.
			if (UserInfo != null) {
				sqlBuilder.SetValue(cardEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(cardEntity.FieldCreateBy, UserInfo.RealName);
			}
			// The creation time comes from the database clock, not the client machine, and the
			// modification time below is stamped the same way.
			sqlBuilder.SetDBNow(cardEntity.FieldCreateOn);
			if (UserInfo != null) {
				sqlBuilder.SetValue(cardEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(cardEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(cardEntity.FieldModifiedOn);
			// Only on SqlServer or Access with an identity key does the EndInsert result become
			// the returned key. For example, a non-identity insert on SqlServer returns "", and
			// Oracle with ReturnId true returns the sequence value fetched above.
			if (Identity == true && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access)) {
				identity = sqlBuilder.EndInsert().ToString();
			} else {
				sqlBuilder.EndInsert();
			}
			return identity;
		}
		#endregion

		#region public int UpdateEntity(cardEntity cardEntity)
		/// <summary>
		/// 更新数据库表中的一行数据
		/// </summary>        
		/// <param name="cardEntity">cardEntity对象</param>
		/// <returns>影响的行数</returns>
		public int UpdateEntity(cardEntity cardEntity) {
			// Built without identity settings because the key is used only in the WHERE clause.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			// Every business column is set from the entity's current values. Load the entity
			// first, for example with GetEntity, and change only the fields you need.
			SetEntity(sqlBuilder, cardEntity);
			// Creator columns are not touched on update; only the modifier and the modified time
			// change.
			if (UserInfo != null) {
				sqlBuilder.SetValue(cardEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(cardEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(cardEntity.FieldModifiedOn);
			// The row is matched by its primary key, and the affected-row count from EndUpdate is
			// returned.
			sqlBuilder.SetWhere(cardEntity.FieldId, cardEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		#endregion

		#region private void SetEntity(SQLBuilder sqlBuilder, cardEntity cardEntity)
		/// <summary>
		/// 设置CardEntity
		/// </summary>
		/// <param name="sqlBuilder"></param>
		/// <param name="cardEntity"></param>
		private void SetEntity(SQLBuilder sqlBuilder, cardEntity cardEntity) {
			// Shared by AddEntity and UpdateEntity. It sets neither the Id nor the create/modify
			// audit columns, which each caller adds itself. A new column must be added here to be
			// saved on both insert and update.
			sqlBuilder.SetValue(cardEntity.FieldCode, cardEntity.Code);
			sqlBuilder.SetValue(cardEntity.FieldName, cardEntity.Name);
			sqlBuilder.SetValue(cardEntity.FieldCardno, cardEntity.Cardno);
			sqlBuilder.SetValue(cardEntity.FieldLabno, cardEntity.Labno);
			sqlBuilder.SetValue(cardEntity.FieldLogiccardno, cardEntity.Logiccardno);
			sqlBuilder.SetValue(cardEntity.FieldLockerCode, cardEntity.LockerCode);
			sqlBuilder.SetValue(cardEntity.FieldPeople_id, cardEntity.People_id);
			sqlBuilder.SetValue(cardEntity.FieldCipher, cardEntity.Cipher);
			sqlBuilder.SetValue(cardEntity.FieldBuildDate, cardEntity.BuildDate);
			sqlBuilder.SetValue(cardEntity.FieldMakedate, cardEntity.Makedate);
			sqlBuilder.SetValue(cardEntity.FieldStarttime, cardEntity.Starttime);
			sqlBuilder.SetValue(cardEntity.FieldEndtime, cardEntity.Endtime);
			sqlBuilder.SetValue(cardEntity.FieldMediumType, cardEntity.MediumType);
			sqlBuilder.SetValue(cardEntity.FieldAllowtimes, cardEntity.Allowtimes);
			sqlBuilder.SetValue(cardEntity.FieldCondition, cardEntity.Condition);
			sqlBuilder.SetValue(cardEntity.FieldKind_no, cardEntity.Kind_no);
			sqlBuilder.SetValue(cardEntity.FieldKindName, cardEntity.KindName);
			sqlBuilder.SetValue(cardEntity.FieldMakeuser, cardEntity.Makeuser);
			sqlBuilder.SetValue(cardEntity.FieldOrderno, cardEntity.Orderno);
			sqlBuilder.SetValue(cardEntity.FieldSaletimes, cardEntity.Saletimes);
			sqlBuilder.SetValue(cardEntity.FieldOrdPrice, cardEntity.OrdPrice);
			sqlBuilder.SetValue(cardEntity.FieldOrgprice, cardEntity.Orgprice);
			sqlBuilder.SetValue(cardEntity.FieldPrice, cardEntity.Price);
			sqlBuilder.SetValue(cardEntity.FieldPrice2, cardEntity.Price2);
			sqlBuilder.SetValue(cardEntity.FieldWill_money, cardEntity.Will_money);
			sqlBuilder.SetValue(cardEntity.FieldYouHuiMoney, cardEntity.YouHuiMoney);
			sqlBuilder.SetValue(cardEntity.FieldBackmoney, cardEntity.Backmoney);
			sqlBuilder.SetValue(cardEntity.FieldRec_money, cardEntity.Rec_money);
			sqlBuilder.SetValue(cardEntity.FieldSaleOutType, cardEntity.SaleOutType);
			sqlBuilder.SetValue(cardEntity.FieldYajin, cardEntity.Yajin);
			sqlBuilder.SetValue(cardEntity.FieldLastmoney, cardEntity.Lastmoney);
			sqlBuilder.SetValue(cardEntity.FieldLastmoney2, cardEntity.Lastmoney2);
			sqlBuilder.SetValue(cardEntity.FieldCardSerialno, cardEntity.CardSerialno);
			sqlBuilder.SetValue(cardEntity.FieldPremakedate, cardEntity.Premakedate);
			sqlBuilder.SetValue(cardEntity.FieldLostdate, cardEntity.Lostdate);
			sqlBuilder.SetValue(cardEntity.FieldCardStatus, cardEntity.CardStatus);
			sqlBuilder.SetValue(cardEntity.FieldRemakedate, cardEntity.Remakedate);
			sqlBuilder.SetValue(cardEntity.FieldRemakCardno, cardEntity.RemakCardno);
			sqlBuilder.SetValue(cardEntity.FieldBuKaPhone, cardEntity.BuKaPhone);
			sqlBuilder.SetValue(cardEntity.FieldLevelStatus, cardEntity.LevelStatus);
			sqlBuilder.SetValue(cardEntity.FieldLevelUser, cardEntity.LevelUser);
			sqlBuilder.SetValue(cardEntity.FieldLeveldate, cardEntity.Leveldate);
			sqlBuilder.SetValue(cardEntity.FieldAPPID, cardEntity.APPID);
			// SortCode is written on update as well, so an update carries whatever SortCode the
			// entity holds.
			sqlBuilder.SetValue(cardEntity.FieldSortCode, cardEntity.SortCode);
			sqlBuilder.SetValue(cardEntity.FieldDeletionStateCode, cardEntity.DeletionStateCode);
			sqlBuilder.SetValue(cardEntity.FieldEnabled, cardEntity.Enabled);
			sqlBuilder.SetValue(cardEntity.FieldDescription, cardEntity.Description);
			sqlBuilder.SetValue(cardEntity.FieldT_MoneyInChargeMainID, cardEntity.T_MoneyInChargeMainID);
			sqlBuilder.SetValue(cardEntity.FieldZLYouHuiPlanID, cardEntity.ZLYouHuiPlanID);
			sqlBuilder.SetValue(cardEntity.FieldVIPMode, cardEntity.VIPMode);
			sqlBuilder.SetValue(cardEntity.FieldVIPValidays, cardEntity.VIPValidays);
			sqlBuilder.SetValue(cardEntity.FieldVipSynState, cardEntity.VipSynState);
			sqlBuilder.SetValue(cardEntity.FieldVipSynDate, cardEntity.VipSynDate);
			sqlBuilder.SetValue(cardEntity.FieldAllowTimesType, cardEntity.AllowTimesType);
			sqlBuilder.SetValue(cardEntity.FieldVipSynStateHint, cardEntity.VipSynStateHint);
			sqlBuilder.SetValue(cardEntity.FieldVipPicCount, cardEntity.VipPicCount);
			sqlBuilder.SetValue(cardEntity.FieldVipSynAskCount, cardEntity.VipSynAskCount);
			sqlBuilder.SetValue(cardEntity.FieldIDCount, cardEntity.IDCount);
			sqlBuilder.SetValue(cardEntity.FieldPaidtype, cardEntity.Paidtype);
			sqlBuilder.SetValue(cardEntity.FieldSocialNM, cardEntity.SocialNM);
			sqlBuilder.SetValue(cardEntity.FieldSocialno, cardEntity.Socialno);
			sqlBuilder.SetValue(cardEntity.FieldBillType, cardEntity.BillType);
			sqlBuilder.SetValue(cardEntity.FieldLockTime, cardEntity.LockTime);
			sqlBuilder.SetValue(cardEntity.FieldBackTicketOrderno, cardEntity.BackTicketOrderno);
			sqlBuilder.SetValue(cardEntity.FieldUpLoaded, cardEntity.UpLoaded);
			sqlBuilder.SetValue(cardEntity.FieldBodate, cardEntity.Bodate);
			sqlBuilder.SetValue(cardEntity.FieldUsedate, cardEntity.Usedate);
			sqlBuilder.SetValue(cardEntity.FieldSeatid, cardEntity.Seatid);
			sqlBuilder.SetValue(cardEntity.FieldMerchantInfoID, cardEntity.MerchantInfoID);
			sqlBuilder.SetValue(cardEntity.FieldSellWithId, cardEntity.SellWithId);
			sqlBuilder.SetValue(cardEntity.FieldIdnamelist, cardEntity.Idnamelist);
			sqlBuilder.SetValue(cardEntity.FieldIdnolist, cardEntity.Idnolist);
			sqlBuilder.SetValue(cardEntity.FieldBookid, cardEntity.Bookid);
			sqlBuilder.SetValue(cardEntity.FieldSaletype, cardEntity.Saletype);
			sqlBuilder.SetValue(cardEntity.FieldSupplier, cardEntity.Supplier);
			sqlBuilder.SetValue(cardEntity.FieldActivitySessionID, cardEntity.ActivitySessionID);
			sqlBuilder.SetValue(cardEntity.FieldStockCode, cardEntity.StockCode);
			sqlBuilder.SetValue(cardEntity.FieldSubject, cardEntity.Subject);
			sqlBuilder.SetValue(cardEntity.FieldUseUser, cardEntity.UseUser);
			sqlBuilder.SetValue(cardEntity.FieldGroupID, cardEntity.GroupID);
			sqlBuilder.SetValue(cardEntity.FieldBFenZhan, cardEntity.BFenZhan);
			sqlBuilder.SetValue(cardEntity.FieldBBaoXian, cardEntity.BBaoXian);
			sqlBuilder.SetValue(cardEntity.FieldCcode, cardEntity.Ccode);
			// Idcard is the last column copied. The set of columns here fixes what insert and
			// update can persist.
			sqlBuilder.SetValue(cardEntity.FieldIdcard, cardEntity.Idcard);
		}
		#endregion

		#region public int Delete(int id)
		/// <summary>
		/// 删除数据库表中的一行数据
		/// </summary>
		/// <param name="id">Id</param>
		public int Delete(int id) {
			// Deletes by primary key through the base Delete with a single key/value filter, and
			// returns the base result.
			return Delete(new KeyValuePair<string, object>(cardEntity.FieldId, id));
		}
		#endregion

		#region public string GetUpdateLog(cardEntity newEntity)
		/// <summary>
		/// 使用“实体类”获取更新操作的日志
		/// </summary>
		/// <param name="newEntity">新实体类</param>
		/// <returns>日志</returns>
		public string GetUpdateLog(cardEntity newEntity) {
			// Reloads the stored row using newEntity.Id. The entity must carry a numeric Id,
			// because GetEntity(string) parses it with int.Parse.
			cardEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder logInfo = new StringBuilder();
			// A subclass instance passed as newEntity has a different runtime type, and the log
			// then stays empty.
			if (oldEntity.GetType() == newEntity.GetType()) {
				// When Equals reports the two entities as equal, no property is compared and an
				// empty string is returned.
				if (!oldEntity.Equals(newEntity)) {
					// 将获取到实体类转换成PropertyInfo数组
					System.Reflection.PropertyInfo[] propertyInfos = typeof(cardEntity).GetProperties();
					// Each public property of cardEntity is handed to BuildUpdateLog with its old
					// value, its new value and the display name from GetPropertyName.
					for (int i = 0; i < propertyInfos.Length; i++) {
						// 循环遍历属性
						object oldValue = propertyInfos[i].GetValue(oldEntity, null);
						object newValue = propertyInfos[i].GetValue(newEntity, null);
						logInfo.Append(BuildUpdateLog(propertyInfos[i].Name, newEntity.GetPropertyName(propertyInfos[i].Name), oldValue, newValue));
					}
				}
			}
			return logInfo.ToString();
		}
		#endregion

		#region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		/// <summary>
		/// 使用“参数”获取更新操作的日志
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="parameter">参数</param>
		/// <returns>日志</returns>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter) {
			cardEntity newEntity = new cardEntity();
			// Reads one stored value through the base GetProperty. parameter.Key is used both as
			// the column to read and as the property name passed to GetPropertyName.
			object oldValue = base.GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			// Only one field is logged, so the single BuildUpdateLog result is returned directly.
			string logInfo = BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
			return logInfo;
		}
		#endregion

		#region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 使用“参数”获取更新操作的日志
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="parameters">参数</param>
		/// <returns>日志</returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) {
			// The stored row is loaded once and reused for every parameter.
			cardEntity oldEntity = GetEntity(id);
			StringBuilder logInfo = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters) {
				// Each parameter.Key must match a cardEntity property name exactly. Otherwise
				// reflection's GetProperty returns null and the GetValue call fails.
				object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newValue = parameter.Value;
				logInfo.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return logInfo.ToString();
		}
		#endregion
		#endregion

		#region 业务部分
		/// <summary>
		/// 使用“卡号”获取cardEntity
		/// </summary>
		/// <param name="code">卡号</param>
		/// <returns></returns>
		public cardEntity GetEntityByCardno(string code) {
			// Despite the parameter name, this filters on the card number column, not the code
			// column used by GetEntityByCode.
			cardEntity cardEntity = new cardEntity(GetDataTable(new KeyValuePair<string, object>(cardEntity.FieldCardno, code)));
			return cardEntity;
		}
		#endregion
	}
}
