/*
 * Inserts, updates, deletes and reads rows of one table through the BaseManager methods, mapping
 * each tShopCountEntity property to a column. Every constructor sets the table name, key column
 * and identity flag on the manager, and later calls read them. Inserts and updates both pass
 * through SetEntity, which copies the business columns onto a SQLBuilder. AddEntity or
 * UpdateEntity then add the user and time audit columns and run the statement. The GetUpdateLog
 * overloads reload the stored row by Id and pass each old and new value pair to BuildUpdateLog to
 * build change text.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
   
	/// <summary>
	/// 商户余额统计表
	/// </summary>
	public class tShopCountManager : BaseManager, IBaseManager
	{
	#region  构造函数
		
/// <summary>
        /// 构造函数
        /// </summary>
		public tShopCountManager()
		{
			 // The default table, the key column name and the identity flag all come from the
			 // entity class. The dbHelper and userInfo constructors chain here, so they start from
			 // these values.
			 CurrentTableName = tShopCountEntity.TableName;
			 PrimaryKey = "Id";
             Identity = tShopCountEntity.keyIsIdentity;
		}
        
		/// <summary>
        /// 构造函数
        /// </summary>
       	/// <param name="tableName">当前表名</param>
		public tShopCountManager(string tableName)
		{
			 // This constructor does not chain to the parameterless one and assigns no DbHelper or
			 // UserInfo. It only points the manager at another table.
			 CurrentTableName = tableName;
			 PrimaryKey = "Id";
             Identity = tShopCountEntity.keyIsIdentity;
		}    

		/// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper.</param>
		public tShopCountManager(IDbHelper dbHelper):this()
		{
			 // This runs after this(), so the entity's default table name is already set when the
			 // helper is stored.
			 DbHelper = dbHelper;
		}

		/// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
		public tShopCountManager(BaseUserInfo userInfo):this()
		{
             // UserInfo supplies the creator and modifier columns in AddEntity and UpdateEntity.
             // When it is null, those columns are left out of the statement.
             UserInfo = userInfo;
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper.</param>
        /// <param name="userInfo">当前用户</param>
        public tShopCountManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper.</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">当前表名</param>
        public tShopCountManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // This is assigned after the chained constructors, so it replaces the default table
            // for every later call. That includes the SEQ_ name that AddEntity builds from
            // CurrentTableName.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 使用OptionInfo构造时，不会读取数据字典和会阻止使用Option字段调用和修改相关方法
        /// </summary>
        /// <param name="dbHelper">IDbHelper.</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">选项模式信息</param>
        public tShopCountManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
	#endregion

	#region  成员方法
		#region 增加
		/// <summary>
		/// 增加一条记录
		/// </summary>
		/// <param name="tShopCountEntity">tShopCountEntity实体</param>
        /// <returns>增加记录Id</returns>
		public string Add(tShopCountEntity tShopCountEntity)
		{
			// AddEntity returns the key it used, or an empty string when no key was known.
			return AddEntity(tShopCountEntity);
		}
        
        		/// <summary>
		/// 增加tShopCountEntity实体
		/// </summary>
		/// <param name="tShopCountEntity">tShopCountEntity实体</param>
        /// <param name="identity">自增列</param>
        /// <param name="returnId">返回自增列</param>
        /// <returns>Id</returns>
        public string Add(tShopCountEntity tShopCountEntity, bool identity, bool returnId)
        {
            // Both flags stay stored on the manager and affect later calls on the same instance.
            // AddEntity then resets Identity to false before it builds the insert, so only
            // ReturnId carries through.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tShopCountEntity);
        }
		#endregion
		
		#region 更新
		/// <summary>
        /// 更新一条记录
        /// </summary>
		/// <param name="tShopCountEntity">tShopCountEntity实体</param>
        /// <returns>影响的行数</returns> 
        public int Update(tShopCountEntity tShopCountEntity)
        {
			return UpdateEntity(tShopCountEntity);
        }
		#endregion

		#region 查询
		/// <summary>
		/// 获得一个对象实体
		/// </summary>
        public tShopCountEntity GetEntity(string id)
		{
			// This selects rows whose Id column equals id. The entity constructor then reads its
			// values from the resulting DataTable.
			tShopCountEntity tShopCountEntity= new tShopCountEntity(GetDataTable(new KeyValuePair<string, object>( tShopCountEntity.FieldId, id)));
			return tShopCountEntity;
		}
		
		/// <summary>
		/// 根据编号获得一个对象实体
		/// </summary>
        public tShopCountEntity GetEntityByCode(string code)
		{
			// This is the same lookup as GetEntity, but it filters on the Code column instead of
			// the key.
			tShopCountEntity tShopCountEntity= new tShopCountEntity(GetDataTable(new KeyValuePair<string, object>( tShopCountEntity.FieldCode, code)));
			return tShopCountEntity;
		}
		#endregion

		#region  扩展成员方法
	
		#region 增加
		/// <summary>
		/// 增加tShopCountEntity实体
		/// </summary>
		/// <param name="tShopCountEntity">tShopCountEntity实体</param>
        /// <returns>Id</returns>
        public string AddEntity(tShopCountEntity tShopCountEntity)
		{
			// This starts empty, so a caller gets an empty string back when no key is set or
			// generated below.
			string newId=string.Empty;
			// 获取下一个Id，但有的表是自动增加的，所以不需要设置主键，系统会自动忽略这个值的更新
			Identity = false;
            //序号自动增加时。
            if ((tShopCountEntity.SortCode == 0 || tShopCountEntity.SortCode == null))
            {
                // A SortCode of 0 or null counts as unset and is filled from BaseClass.GetSequence
                // for the current table name. For example, a new entity with SortCode 0 leaves
                // here with the next value for its table.
                tShopCountEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            if (tShopCountEntity.Id != null)
		    {
                // A caller-supplied Id is kept as the return value.
                newId = tShopCountEntity.Id.ToString();
		    }

		    // Identity was set to false just above, so the builder is told that the key is not
		    // generated by the database.
		    SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tShopCountEntity.FieldId);
            // 获取下一个Id，但有的表是自动增加的，所以不需要设置主键，系统会自动忽略这个值的更新
            if (!Identity)
            {
                // A null or empty Id is replaced by a new GUID. The GUID is written back onto the
                // entity so the caller can see the key, and it is inserted as an explicit value.
                if (string.IsNullOrEmpty(tShopCountEntity.Id))
                {
                    newId = BaseBusinessLogic.NewGuid();
                    tShopCountEntity.Id = newId;
                }
                sqlBuilder.SetValue(tShopCountEntity.FieldId, tShopCountEntity.Id);
            }
            else
            {
                // 下一个值Oracle的语法
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Kdbndp))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // On Oracle the key becomes an expression that reads the next value from
                        // the sequence named after the upper-cased table. For example, a table
                        // named shop gives SEQ_SHOP.NEXTVAL.
                        sqlBuilder.SetFormula(tShopCountEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    // 下一个值SqlServer的语法
                    if (DbHelper.CurrentDbType == CurrentDbType.Kdbndp)
                    {
                        // For Kdbndp the same SEQ_ sequence is read with the NEXT VALUE FOR form.
                        sqlBuilder.SetFormula(tShopCountEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Access/SqlServer/Oracle如果不从序列中取主键时，先获得下一个主键，这样日志就可以记录主键ID了。
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Kdbndp))
                    {
                        // In this branch the key is fetched from BaseSequenceManager before the
                        // insert. That happens only when neither the entity nor newId already
                        // carries one.
                        if (string.IsNullOrEmpty(tShopCountEntity.Id))
                        {
                            if (string.IsNullOrEmpty(newId))
                            {
                                BaseSequenceManager dbSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                newId = dbSequenceManager.GetSequence(CurrentTableName);
                            }
                            tShopCountEntity.Id = newId;
                        }
                        sqlBuilder.SetValue(tShopCountEntity.FieldId, tShopCountEntity.Id);
                    }
                }
            }

            // Business columns are set first and audit columns after. Insert and update share
            // SetEntity, so both write the same column list.
            SetEntity(sqlBuilder, tShopCountEntity);
            if (UserInfo != null)
            {
                // The creator columns are written only when a user is attached. Otherwise they are
                // missing from the insert.
                sqlBuilder.SetValue(tShopCountEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tShopCountEntity.FieldCreateBy, UserInfo.RealName);
            }
            // The creation and modification times go through SetDBNow whether or not a user is
            // attached.
            sqlBuilder.SetDBNow(tShopCountEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tShopCountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tShopCountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tShopCountEntity.FieldModifiedOn);
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
            {
                // For Access and SQL Server identity inserts, the key is read from the result of
                // EndInsert instead of being known beforehand.
                newId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // This returns the caller's Id, the generated GUID or sequence value, the EndInsert
            // result, or an empty string if none applied.
            return newId;
		}
		#endregion

		#region 更新
        /// <summary>
		/// 更新数据
		/// </summary>
		/// <param name="tShopCountEntity">tShopCountEntity实体</param>
        /// <returns>影响的行数</returns> 
        public int UpdateEntity(tShopCountEntity tShopCountEntity)
        {
			// The builder is created without identity flags, because an update uses the key only
			// in the WHERE clause.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every business column is passed to the builder, including columns the caller did not
            // change.
            SetEntity(sqlBuilder, tShopCountEntity);
            if (UserInfo != null)
            {
                // Only the modifier columns are refreshed here. The creator columns set at insert
                // time are not touched.
                sqlBuilder.SetValue(tShopCountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tShopCountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tShopCountEntity.FieldModifiedOn);
            // The row is matched by Id, and EndUpdate returns the number of rows that matched.
            sqlBuilder.SetWhere(tShopCountEntity.FieldId, tShopCountEntity.Id);
            return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// 更新数据
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tShopCountEntity tShopCountEntity)
		{sqlBuilder.SetValue( tShopCountEntity.FieldCode, tShopCountEntity.Code);
			// Id and the audit columns are not set here, because the callers add them. That lets
			// one list serve both insert and update.
			sqlBuilder.SetValue( tShopCountEntity.FieldName, tShopCountEntity.Name);
			sqlBuilder.SetValue( tShopCountEntity.FieldAllMoney, tShopCountEntity.AllMoney);
			sqlBuilder.SetValue( tShopCountEntity.FieldCashMoney, tShopCountEntity.CashMoney);
			sqlBuilder.SetValue( tShopCountEntity.FieldEnabled, tShopCountEntity.Enabled);
			sqlBuilder.SetValue( tShopCountEntity.FieldDeletionStateCode, tShopCountEntity.DeletionStateCode);
			sqlBuilder.SetValue( tShopCountEntity.FieldSortCode, tShopCountEntity.SortCode);
			sqlBuilder.SetValue( tShopCountEntity.FieldDescription, tShopCountEntity.Description);
			sqlBuilder.SetValue( tShopCountEntity.FieldCashType, tShopCountEntity.CashType);
			sqlBuilder.SetValue( tShopCountEntity.FieldCashLowMoney, tShopCountEntity.CashLowMoney);
			sqlBuilder.SetValue( tShopCountEntity.FieldCashOnDays, tShopCountEntity.CashOnDays);
			sqlBuilder.SetValue( tShopCountEntity.FieldCashOnSelectDays, tShopCountEntity.CashOnSelectDays);
			sqlBuilder.SetValue( tShopCountEntity.FieldCashOnTimes, tShopCountEntity.CashOnTimes);
			sqlBuilder.SetValue( tShopCountEntity.FieldDefaultTicketIn, tShopCountEntity.DefaultTicketIn);
			sqlBuilder.SetValue( tShopCountEntity.FieldDefaultTicketInRate, tShopCountEntity.DefaultTicketInRate);
			sqlBuilder.SetValue( tShopCountEntity.FieldDefaultPosIn, tShopCountEntity.DefaultPosIn);
			sqlBuilder.SetValue( tShopCountEntity.FieldDefaultPosInRate, tShopCountEntity.DefaultPosInRate);
			sqlBuilder.SetValue( tShopCountEntity.FieldActTime, tShopCountEntity.ActTime);
			sqlBuilder.SetValue( tShopCountEntity.FieldOrderno, tShopCountEntity.Orderno);
		}
        
		#endregion
		
		#region 删除
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="id">Id</param> 
        /// <returns>影响的行数</returns>   
        public int Delete(string id)
        {
            // The Id is wrapped as a single condition for the base Delete, which returns the
            // number of affected rows.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tShopCountEntity.FieldId, id) });
        }
		#endregion

		
		#region 日志
		
		/// <summary>
        /// 获得新旧对象的不同的 UpdateLog
        /// 并非所有的对象都完成了 其他对象请自行进行处理
        /// </summary>
        /// <param name="newEntity">对象实体</param>
        /// <returns>"字段“XXX”由“YYY”更新至“ZZZ”";</returns> 
        public string GetUpdateLog(tShopCountEntity newEntity)
        {
            // The stored row is reloaded by the new entity's Id. A null Id throws here, because
            // ToString is called on it.
            tShopCountEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // When Equals reports the two entities as equal, nothing is compared and the result is
            // an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property is walked, and BuildUpdateLog receives every old and new
                // pair with its display name. BuildUpdateLog decides which pairs produce text.
                PropertyInfo[] properties =  typeof(tShopCountEntity).GetProperties();
                foreach (PropertyInfo property in properties)
                {

                    object oldValue = property.GetValue(oldEntity, null);
                    object newValue = property.GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(property.Name, newEntity.GetPropertyName(property.Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }
		
		
		/// <summary>
		/// 获得新旧对象的不同的 UpdateLog
		/// </summary>
		/// <param name="id">更新条件之一：更新对象ID</param>
		/// <param name="parameter">更新条件之一：属性和属性值</param>
		/// <returns>变更内容</returns>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			// 获取旧的实体
			tShopCountEntity entity = new tShopCountEntity();
			// The old value is read straight from the stored row by id and column key through
			// GetProperty. The new empty entity is used only to look up the display name.
			object oldValue = GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		/// <summary>
		/// 获得新旧对象的不同的 UpdateLog
		/// </summary>
		/// <param name="id">更新条件之一：更新对象ID</param>
		/// <param name="parameters">更新条件之一：属性和属性值</param>
		/// <returns>变更内容</returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// 获取旧的实体
			tShopCountEntity oldEntity = GetEntity(id);
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// parameter.Key must be an entity property name, because it is resolved by
				// reflection. An unknown key makes GetProperty return null, and the GetValue call
				// then throws.
				object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newValue = parameter.Value;
				sb.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return sb.ToString();
		}
	    #endregion
		#endregion
	#endregion
	}
}
