/*
 * Stores and reads rows of an activity session lock table through the shared BaseManager data
 * layer, one entity per row. Each constructor fixes the table name, the "Id" primary key and the
 * identity flag, and can also attach a database helper, the current user and option data; the
 * other methods then work from that state. AddEntity and UpdateEntity each open an SQLBuilder, let
 * SetEntity write the shared business columns, add the audit columns and run the statement. The
 * GetUpdateLog overloads read the stored row and pass old and new values to BuildUpdateLog to
 * build text describing the change.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 活动场次锁定信息表(tActivitySessionLockEntity)
	/// </summary>
	public class tActivitySessionLockManager : BaseManager, IBaseManager
	{
		/// <summary>
		/// Initializes a new instance of the tActivitySessionLockManager class.
		/// </summary>
		public tActivitySessionLockManager()
		{
			// The default table name comes from the entity; the constructors that take a table
			// name replace it, so the same column layout can be used against another table.
			base.CurrentTableName = tActivitySessionLockEntity.TableName;
			this.PrimaryKey = "Id";
			this.Identity = tActivitySessionLockEntity.keyIsIdentity;
		}
        
        /// <summary>
        /// Initializes a new instance of the tActivitySessionLockManager class.
        /// </summary>
        /// <param name="tableName">动态表名</param>
        public tActivitySessionLockManager(string tableName)
        {
			// This constructor does not chain to the parameterless one, so it repeats the key and
			// identity setup with the caller's table name instead of the entity's.
			base.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			this.Identity = tActivitySessionLockEntity.keyIsIdentity;
        }

		/// <summary>
		/// Initializes a new instance of the tActivitySessionLockManager class.
		/// </summary>
		/// <param name="dbHelper">数据库连接</param>
		public tActivitySessionLockManager(IDbHelper dbHelper)
			: this()
		{
			// Runs after the parameterless constructor, so the table name, key and identity flag
			// are already set when the helper is attached.
			base.DbHelper = dbHelper;
		}

		/// <summary>
		/// Initializes a new instance of the tActivitySessionLockManager class.
		/// </summary>
        /// <param name="userInfo">UserInfo</param>
		public tActivitySessionLockManager(BaseUserInfo userInfo)
			: this()
		{
			// With UserInfo set, inserts and updates write this user's Id and RealName into the
			// audit columns. Without it those columns are left out and only the timestamps are
			// written.
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// Initializes a new instance of the tActivitySessionLockManager class.
		/// </summary>
		/// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">UserInfo</param>
		public tActivitySessionLockManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// Initializes a new instance of the tActivitySessionLockManager class.
		/// </summary>
		/// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">UserInfo</param>
        /// <param name="tableName">表名</param>
		public tActivitySessionLockManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
			// Assigned after the chained constructors have run, so this name replaces the entity's
			// default table.
			base.CurrentTableName = tableName;
		}

        /// <summary>
        /// Initializes a new instance of the tActivitySessionLockManager class.
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">UserInfo</param>
        /// <param name="dtOptionInfo">系统操作功能权限信息集</param>
        public tActivitySessionLockManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Kept on the manager for the base class; nothing in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

		#region 添加／更新



		/// <summary>
        /// 添加一条数据
        /// </summary>
        /// <param name="tActivitySessionLockEntity">实体</param>
        public string Add(tActivitySessionLockEntity tActivitySessionLockEntity)
		{
            return AddEntity(tActivitySessionLockEntity);
		}

        /// <summary>
        /// 向DataTable中加入一条数据
        /// </summary>
        /// <param name="tActivitySessionLockEntity">实体</param>
        /// <param name="identity">是否使用数据库自增属性</param>
        /// <param name="returnId">返回新增的ID</param>
        public string Add(tActivitySessionLockEntity tActivitySessionLockEntity, bool identity, bool returnId)
        {
            // Both flags stay on the manager after this call, so they also affect later calls on
            // the same instance. AddEntity then sets Identity back to false before it builds the
            // insert.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tActivitySessionLockEntity);
        }
 
		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="tActivitySessionLockEntity">实体</param>
		public int Update(tActivitySessionLockEntity tActivitySessionLockEntity)
		{
			return UpdateEntity(tActivitySessionLockEntity);
		}

		#endregion
        
        #region 返回实体
		/// <summary>
		/// 返回一个tActivitySessionLockEntity实体
		/// <param name="id">记录的id</param>
		/// </summary>
		public tActivitySessionLockEntity GetEntity(string id)
		{	
			// Reads the rows whose Id column equals the given id and hands the resulting DataTable
			// to the entity constructor, which fills the properties from it.
			tActivitySessionLockEntity tActivitySessionLockEntity = new tActivitySessionLockEntity(this.GetDataTable(new KeyValuePair<string, object>(tActivitySessionLockEntity.FieldId, id)));
			return tActivitySessionLockEntity;                      
		}

        /// <summary>
        /// 返回一个tActivitySessionLockEntity实体
        /// <param name="code">记录代码</param>
        /// </summary>
        public tActivitySessionLockEntity GetEntityByCode(string code)
        {	
            // Same lookup as GetEntity, but keyed on the Code column instead of Id.
            tActivitySessionLockEntity tActivitySessionLockEntity = new tActivitySessionLockEntity(this.GetDataTable(new KeyValuePair<string, object>(tActivitySessionLockEntity.FieldCode, code)));
            return tActivitySessionLockEntity;
        }

		#endregion        

		#region 添加实体
		/// <summary>
		/// 添加一条数据
		/// </summary>
		/// <param name="tActivitySessionLockEntity">实体</param>
		public string AddEntity(tActivitySessionLockEntity tActivitySessionLockEntity)
		{
			string returnValue = string.Empty;
            // Identity is set to false on every call, overriding the constructor value and the
            // three-argument Add. The insert below therefore takes the path where the key is a
            // value supplied by the client, not a database identity.
            this.Identity = false;

			SQLBuilder sqlBuilder;
			// A missing or zero SortCode is replaced by the next sequence value for this table.
			// For example, 0 becomes the sequence value, while 7 is kept as given.
			if (tActivitySessionLockEntity.SortCode == null || (tActivitySessionLockEntity.SortCode == 0 && tActivitySessionLockEntity.SortCode != null))
			{
				tActivitySessionLockEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);;
			}
			
			// An Id supplied by the caller becomes the return value. An empty one is replaced just
			// below.
			if (tActivitySessionLockEntity.Id != null)
			{
				returnValue = tActivitySessionLockEntity.Id.ToString();
			}			
            // The builder receives Identity and ReturnId as they stand after the reset above.
            sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName,tActivitySessionLockEntity.FieldId);
			if (!this.Identity)
            {
                // A null or empty Id gets a new Guid string, which is stored on the entity as
                // well, so the caller's object carries the key that was inserted. For example,
                // with Id "" the line above sets returnValue to "", and then the Guid replaces
                // both.
                if (string.IsNullOrEmpty(tActivitySessionLockEntity.Id))
                {
                    returnValue = BaseBusinessLogic.NewGuid();
                    tActivitySessionLockEntity.Id = returnValue;
                }
                // The key is written explicitly because on this path the database is not asked to
                // generate it.
                sqlBuilder.SetValue(tActivitySessionLockEntity.FieldId, tActivitySessionLockEntity.Id);
            }
            else
            {
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tActivitySessionLockEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");                        
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tActivitySessionLockEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {                        
                        // 使用DataTable批量更新时必须为Add方法指定ID的值
                        if (string.IsNullOrEmpty(tActivitySessionLockEntity.Id))
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager oManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                returnValue = oManager.GetSequence(this.CurrentTableName);
                            }
                            tActivitySessionLockEntity.Id = returnValue;
                        }
                        sqlBuilder.SetValue(tActivitySessionLockEntity.FieldId, tActivitySessionLockEntity.Id);
                    }               
                }
            }

			// Business columns are written first and audit columns after them. SetEntity is shared
			// with UpdateEntity, so both statements write the same set of business columns.
			SetEntity(sqlBuilder, tActivitySessionLockEntity);

			// The creator fields are written only when a user is known. The creation time is
			// always set with SetDBNow, which takes it from the database rather than from the
			// local clock.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tActivitySessionLockEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tActivitySessionLockEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tActivitySessionLockEntity.FieldCreateOn);
			
			// On insert the modifier fields get the same user and the same database time as the
			// creator fields, so a new row starts with both audit pairs matching.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tActivitySessionLockEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tActivitySessionLockEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tActivitySessionLockEntity.FieldModifiedOn);

			// Only with Identity on SQL Server or Access is the value from EndInsert returned as
			// the key. Otherwise the Id worked out above is returned and the EndInsert result is
			// dropped.
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				returnValue = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}			
			return returnValue;            
		}        
        #endregion
        
         #region 更新实体
		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="tActivitySessionLockEntity">实体</param>
		public int UpdateEntity(tActivitySessionLockEntity tActivitySessionLockEntity)
		{
			// The builder gets no identity or returnId flags, because an update never creates a
			// key.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
			// Writes the same business columns as AddEntity. CreateUserId, CreateBy and CreateOn
			// are not touched, so the creation audit stays as it was when the row was inserted.
			SetEntity(sqlBuilder, tActivitySessionLockEntity);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tActivitySessionLockEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tActivitySessionLockEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tActivitySessionLockEntity.FieldModifiedOn);
			// The row is matched by the entity's Id alone, so the entity must carry the Id of an
			// existing row for the update to reach it.
			sqlBuilder.SetWhere(tActivitySessionLockEntity.FieldId, tActivitySessionLockEntity.Id);
			// Returns whatever EndUpdate reports for the statement.
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// 为事务配置SQLBuilder
		/// </summary>
		/// <param name="tActivitySessionLockEntity">实体</param>
		/// <param name="sqlBuilder">SQLBuilder</param>
		private void SetEntity(SQLBuilder sqlBuilder, tActivitySessionLockEntity tActivitySessionLockEntity)
		{
            // Maps each business column of the lock row from the entity. Id and the audit columns
            // are set by the callers, so a new business column only needs adding here to reach
            // both insert and update.
            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldName, tActivitySessionLockEntity.Name);//名称

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldCode, tActivitySessionLockEntity.Code);//编码

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldOrderID, tActivitySessionLockEntity.OrderID);//订单ID

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldActivityID, tActivitySessionLockEntity.ActivityID);//活动ID

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldPlaceID, tActivitySessionLockEntity.PlaceID);//场馆ID

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldPlaceAreaID, tActivitySessionLockEntity.PlaceAreaID);//场馆区域ID

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldBodate, tActivitySessionLockEntity.Bodate);//业务平台日期

            // The lock count is written as the entity holds it; it is not added to the stored
            // value.
            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldLockCount, tActivitySessionLockEntity.LockCount);//锁定数量

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldSeatUse, tActivitySessionLockEntity.SeatUse);//座位占用

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldActivitytype, tActivitySessionLockEntity.Activitytype);//活动类型

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldIsUseSeat, tActivitySessionLockEntity.IsUseSeat);//是否使用座位

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldOfflineUse, tActivitySessionLockEntity.OfflineUse);//是否线下有使用

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldSeatId, tActivitySessionLockEntity.SeatId);//座位ID

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldOrderno, tActivitySessionLockEntity.Orderno);//单号

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldTerminalNum, tActivitySessionLockEntity.TerminalNum);//终端号

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldEnabled, tActivitySessionLockEntity.Enabled);//有效

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldDeletionStateCode, tActivitySessionLockEntity.DeletionStateCode);//删除

            // When AddEntity calls this, SortCode already holds the sequence value assigned there
            // if none was given.
            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldSortCode, tActivitySessionLockEntity.SortCode);//排序码

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldDescription, tActivitySessionLockEntity.Description);//备注

            sqlBuilder.SetValue(tActivitySessionLockEntity.FieldPriceareaid, tActivitySessionLockEntity.Priceareaid);//价格区域ID

		}
		#endregion
        
		#region 删除记录
		/// <summary>
		/// 删除一条数据
		/// </summary>
		/// <param name="id">记录的id</param>
		public int Delete(string id)
		{
			// Removes the row by its Id, using the base Delete with a single key-value filter.
			return this.Delete(new KeyValuePair<string, object>(tActivitySessionLockEntity.FieldId, id));
		}
        #endregion
        
        #region 生成更新日志
		/// <summary>
		/// 生成更新日志
		/// </summary>
		/// <param name="newEntity">新的实体对象</param>
		public string GetUpdateLog(tActivitySessionLockEntity newEntity)
		{
			// Loads the stored row using the new entity's Id. That Id must not be null, because
			// ToString is called on it.
			tActivitySessionLockEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
			StringBuilder updateLog = new StringBuilder();
            // The properties are compared only when the two entities are not equal under Equals;
            // equal entities give an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
                Type type = typeof(tActivitySessionLockEntity);
                // Every public property of the entity type is visited, not only the columns that
                // SetEntity writes. BuildUpdateLog receives each property name, its display name
                // and both values.
                PropertyInfo[] properties = type.GetProperties();
                for (int i = 0; i < properties.Length; ++i)
				{
					object oldValue = properties[i].GetValue(oldEntity, null);
					object newValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
				}
			}
            return updateLog.ToString();
		}

        /// <summary>
        /// 生成更新日志
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="parameter">参数</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tActivitySessionLockEntity newEntity = new tActivitySessionLockEntity();
            // The old value is read straight from the stored row by column name, so the key serves
            // as both the column name and the property name.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            // The blank entity exists only to look up the display name of the key.
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 生成更新日志
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the full stored row once, then reads each old value from it by reflection.
            tActivitySessionLockEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            object oldValue, newValue;
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must name a public property of the entity. GetProperty returns null for
                // an unknown name, and the GetValue call then throws NullReferenceException.
                oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // Returns the entries joined in the order of the list; an empty list gives an empty
            // string.
            return updateLog.ToString();
        }
        #endregion
    }
}
