/*
 * Stores and reads activity session rows, meaning show times, sale and check windows, and ticket
 * counts, through the shared BaseManager data layer. Constructors fix the table, the "Id" key and
 * the identity flag, and can attach a database helper, the current user and option data that later
 * calls depend on. Inserts and updates both build their statement with an SQLBuilder: SetEntity
 * writes the same business columns for each, and the caller adds the key and the audit columns.
 * Deletion and lookups filter on a single column. The GetUpdateLog overloads compare the stored
 * row with new values and turn each difference into log text through BuildUpdateLog.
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
	/// 活动场次表(tActivitySessionEntity)
	/// </summary>
	public class tActivitySessionManager : BaseManager, IBaseManager
	{
		/// <summary>
		/// Initializes a new instance of the tActivitySessionManager class.
		/// </summary>
		public tActivitySessionManager()
		{
			// The table name, key column and identity flag set here are what every later query
			// uses, unless a constructor that takes a table name replaces the name.
			base.CurrentTableName = tActivitySessionEntity.TableName;
			this.PrimaryKey = "Id";
			this.Identity = tActivitySessionEntity.keyIsIdentity;
		}
        
        /// <summary>
        /// Initializes a new instance of the tActivitySessionManager class.
        /// </summary>
        /// <param name="tableName">动态表名</param>
        public tActivitySessionManager(string tableName)
        {
			// Sets the same key and identity flag as the parameterless constructor, but uses the
			// caller's table, for example a copy of the session table with the same columns.
			base.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			this.Identity = tActivitySessionEntity.keyIsIdentity;
        }

		/// <summary>
		/// Initializes a new instance of the tActivitySessionManager class.
		/// </summary>
		/// <param name="dbHelper">数据库连接</param>
		public tActivitySessionManager(IDbHelper dbHelper)
			: this()
		{
			// Chained after the parameterless constructor, so the helper is attached to a manager
			// that already knows its table and key.
			base.DbHelper = dbHelper;
		}

		/// <summary>
		/// Initializes a new instance of the tActivitySessionManager class.
		/// </summary>
        /// <param name="userInfo">UserInfo</param>
		public tActivitySessionManager(BaseUserInfo userInfo)
			: this()
		{
			// The user recorded here is written into the creator and modifier columns of every
			// insert and update this manager makes.
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// Initializes a new instance of the tActivitySessionManager class.
		/// </summary>
		/// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">UserInfo</param>
		public tActivitySessionManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			this.UserInfo = userInfo;
		}

		/// <summary>
		/// Initializes a new instance of the tActivitySessionManager class.
		/// </summary>
		/// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">UserInfo</param>
        /// <param name="tableName">表名</param>
		public tActivitySessionManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
			// Assigned last in the chain, so it replaces the entity's default table that the
			// earlier constructors set.
			base.CurrentTableName = tableName;
		}

        /// <summary>
        /// Initializes a new instance of the tActivitySessionManager class.
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">UserInfo</param>
        /// <param name="dtOptionInfo">系统操作功能权限信息集</param>
        public tActivitySessionManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored for the base class; no method in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

		#region 添加／更新



		/// <summary>
        /// 添加一条数据
        /// </summary>
        /// <param name="tActivitySessionEntity">实体</param>
        public string Add(tActivitySessionEntity tActivitySessionEntity)
		{
            // Uses whatever Identity and ReturnId the manager currently holds, which AddEntity
            // partly resets.
            return AddEntity(tActivitySessionEntity);
		}

        /// <summary>
        /// 向DataTable中加入一条数据
        /// </summary>
        /// <param name="tActivitySessionEntity">实体</param>
        /// <param name="identity">是否使用数据库自增属性</param>
        /// <param name="returnId">返回新增的ID</param>
        public string Add(tActivitySessionEntity tActivitySessionEntity, bool identity, bool returnId)
        {
            // These flags stay on the instance after the call returns, so later Add calls on the
            // same manager inherit ReturnId. Identity is set back to false inside AddEntity.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tActivitySessionEntity);
        }
 
		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="tActivitySessionEntity">实体</param>
		public int Update(tActivitySessionEntity tActivitySessionEntity)
		{
			return UpdateEntity(tActivitySessionEntity);
		}

		#endregion
        
        #region 返回实体
		/// <summary>
		/// 返回一个tActivitySessionEntity实体
		/// <param name="id">记录的id</param>
		/// </summary>
		public tActivitySessionEntity GetEntity(string id)
		{	
			// Reads the rows matching the Id column and builds the entity from the returned
			// DataTable.
			tActivitySessionEntity tActivitySessionEntity = new tActivitySessionEntity(this.GetDataTable(new KeyValuePair<string, object>(tActivitySessionEntity.FieldId, id)));
			return tActivitySessionEntity;                      
		}

        /// <summary>
        /// 返回一个tActivitySessionEntity实体
        /// <param name="code">记录代码</param>
        /// </summary>
        public tActivitySessionEntity GetEntityByCode(string code)
        {	
            // Same as GetEntity but filters on the session Code column.
            tActivitySessionEntity tActivitySessionEntity = new tActivitySessionEntity(this.GetDataTable(new KeyValuePair<string, object>(tActivitySessionEntity.FieldCode, code)));
            return tActivitySessionEntity;
        }

		#endregion        

		#region 添加实体
		/// <summary>
		/// 添加一条数据
		/// </summary>
		/// <param name="tActivitySessionEntity">实体</param>
		public string AddEntity(tActivitySessionEntity tActivitySessionEntity)
		{
			string returnValue = string.Empty;
            // Identity is forced to false at the start of every insert, whatever the constructor
            // or Add overload set. The branch below then keeps or generates the key on the client
            // side.
            this.Identity = false;

			SQLBuilder sqlBuilder;
			// SortCode is filled from this table's sequence when it is null or zero. For example,
			// SortCode null or 0 takes the next sequence value, while SortCode 3 is kept.
			if (tActivitySessionEntity.SortCode == null || (tActivitySessionEntity.SortCode == 0 && tActivitySessionEntity.SortCode != null))
			{
				tActivitySessionEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);;
			}
			
			// A preset Id becomes the return value and is written unchanged.
			if (tActivitySessionEntity.Id != null)
			{
				returnValue = tActivitySessionEntity.Id.ToString();
			}			
            sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName,tActivitySessionEntity.FieldId);
			if (!this.Identity)
            {
                // A null or empty Id gets a new Guid. It is stored both in returnValue and on the
                // entity, so the caller can read the new key from either.
                if (string.IsNullOrEmpty(tActivitySessionEntity.Id))
                {
                    returnValue = BaseBusinessLogic.NewGuid();
                    tActivitySessionEntity.Id = returnValue;
                }
                // The key is written as an ordinary column value, so the database does not
                // generate it on this path.
                sqlBuilder.SetValue(tActivitySessionEntity.FieldId, tActivitySessionEntity.Id);
            }
            else
            {
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tActivitySessionEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");                        
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tActivitySessionEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {                        
                        // 使用DataTable批量更新时必须为Add方法指定ID的值
                        if (string.IsNullOrEmpty(tActivitySessionEntity.Id))
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager oManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                returnValue = oManager.GetSequence(this.CurrentTableName);
                            }
                            tActivitySessionEntity.Id = returnValue;
                        }
                        sqlBuilder.SetValue(tActivitySessionEntity.FieldId, tActivitySessionEntity.Id);
                    }               
                }
            }

			// Business columns come from SetEntity, the same mapping that UpdateEntity uses, so
			// the insert and update statements stay consistent.
			SetEntity(sqlBuilder, tActivitySessionEntity);

			// Creator Id and name are written only if a user was given. CreateOn is always set,
			// using SetDBNow so the time comes from the database.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tActivitySessionEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tActivitySessionEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tActivitySessionEntity.FieldCreateOn);
			
			// The modifier columns start with the same user and the same database time as the
			// creator columns.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tActivitySessionEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tActivitySessionEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tActivitySessionEntity.FieldModifiedOn);

			// The insert result is returned as the key only with Identity on SQL Server or Access;
			// in every other case the Id worked out earlier is returned.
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
		/// <param name="tActivitySessionEntity">实体</param>
		public int UpdateEntity(tActivitySessionEntity tActivitySessionEntity)
		{
			// No identity or returnId flags are passed, because an update keeps the existing key.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
			// The creation audit columns are not touched here, so they keep the values written at
			// insert time.
			SetEntity(sqlBuilder, tActivitySessionEntity);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tActivitySessionEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tActivitySessionEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tActivitySessionEntity.FieldModifiedOn);
			// Filters on Id only, so the entity's Id must match a stored row or no row is changed.
			sqlBuilder.SetWhere(tActivitySessionEntity.FieldId, tActivitySessionEntity.Id);
			// Returns whatever EndUpdate reports for the statement.
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// 为事务配置SQLBuilder
		/// </summary>
		/// <param name="tActivitySessionEntity">实体</param>
		/// <param name="sqlBuilder">SQLBuilder</param>
		private void SetEntity(SQLBuilder sqlBuilder, tActivitySessionEntity tActivitySessionEntity)
		{
            // Writes every business column of the session from the entity. Id and the audit
            // columns are set by the callers, so a new business column only needs adding here to
            // reach both insert and update.
            sqlBuilder.SetValue(tActivitySessionEntity.FieldName, tActivitySessionEntity.Name);//场次标题

            sqlBuilder.SetValue(tActivitySessionEntity.FieldCode, tActivitySessionEntity.Code);//场次代码

            sqlBuilder.SetValue(tActivitySessionEntity.FieldPid, tActivitySessionEntity.Pid);//票种ID

            sqlBuilder.SetValue(tActivitySessionEntity.FieldPeopleID, tActivitySessionEntity.PeopleID);//节目ID

            sqlBuilder.SetValue(tActivitySessionEntity.FieldActivityID, tActivitySessionEntity.ActivityID);//活动ID

            sqlBuilder.SetValue(tActivitySessionEntity.FieldActivitytype, tActivitySessionEntity.Activitytype);//活动类型

            sqlBuilder.SetValue(tActivitySessionEntity.FieldPlaceID, tActivitySessionEntity.PlaceID);//演出场馆

            // The show, sale and check times are written exactly as the entity holds them; no
            // ordering between start and end times is checked here.
            sqlBuilder.SetValue(tActivitySessionEntity.FieldShowBeginTime, tActivitySessionEntity.ShowBeginTime);//演出开始时间

            sqlBuilder.SetValue(tActivitySessionEntity.FieldShowOverTime, tActivitySessionEntity.ShowOverTime);//演出结束时间

            sqlBuilder.SetValue(tActivitySessionEntity.FieldTicketSaleBeginTime, tActivitySessionEntity.TicketSaleBeginTime);//门票开售时间

            sqlBuilder.SetValue(tActivitySessionEntity.FieldTicketSaleEndTime, tActivitySessionEntity.TicketSaleEndTime);//门票停售时间

            sqlBuilder.SetValue(tActivitySessionEntity.FieldTicketCheckBeginTime, tActivitySessionEntity.TicketCheckBeginTime);//门票检票开始时间

            sqlBuilder.SetValue(tActivitySessionEntity.FieldTicketCheckEndTime, tActivitySessionEntity.TicketCheckEndTime);//门票检票结束时间

            sqlBuilder.SetValue(tActivitySessionEntity.FieldIsForever, tActivitySessionEntity.IsForever);//是否长期可售

            sqlBuilder.SetValue(tActivitySessionEntity.FieldBodate, tActivitySessionEntity.Bodate);//业务平台日期

            sqlBuilder.SetValue(tActivitySessionEntity.FieldBdate, tActivitySessionEntity.Bdate);//开售时间

            sqlBuilder.SetValue(tActivitySessionEntity.FieldEdate, tActivitySessionEntity.Edate);//结束时间

            sqlBuilder.SetValue(tActivitySessionEntity.FieldValidCount, tActivitySessionEntity.ValidCount);//有效场次

            // Sale, lock and reserve counts are written as absolute values from the entity, not
            // added to the stored ones, so the entity must already hold the final numbers.
            sqlBuilder.SetValue(tActivitySessionEntity.FieldSaleCount, tActivitySessionEntity.SaleCount);//剩余票数

            sqlBuilder.SetValue(tActivitySessionEntity.FieldOfflinesaleCount, tActivitySessionEntity.OfflinesaleCount);//场馆可售

            sqlBuilder.SetValue(tActivitySessionEntity.FieldNoseatnum, tActivitySessionEntity.Noseatnum);//未排座数量

            sqlBuilder.SetValue(tActivitySessionEntity.FieldNoseatsaleCount, tActivitySessionEntity.NoseatsaleCount);//未排座可售数量

            sqlBuilder.SetValue(tActivitySessionEntity.FieldNoseatofflinesaleCount, tActivitySessionEntity.NoseatofflinesaleCount);//未排座线下可售数量

            sqlBuilder.SetValue(tActivitySessionEntity.FieldTotalCount, tActivitySessionEntity.TotalCount);//总票数

            sqlBuilder.SetValue(tActivitySessionEntity.FieldCheckType, tActivitySessionEntity.CheckType);//入场检票方式

            sqlBuilder.SetValue(tActivitySessionEntity.FieldIsCanCheck, tActivitySessionEntity.IsCanCheck);//可打印检票

            // The version number is copied from the entity as given; neither insert nor update
            // changes it here.
            sqlBuilder.SetValue(tActivitySessionEntity.FieldIVersion, tActivitySessionEntity.IVersion);//版本号

            sqlBuilder.SetValue(tActivitySessionEntity.FieldEnabled, tActivitySessionEntity.Enabled);//有效

            sqlBuilder.SetValue(tActivitySessionEntity.FieldDeletionStateCode, tActivitySessionEntity.DeletionStateCode);//删除

            // When AddEntity calls this, SortCode already holds a sequence value if the caller
            // left it null or zero.
            sqlBuilder.SetValue(tActivitySessionEntity.FieldSortCode, tActivitySessionEntity.SortCode);//排序码

            sqlBuilder.SetValue(tActivitySessionEntity.FieldDescription, tActivitySessionEntity.Description);//备注

            sqlBuilder.SetValue(tActivitySessionEntity.FieldLockCount, tActivitySessionEntity.LockCount);//锁定票数

            sqlBuilder.SetValue(tActivitySessionEntity.FieldNoseatlockCount, tActivitySessionEntity.NoseatlockCount);//未排座锁定票数

            sqlBuilder.SetValue(tActivitySessionEntity.FieldActivityName, tActivitySessionEntity.ActivityName);//活动名称

            sqlBuilder.SetValue(tActivitySessionEntity.FieldPicID, tActivitySessionEntity.PicID);//图片

            sqlBuilder.SetValue(tActivitySessionEntity.FieldSeatSessionID, tActivitySessionEntity.SeatSessionID);//座位图场次ID

            sqlBuilder.SetValue(tActivitySessionEntity.FieldSeatUse, tActivitySessionEntity.SeatUse);//座位占用

            sqlBuilder.SetValue(tActivitySessionEntity.FieldIsTimeToSeat, tActivitySessionEntity.IsTimeToSeat);//是否定时定座

            sqlBuilder.SetValue(tActivitySessionEntity.FieldYuliuCount, tActivitySessionEntity.YuliuCount);//预留总票数

            sqlBuilder.SetValue(tActivitySessionEntity.FieldYuliusaleCount, tActivitySessionEntity.YuliusaleCount);//剩余预留票数

            sqlBuilder.SetValue(tActivitySessionEntity.FieldYuliuOnlinesaleCount, tActivitySessionEntity.YuliuOnlinesaleCount);//预留场馆可售

		}
		#endregion
        
		#region 删除记录
		/// <summary>
		/// 删除一条数据
		/// </summary>
		/// <param name="id">记录的id</param>
		public int Delete(string id)
		{
			// Deletes the row with the given Id through the base Delete, filtering on one column.
			return this.Delete(new KeyValuePair<string, object>(tActivitySessionEntity.FieldId, id));
		}
        #endregion
        
        #region 生成更新日志
		/// <summary>
		/// 生成更新日志
		/// </summary>
		/// <param name="newEntity">新的实体对象</param>
		public string GetUpdateLog(tActivitySessionEntity newEntity)
		{
			// Loads the stored session with the same Id as the new entity. That Id must not be
			// null, because ToString is called on it.
			tActivitySessionEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
			StringBuilder updateLog = new StringBuilder();
            // Log entries are produced only when Equals reports the two entities as different;
            // otherwise the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
                Type type = typeof(tActivitySessionEntity);
                // Reflection walks every public property of the entity type, so the log can
                // include properties beyond the columns that SetEntity writes.
                PropertyInfo[] properties = type.GetProperties();
                for (int i = 0; i < properties.Length; ++i)
				{
					object oldValue = properties[i].GetValue(oldEntity, null);
					object newValue = properties[i].GetValue(newEntity, null);
                    // Each property adds one BuildUpdateLog result, using its name, display name,
                    // old value and new value.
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
            tActivitySessionEntity newEntity = new tActivitySessionEntity();
            // Reads only the one stored value named by the key, without loading the whole entity.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            // The blank entity only supplies the display name for the key.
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
            // One load of the stored row serves all the keys in the list.
            tActivitySessionEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            object oldValue, newValue;
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // A key that is not a public property name makes GetProperty return null, and the
                // GetValue call then throws NullReferenceException.
                oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // Entries appear in the list's order; an empty list returns an empty string.
            return updateLog.ToString();
        }
        #endregion
    }
}
