/*
 * Persists records of one table, by default tMobileBillMainEntity.TableName, on top of
 * BaseManager. The Add overloads go through AddEntity and Update through UpdateEntity; both build
 * statements with SQLBuilder and take their business columns from SetEntity. How the key is
 * supplied depends on Identity, ReturnId and the database type in DbHelper, and the three-argument
 * Add changes the first two for the life of the instance. The GetUpdateLog overloads load the
 * stored row and build change text with BuildUpdateLog, either over all properties or over
 * caller-named fields.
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
	/// tMobileBillMainManager
	/// 电话充值汇总
	/// </summary>
	public class tMobileBillMainManager : BaseManager, IBaseManager
	{
		#region BaseManager 构造器方法
		/// <summary>
		/// Sets the default table, the "Id" key and Identity from the entity flag; the IDbHelper
		/// and BaseUserInfo constructors build on this one.
		/// </summary>
		public tMobileBillMainManager()
		{
			CurrentTableName = tMobileBillMainEntity.TableName;
			PrimaryKey = "Id";
			Identity = tMobileBillMainEntity.keyIsIdentity;
		}

		/// <summary>
		/// Does not chain to this(), so it sets the same key settings itself and leaves DbHelper
		/// and UserInfo empty.
		/// </summary>
		public tMobileBillMainManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = tMobileBillMainEntity.keyIsIdentity;
		}

		public tMobileBillMainManager(IDbHelper dbHelper)
			: this()
		{
			this.DbHelper = dbHelper;
		}

		public tMobileBillMainManager(BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}

		public tMobileBillMainManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			UserInfo = userInfo;
		}

		public tMobileBillMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			// Applied after the chained constructors have run, so it overrides the default table
			// name.
			CurrentTableName = tableName;
		}

		public tMobileBillMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			// The table is only stored on the base class; nothing below reads it.
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		#region IBaseManager 成员 新增、更新方法
		/// <summary>
		/// tMobileBillMainManager.Add
		/// 增加
		/// </summary>
		/// <param name="tMobileBillMainEntity">实体变量</param>
		public string Add(tMobileBillMainEntity tMobileBillMainEntity)
		{
			return AddEntity(tMobileBillMainEntity);
		}

		public string Add(tMobileBillMainEntity tMobileBillMainEntity, bool identity, bool returnId)
		{
			// These flags are instance state, so they also apply to later calls of the
			// one-argument Add.
			Identity = identity;
			ReturnId = returnId;
			return AddEntity(tMobileBillMainEntity);
		}


		/// <summary>
		/// tMobileBillMainManager.Update
		/// 修改
		/// </summary>
		public int Update(tMobileBillMainEntity tMobileBillMainEntity)
		{
			return UpdateEntity(tMobileBillMainEntity);
		}

		#endregion

		#region IBaseManager 成员
		/// <summary>
		/// tMobileBillMainManager.GetEntity()
		/// 获取实体类
		/// </summary>
		public tMobileBillMainEntity GetEntity(string id)
		{
			// Throws if id is null or not an integer, because int.Parse does no checking.
			return GetEntity(int.Parse(id));
		}

		/// <summary>
		/// tMobileBillMainManager.GetEntity()
		/// 获取实体类
		/// </summary>
		public tMobileBillMainEntity GetEntity(int id)
		{
			// Fetches rows where Id equals id and hands the DataTable to the entity constructor.
			tMobileBillMainEntity tMobileBillMainEntity = new tMobileBillMainEntity(GetDataTable(
				new KeyValuePair<string, object>(tMobileBillMainEntity.FieldId, id)));
			return tMobileBillMainEntity;
		}

		public tMobileBillMainEntity GetEntityByCode(string code)
		{
			// Filters on the Code column instead of Id.
			tMobileBillMainEntity tMobileBillMainEntity = new tMobileBillMainEntity(GetDataTable(
				new KeyValuePair<string, object>(tMobileBillMainEntity.FieldCode, code)));
			return tMobileBillMainEntity;
		}

		/// <summary>
		/// tMobileBillMainEntity.AddEntity
		/// 基类实现方法 增加
		/// </summary>
		/// <param name="tMobileBillMainEntity">实体变量</param>
		public string AddEntity(tMobileBillMainEntity tMobileBillMainEntity)
		{
			string identityId = string.Empty;
			// Fills a missing or zero SortCode from BaseClass.GetSequence keyed by the current
			// table name.
			if (tMobileBillMainEntity.SortCode == null || tMobileBillMainEntity.SortCode == 0)
			{
				tMobileBillMainEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}

			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tMobileBillMainEntity.FieldId);
			// Non-identity tables take the Id the caller put on the entity, and the method then
			// returns "".
			if (!Identity)
			{
				sqlBuilder.SetValue(tMobileBillMainEntity.FieldId, tMobileBillMainEntity.Id);
			}
			else
			{
				// Identity on and ReturnId off on Oracle or SQL Server: a sequence formula is
				// inserted, e.g. table "bill" gives "SEQ_BILL.NEXTVAL " or "NEXT VALUE FOR
				// SEQ_BILL"; the new key is not read back, so "" is returned.
				if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tMobileBillMainEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tMobileBillMainEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					// Here ReturnId is on or the database is some other type; only Oracle and SQL
					// Server get a key written in this branch.
					if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						// A number is drawn from BaseSequenceManager only for a null Id; a preset
						// Id is kept and the result stays "".
						if (tMobileBillMainEntity.Id == null)
						{
							if (String.IsNullOrEmpty(identityId))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
								identityId = baseSequenceManager.GetSequence(CurrentTableName);
							}
							// A non-numeric sequence value makes int.Parse throw before anything
							// is inserted.
							tMobileBillMainEntity.Id = int.Parse(identityId);
						}
						sqlBuilder.SetValue(tMobileBillMainEntity.FieldId, tMobileBillMainEntity.Id);
					}
				}
			}
			// Business columns are added after the key so both statements carry the same set from
			// SetEntity.
			SetEntity(sqlBuilder, tMobileBillMainEntity);
			// Creator and modifier ids and names need UserInfo; both timestamps use the database
			// time regardless.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tMobileBillMainEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(tMobileBillMainEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tMobileBillMainEntity.FieldCreateOn);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tMobileBillMainEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tMobileBillMainEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tMobileBillMainEntity.FieldModifiedOn);
			// Access and MySql give the new identity only as the EndInsert result, which is turned
			// into the returned string.
			if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				identityId = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			// Worked case: SQL Server, Identity on, ReturnId on, Id null returns the fetched
			// sequence text; with ReturnId off it returns "".
			return identityId;
		}

		/// <summary>
		/// tMobileBillMainEntity.UpdateEntity
		/// 基类实现方法 修改
		/// </summary>
		public int UpdateEntity(tMobileBillMainEntity tMobileBillMainEntity)
		{
			// Writes all SetEntity columns from the entity, refreshes only the modifier fields and
			// time, and targets the row by Id.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, tMobileBillMainEntity);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tMobileBillMainEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tMobileBillMainEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tMobileBillMainEntity.FieldModifiedOn);
			sqlBuilder.SetWhere(tMobileBillMainEntity.FieldId, tMobileBillMainEntity.Id);

			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// Single list of business columns for both insert and update; Id, creator and modifier
		/// columns are set by the callers.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tMobileBillMainEntity tMobileBillMainEntity)
		{
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldName, tMobileBillMainEntity.Name);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldCode, tMobileBillMainEntity.Code);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldBillType, tMobileBillMainEntity.BillType);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldPayCode, tMobileBillMainEntity.PayCode);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldPayid, tMobileBillMainEntity.Payid);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldPaymoney, tMobileBillMainEntity.Paymoney);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldPayid2, tMobileBillMainEntity.Payid2);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldPaymoney2, tMobileBillMainEntity.Paymoney2);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldTotalnum, tMobileBillMainEntity.Totalnum);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldOrderno, tMobileBillMainEntity.Orderno);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldShopMsg, tMobileBillMainEntity.ShopMsg);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldEnabled, tMobileBillMainEntity.Enabled);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldDeletionStateCode, tMobileBillMainEntity.DeletionStateCode);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldSortCode, tMobileBillMainEntity.SortCode);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldTerminal, tMobileBillMainEntity.Terminal);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldDescription, tMobileBillMainEntity.Description);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldOperateID, tMobileBillMainEntity.OperateID);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldSocialNO, tMobileBillMainEntity.SocialNO);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldSocialNM, tMobileBillMainEntity.SocialNM);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldBuyer, tMobileBillMainEntity.Buyer);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldBuyerPhone, tMobileBillMainEntity.BuyerPhone);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldTicketCount, tMobileBillMainEntity.TicketCount);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldTimelimitid, tMobileBillMainEntity.Timelimitid);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldTimelimitnm, tMobileBillMainEntity.Timelimitnm);
            sqlBuilder.SetValue(tMobileBillMainEntity.FieldPaidtype, tMobileBillMainEntity.Paidtype);
            sqlBuilder.SetValue(tMobileBillMainEntity.FieldSalePage, tMobileBillMainEntity.SalePage);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldTableID, tMobileBillMainEntity.TableID);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldSVCardno, tMobileBillMainEntity.SVCardno);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldJobType, tMobileBillMainEntity.JobType);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldOtherData, tMobileBillMainEntity.OtherData);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldMerchantID, tMobileBillMainEntity.MerchantID);
			sqlBuilder.SetValue(tMobileBillMainEntity.FieldBatchBZ, tMobileBillMainEntity.BatchBZ);
	        sqlBuilder.SetValue(tMobileBillMainEntity.FieldOut_trade_no, tMobileBillMainEntity.Out_trade_no);
        }
		#endregion

		/// <summary>
		/// Removes rows matching Id through the base Delete.
		/// </summary>
		public int Delete(int id)
		{
			return Delete(new KeyValuePair<string, object>(tMobileBillMainEntity.FieldId, id));
		}

		/// <summary>
		/// 写入更新日志
		/// </summary>
		/// <param name="newEntity"></param>
		/// <returns></returns>
		public string GetUpdateLog(tMobileBillMainEntity newEntity)
		{
			// A null Id turns into "" here, which int.Parse in GetEntity(string) rejects.
			tMobileBillMainEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
			StringBuilder updateLog = new StringBuilder();
			// If Equals reports the loaded and new entities equal, the method returns an empty
			// string without checking properties.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))//如果类型一致，并且 两个实体不相等
			{
				// Every public property is compared and logged in the order reflection returns
				// them, using GetPropertyName for the readable label.
				PropertyInfo[] entityInfo = typeof(tMobileBillMainEntity).GetProperties();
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
			// Created only to resolve the label; the stored value comes from the base GetProperty
			// by id and key.
			tMobileBillMainEntity tMobileBillMainEntity = new tMobileBillMainEntity();
			object oldObject = GetProperty(id, parameter.Key);
			object newObject = parameter.Value;
			return BuildUpdateLog(parameter.Key, tMobileBillMainEntity.GetPropertyName(parameter.Key), oldObject, newObject);
		}

		/// <summary>
		/// 写入更新日志
		/// </summary>
		/// <param name="id">实体ID</param>
		/// <param name="parameters">要修改的字段和值</param>
		/// <returns></returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// The row is loaded once for all keys; a key that is not an exact property name makes
			// GetProperty return null and the GetValue call throw.
			tMobileBillMainEntity oldEntity = GetEntity(id);
			StringBuilder updateLog = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				object oldObject = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newObject = parameter.Value;
				updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObject, newObject));
			}
			// Entries appear in the same order as the parameters list.
			return updateLog.ToString();
		}


	}
}
