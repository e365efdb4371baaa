/*
 * Reads and writes rows of a second table (the entity's TableName or a caller-supplied name) whose
 * columns include a main record id, order and online detail ids, book and back counts, a date span
 * with a day count, money amounts and three prices. AddEntity defaults SortCode and Id, writes
 * every business column through SetEntity, then sets creator and modifier audit columns and
 * database timestamps. UpdateEntity writes the same columns plus modifier fields and keys on Id,
 * and GetEntity and GetEntityByCode build an entity from a filtered DataTable. The three
 * GetUpdateLog overloads collect old and new values and join the strings BuildUpdateLog returns.
 * All calls share the instance's Identity, ReturnId, CurrentTableName, DbHelper and UserInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	///<summary>
	///房间使用记录明细(tRoomUseInBookDetail)
	///</summary>
	public class tRoomUseInBookDetailManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// The key column is always "Id", and the identity flag comes from keyIsIdentity; the
		/// constructors that take a DbHelper or a user chain here and inherit the default table
		/// name.
		/// </summary>
		public tRoomUseInBookDetailManager()
		{
			CurrentTableName = tRoomUseInBookDetailEntity.TableName;
			PrimaryKey = "Id";
			this.Identity = tRoomUseInBookDetailEntity.keyIsIdentity;
		}
		
		/// <summary>
		/// Does not chain to this(): it repeats the key and identity settings with the given table
		/// name and leaves DbHelper and UserInfo as the base class sets them.
		/// </summary>
		public tRoomUseInBookDetailManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			this.Identity = tRoomUseInBookDetailEntity.keyIsIdentity;
		}

		public tRoomUseInBookDetailManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper; 
		}
		public tRoomUseInBookDetailManager(BaseUserInfo userInfo) : this()
		{
			this.UserInfo = userInfo; 
		}

		public tRoomUseInBookDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper) 
		{
			this.UserInfo = userInfo; 
		}

		/// <summary>
		/// The table name set by the chained constructors is overwritten last, so the argument
		/// decides the target table.
		/// </summary>
		public tRoomUseInBookDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper,userInfo)
		{
			CurrentTableName = tableName;
		}

		/// <summary>
		/// Only stores dtOptionInfo on the base field; no method shown here reads it.
		/// </summary>
		public tRoomUseInBookDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo; 
		}
		
		#endregion

		#region 增加方法
        /// <summary>
        /// 增加实体方法
        /// </summary>
        public string Add(tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity)
        {
            return AddEntity(tRoomUseInBookDetailEntity);
        }

        /// <summary>
        /// These flags persist on the instance for later calls; Identity is cleared again inside
        /// AddEntity, while ReturnId reaches the SQLBuilder.
        /// </summary>
        public string Add(tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity, bool identity, bool returnId)
        {
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tRoomUseInBookDetailEntity);
        }
		#endregion
		
		#region 修改方法
        /// <summary>
        /// 更新实体方法
        /// </summary>
        public int Update(tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity)
        {
            return UpdateEntity(tRoomUseInBookDetailEntity);
        }
		#endregion
		

		#region 获得一条数据方法

		#region public tRoomUseInBookDetailEntity GetEntity(string id)
        ///<summary>
        /// 获得数据实体
        ///</summary>
        public tRoomUseInBookDetailEntity GetEntity(string id)
        {
            // Builds the entity from the rows GetDataTable returns for the Id filter; the entity's
            // DataTable constructor does the field mapping.
            tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity = new tRoomUseInBookDetailEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUseInBookDetailEntity.FieldId, id)));
            return tRoomUseInBookDetailEntity;
        }

        /// <summary>
        /// 根据编号返回数据实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>数据记录实体</returns>
        public tRoomUseInBookDetailEntity GetEntityByCode(string code)
        {
            // Same mapping, but the filter is on the Code column.
            tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity = new tRoomUseInBookDetailEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUseInBookDetailEntity.FieldCode, code)));
            return tRoomUseInBookDetailEntity;
        }
		#endregion
		
		#region public string AddEntity(tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity)
        /// <summary>
        /// Returns the key of the inserted row as a string and writes any defaulted SortCode and
        /// generated Id back into the passed entity. Order matters: the key is fixed first, then
        /// SetEntity adds the business columns, then the audit columns, and EndInsert runs last.
        /// </summary>
        public string AddEntity(tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity)
        {
			//确定返回的ID
			string id = String.Empty;
			// Clearing Identity sends the insert down the branch that writes the key explicitly,
			// whatever flag Add received.
			Identity = false;
			// Null or 0 is treated as no SortCode and replaced with the table's next
			// BaseClass.GetSequence value; any other value, e.g. 12, is inserted unchanged.
			if (tRoomUseInBookDetailEntity.SortCode == null || tRoomUseInBookDetailEntity.SortCode == 0)
			{
				tRoomUseInBookDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}
			// A caller-supplied Id is kept as the return value; e.g. an entity with Id "B7" is
			// inserted and "B7" is returned.
			if (tRoomUseInBookDetailEntity.Id != null)
			{
				id = tRoomUseInBookDetailEntity.Id.ToString();
			}
			// Identity and ReturnId are read into the builder here, so changes after this line
			// have no effect on it.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tRoomUseInBookDetailEntity.FieldId);
			//主键 非自增长 
			if (!Identity)
			{
				//如果没有提供ID，则自动生成ID
				if (String.IsNullOrEmpty(tRoomUseInBookDetailEntity.Id))
				{
					// When Id is null or empty, a new GUID string becomes both the stored key and
					// the return value.
					id = BaseBusinessLogic.NewGuid();
					tRoomUseInBookDetailEntity.Id = id;
				}
				sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldId, tRoomUseInBookDetailEntity.Id);
			}
			//自增长
			else
			{
				//是自增长的，ID从序列中获取或从Identity函数获得，而不用填写
				//需要识别当前数据库类型，以便构建正确的SQL语句
				if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.OleDb))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tRoomUseInBookDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.OleDb)
					{
						sqlBuilder.SetFormula(tRoomUseInBookDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.OleDb))
					{
						//如果没有提供ID，则自动生成Id
						if (String.IsNullOrEmpty(tRoomUseInBookDetailEntity.Id))
						{
							if (String.IsNullOrEmpty(id))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
								id = baseSequenceManager.GetSequence(CurrentTableName);
							}
							tRoomUseInBookDetailEntity.Id = id;
						}
						sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldId, tRoomUseInBookDetailEntity.Id);
					}
				}
			}
			// The shared column list follows the key, so insert and update store the same business
			// fields.
			SetEntity(sqlBuilder, tRoomUseInBookDetailEntity);
			// Without a UserInfo the creator and modifier id and name columns are left out of the
			// insert, but CreateOn and ModifiedOn still get the database time.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRoomUseInBookDetailEntity.FieldCreateOn);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRoomUseInBookDetailEntity.FieldModifiedOn);
			// EndInsert's result replaces the id only for the identity case on SQL Server or
			// MySQL; in other cases the id chosen earlier is returned.
			if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				id = sqlBuilder.EndInsert().ToString(); // 返回当前ID
			}
			else
			{
				sqlBuilder.EndInsert();
			}
            return id;
        }
		#endregion
		

		#region public int UpdateEntity(tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity)
        /// <summary>
		/// 更新一条数据
		/// </summary>
        public int UpdateEntity(tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity)
        {
			// The key appears only in the WHERE clause, so the builder needs no identity settings.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
			// All columns listed in SetEntity are overwritten from the passed entity, so a partial
			// update should start from an entity read with GetEntity; other fields otherwise take
			// whatever the passed object holds.
			SetEntity(sqlBuilder, tRoomUseInBookDetailEntity);
			// Only modifier columns and ModifiedOn are refreshed on update; creator columns keep
			// their inserted values.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRoomUseInBookDetailEntity.FieldModifiedOn);

            // The WHERE clause matches the entity's Id; the integer from EndUpdate is returned
            // unchanged.
            sqlBuilder.SetWhere(tRoomUseInBookDetailEntity.FieldId, tRoomUseInBookDetailEntity.Id);
            return sqlBuilder.EndUpdate();
        }
		#endregion
		
		#region private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity)
        /// <summary>
        /// Single column list for AddEntity and UpdateEntity; a field left out here is neither
        /// inserted nor updated. Key and audit columns are written by the callers instead.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity)
        {
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldCode, tRoomUseInBookDetailEntity.Code);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldName, tRoomUseInBookDetailEntity.Name);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldTRoomUseInMainID, tRoomUseInBookDetailEntity.TRoomUseInMainID);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldOrderID, tRoomUseInBookDetailEntity.OrderID);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldOnlineDetailID, tRoomUseInBookDetailEntity.OnlineDetailID);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldOperateID, tRoomUseInBookDetailEntity.OperateID);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldRoomTypeID, tRoomUseInBookDetailEntity.RoomTypeID);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldLoginDate, tRoomUseInBookDetailEntity.LoginDate);
			// Counts, dates, Days and money amounts are stored exactly as the entity holds them;
			// nothing here derives Days from BeginLenDate and EndDate or checks one amount against
			// another.
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldBookCount, tRoomUseInBookDetailEntity.BookCount);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldBackCount, tRoomUseInBookDetailEntity.BackCount);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldBeginLenDate, tRoomUseInBookDetailEntity.BeginLenDate);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldEndDate, tRoomUseInBookDetailEntity.EndDate);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldDays, tRoomUseInBookDetailEntity.Days);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldBookMoney, tRoomUseInBookDetailEntity.BookMoney);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldBackMoney, tRoomUseInBookDetailEntity.BackMoney);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldState, tRoomUseInBookDetailEntity.State);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldEnabled, tRoomUseInBookDetailEntity.Enabled);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldDeletionStateCode, tRoomUseInBookDetailEntity.DeletionStateCode);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldSortCode, tRoomUseInBookDetailEntity.SortCode);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldDescription, tRoomUseInBookDetailEntity.Description);
			// DefaultPrice, LowPrice and Price are written as given, with no comparison among them
			// in this method.
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldDefaultPrice, tRoomUseInBookDetailEntity.DefaultPrice);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldLowPrice, tRoomUseInBookDetailEntity.LowPrice);
			sqlBuilder.SetValue(tRoomUseInBookDetailEntity.FieldPrice, tRoomUseInBookDetailEntity.Price);
        }
		#endregion
		#endregion


        #region 删除、移空方法

        #region Delete(string id) 根据ID进行删除
        /// <summary>
		/// 删除对应记录
		/// </summary>
		/// <param name="id">项目ID</param>
        ///<returns></returns>
		public int Delete(string id)
		{
            // Turns the id into one Id condition and passes it to the base Delete overload that
            // takes key-value pairs.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseInBookDetailEntity.FieldId, id) });
		}
		#endregion

		#endregion
		/// <summary>
		/// 获取修改记录
		/// </summary>
		/// <param name="newEntity">实体</param>
		public string GetUpdateLog(tRoomUseInBookDetailEntity newEntity)
		{
			// newEntity.Id must be set, because the stored row loaded for it supplies every old
			// value.
			tRoomUseInBookDetailEntity entity = GetEntity(newEntity.Id.ToString());
			StringBuilder builder = new StringBuilder();
			if (entity.GetType() == newEntity.GetType())
			{
				// If the two entities are Equal nothing is appended and an empty string is
				// returned.
				if (!entity.Equals(newEntity))
				{
					// Every public property of the entity type is read from both objects by
					// reflection, and each BuildUpdateLog result is appended in the order
					// GetProperties returns them.
					PropertyInfo[] properties = typeof(tRoomUseInBookDetailEntity).GetProperties();
					for (int i = 0; i < properties.Length; i++)
					{
						object oldValue = properties[i].GetValue(entity, null);
						object newValue = properties[i].GetValue(newEntity, null);
						builder.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
					}
				}
			}
			return builder.ToString();
		}

        /// <summary>
        /// 获取修改记录
        /// </summary>
        /// <param name="id">实体主鍵</param>
        /// <param name="parameter">字段值对</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The empty entity is used only for GetPropertyName; the old value comes from
            // GetProperty, which reads it for this id and key.
            tRoomUseInBookDetailEntity entity = new tRoomUseInBookDetailEntity();
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;

            return BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取修改记录
        /// </summary>
		/// <param name="id">实体主鍵</param>
        /// <param name="parameters">字段值对</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
			// One GetEntity load serves all pairs; each key is looked up as a property name, and a
			// key matching no property makes GetProperty return null so the GetValue call throws.
			tRoomUseInBookDetailEntity entity = GetEntity(id);
			StringBuilder builder = new StringBuilder();
            
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                var oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                var newValue = parameter.Value;
                builder.Append(BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
			return builder.ToString();
		}
	}
}
